// Stand-in for Unity's UnityEngine.GameObject (engine not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        // A prefab (or a copy being built): outside every scene, gets no messages.
        internal bool asset;
        internal bool dontDestroy;
        bool m_Active = true;
        Transform m_Transform;

        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws a
        /// UnityException when the tag is not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object")
        {
        }

        // Passing typeof(RectTransform) gives the object a RectTransform instead of a Transform.
        public GameObject(string name, params Type[] components) : this(name, Engine.buildingAsset)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            Attach(new Transform());
            if (!asset)
            {
                Engine.objects.Add(this);
            }
        }

        public Transform transform => m_Transform;

        public GameObject gameObject => this;

        public bool activeSelf => m_Active;

        public bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // In a scene and active: receives messages, touches, is found.
        internal bool Running => !asset && !destroyed && activeInHierarchy;

        public void SetActive(bool value)
        {
            bool was = Running;
            m_Active = value;
            Engine.ActiveChanged(this, was);
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            if (c is Transform t)
            {
                m_Transform = t;
            }
            components.Add(c);
            if (!asset)
            {
                Engine.components.Add(c);
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.type) == null)
                {
                    AddComponent(r.type);
                }
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return type.IsInstanceOfType(m_Transform) ? m_Transform : ReplaceTransform(type);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Cloner.FillEmpty(c);
            Attach(c);
            if (Running)
            {
                Engine.Wake(c);
            }
            return c;
        }

        // Swaps the Transform for a RectTransform, keeping pose, parent, sibling place and children.
        Transform ReplaceTransform(Type type)
        {
            Transform old = m_Transform, t = (Transform)Activator.CreateInstance(type, true);
            t.CopyPose(old);
            t.parentT = old.parentT;
            if (old.parentT != null)
            {
                List<Transform> siblings = old.parentT.children;
                siblings[siblings.IndexOf(old)] = t;
            }
            foreach (Transform child in old.children)
            {
                child.parentT = t;
                t.children.Add(child);
            }
            components.Remove(old);
            Engine.components.Remove(old);
            old.destroyed = true;
            Attach(t);
            components.Remove(t);
            components.Insert(0, t);
            return t;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        // Components of this object and its active descendants (the engine skips inactive ones).
        internal void Collect<T>(List<T> found, bool first)
        {
            if (!m_Active || (first && found.Count > 0))
            {
                return;
            }
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found, first);
            }
        }

        // By name, or by a path "a/b/c" matched from the end (a leading "/" means from a root).
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (GameObject go in Engine.objects)
            {
                if (!go.Running)
                {
                    continue;
                }
                Transform t = go.transform;
                int i = parts.Length - 1;
                for (; i >= 0 && t != null && t.name == parts[i]; i--)
                {
                    t = t.parent;
                }
                if (i < 0 || (i == 0 && parts[0].Length == 0 && t == null))
                {
                    return go;
                }
            }
            return null;
        }
    }
}
