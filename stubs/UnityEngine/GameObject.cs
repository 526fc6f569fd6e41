// Stands in for the Unity engine: objects, components and the loaded scene's object list.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        /// <summary>The loaded scene's objects; a new object joins the loaded scene, as in Unity.</summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();

        public string name;
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        private bool active;

        /// <summary>The host builds its scenes with this; objects that start hidden are made with active false.</summary>
        public GameObject(string name, bool active = true)
        {
            this.name = name;
            this.active = active;
            scene.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        // No parents here, so both are the object's own state.
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active; } }

        public void SetActive(bool value)
        {
            // Only the flag changes and a line is printed. Unity also calls OnEnable or OnDisable
            // on the object's scripts, which this stub never does.
            active = value;
            Console.WriteLine((value ? "show " : "hide ") + name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(o => o.active && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Any string matches as a tag here, while Unity throws for a tag that is not defined
            // in the project.
            return scene.FirstOrDefault(o => o.active && o.tag == tag);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public string name { get { return gameObject.name; } }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
