// Stand-in for Unity's engine (UnityEngine): the scene's objects and components, with only the
// members that the game's scripts call. The host (example/) makes the objects and sends them
// their frames; there is one scene and no hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        private bool destroyed;

        /// <summary>
        /// False for a destroyed object, as in Unity.
        /// </summary>
        public static implicit operator bool(Object exists)
        {
            return exists != null && !exists.destroyed;
        }

        /// <summary>
        /// Takes the object and its components out of the scene at once.
        /// </summary>
        public static void Destroy(GameObject gameObject)
        {
            gameObject.destroyed = true;
            scene.Remove(gameObject);
            foreach (var component in gameObject.components)
                component.destroyed = true;
        }

        /// <summary>
        /// Nothing to do: the stand-in loads no second scene.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var gameObject in scene)
                foreach (var component in gameObject.components)
                    if (component is T found)
                        return found;
            return null;
        }
    }

    public class GameObject : Object
    {
        public string name;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public Transform transform { get; }

        /// <summary>
        /// Runs the new component's Awake, as Unity does.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.Find(c => c is T) as T;
        }

        /// <summary>
        /// Calls the method, public or private, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray())
                Call(component, methodName);
        }

        private static void Call(Component component, string methodName)
        {
            var method = component.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    /// <summary>
    /// With no parents, the local pose is the world pose. Rotation is kept as it is given, both as
    /// Euler angles and as a quaternion, with no conversion between the two.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Quaternion localRotation = new Quaternion(0, 0, 0, 1);

        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }
    }

    /// <summary>
    /// Plays no clips: logs the state that it is asked to play.
    /// </summary>
    public class Animator : Component
    {
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Debug.Log("Animator on " + gameObject.name + " plays " + stateName);
        }
    }
}
