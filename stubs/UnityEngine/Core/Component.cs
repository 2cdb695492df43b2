// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        // Life cycle state: Awake sent, OnEnable in effect, Start sent.
        internal bool awoken, enabledCalled, started;

        internal GameObject m_GameObject;

        // As in the engine, a component destroyed at an earlier frame end no longer reaches its object.
        public GameObject gameObject => destroyed ? throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.") : m_GameObject;

        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        internal virtual bool IsOn => true;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            gameObject.Collect(found, false);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            List<T> found = new List<T>();
            gameObject.Collect(found, true);
            return found.Count > 0 ? found[0] : default;
        }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    Engine.EnabledChanged(this);
                }
            }
        }

        internal override bool IsOn => m_Enabled;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        // The argument is passed only when the method takes one.
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return Engine.StartRoutine(this, routine, methodName);
        }

        // Stops the coroutines started by that method name.
        public void StopCoroutine(string methodName) => Engine.StopRoutines(this, c => c.method == methodName);

        public void StopCoroutine(IEnumerator routine) => Engine.StopRoutines(this, c => c.routine == routine);

        public void StopAllCoroutines() => Engine.StopRoutines(this, c => true);

        public static void print(object message) => Debug.Log(message);
    }
}
