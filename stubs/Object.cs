// Stand-in for the Unity engine's scene graph: UnityEngine.Object, Component, MonoBehaviour,
// GameObject, Transform and RectTransform. Unity is not rebuilt; this does the part of its work
// that the game's scripts call, with the frames played by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Only a GameObject can be cloned here; Unity's Instantiate also takes a component,
        /// cloning its whole GameObject.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return ((GameObject)original).Clone();
        }

        // Takes effect at the end of the frame, as in the engine. An asset such as a texture holds
        // no engine memory here, so there is nothing to free.
        public static void Destroy(Object obj)
        {
            // A component passed here is ignored, unlike Unity, which removes it from its
            // GameObject.
            if (obj is GameObject gameObject) Host.destroyed.Add(gameObject);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool awoken, started, enabled;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

        internal virtual Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            copy.awoken = copy.started = copy.enabled = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add((this, methodName, Time.time + time));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(routine);
        }
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every GameObject gets a RectTransform here, where Unity gives a plain Transform to
            // one made this way.
            AddComponent<RectTransform>();
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Activated(!was);
        }

        // Awake on the first activation, then OnEnable or OnDisable on every change, down the tree.
        internal void Activated(bool nowActive)
        {
            foreach (var component in components.ToList()) Host.Activated(component, nowActive);
            foreach (Transform child in transform)
            {
                if (child.gameObject.active) child.gameObject.Activated(nowActive);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy) Host.Activated(component, true);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform) child.gameObject.Collect(found, includeInactive);
        }

        // Calls the method on every component that has it; with none the engine logs an error.
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var component in components.ToList()) received |= Host.Call(component, methodName);
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal GameObject Clone()
        {
            // The clone's position and anchoredPosition start at zero, unlike Unity, which copies
            // the original's transform values.
            var copy = new GameObject(name + "(Clone)") { active = active };
            foreach (var component in components.Skip(1)) copy.Attach(component.Copy());
            foreach (Transform child in transform) child.gameObject.Clone().transform.SetParent(copy.transform, false);
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;

        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        /// <summary>
        /// worldPositionStays is ignored, since position is a single stored value; Unity keeps
        /// either the world or the local position.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (was != gameObject.activeInHierarchy) gameObject.Activated(!was);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
