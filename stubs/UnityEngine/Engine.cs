// Stands in for the Unity engine: sound, animation, assets, the log, the web and the device's URL opener.
// What the player would see or hear is one printed line each.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (!AudioListener.pause)
            {
                Console.WriteLine("sound " + clip.name);
            }
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Animator : Component
    {
        public void SetBool(string name, bool value)
        {
            Console.WriteLine("anim " + gameObject.name + " " + name + (value ? " on" : " off"));
        }
    }

    public class Sprite
    {
        public string name;
    }

    public class Texture2D
    {
        internal byte[] bytes;
    }

    public static class Resources
    {
        /// <summary>The asset in the Resources folder beside the program whose file name without extension is path; only clips are loaded.</summary>
        public static T Load<T>(string path) where T : class
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool found = Directory.Exists(folder) && Directory.GetFiles(folder).Any(f => Path.GetFileNameWithoutExtension(f) == path);
            return found ? new AudioClip { name = path } as T : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log " + message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("url " + url);
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }
    }

    /// <summary>
    /// A real HTTP GET of the URL, done when it is made. WWW_BASE, when set, replaces the URL's
    /// scheme and host, so that runs reach a server on this machine.
    /// </summary>
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient();
        public readonly string text;
        public readonly Texture2D texture;
        public readonly string error;

        public WWW(string url)
        {
            string redirect = Environment.GetEnvironmentVariable("WWW_BASE");
            Uri uri = new Uri(url);
            if (!string.IsNullOrEmpty(redirect))
            {
                uri = new Uri(new Uri(redirect), uri.PathAndQuery);
            }
            try
            {
                using HttpResponseMessage response = client.Send(new HttpRequestMessage(HttpMethod.Get, uri));
                if (!response.IsSuccessStatusCode)
                {
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    return;
                }
                byte[] body = response.Content.ReadAsByteArrayAsync().Result;
                text = System.Text.Encoding.UTF8.GetString(body);
                texture = new Texture2D { bytes = body };
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
            }
        }
    }
}
