// Stands in for the Unity engine: scene loading, handed to the host that builds the scenes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host's scenes by name, each building its objects; not Unity's.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>The old scene's objects and coroutines end; static fields stay.</summary>
        public static void LoadScene(string sceneName)
        {
            Action build = scenes[sceneName];
            GameObject.scene.Clear();
            Clock.EndAll();
            Console.WriteLine("scene " + sceneName);
            build();
            foreach (MonoBehaviour script in GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                script.RunStart();
            }
        }
    }
}
