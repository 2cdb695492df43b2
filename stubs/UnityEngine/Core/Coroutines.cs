// Stand-in for Unity's coroutines: YieldInstruction, WaitForSeconds, WaitUntil, Coroutine and
// AsyncOperation (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal bool done;
        internal object wait;
        internal double resumeAt;
        internal int lastFrame;
        internal Coroutine waiter;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;

        /// <summary>
        /// Starts at 0.9, the value Unity holds while activation is not allowed; here it never
        /// rises from 0.
        /// </summary>
        public float progress { get; internal set; } = 0.9f;
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public static partial class Engine
    {
        static readonly List<Coroutine> s_Routines = new List<Coroutine>();

        // Runs the routine up to its first yield at once, as the engine does.
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (!owner.m_GameObject.Running)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.m_GameObject.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
            s_Routines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopRoutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Routines)
            {
                if (c.owner == (object)owner && match(c))
                {
                    c.done = true;
                }
            }
        }

        static void Step(Coroutine c)
        {
            c.lastFrame = s_Frame;
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (c.done)
            {
                return;
            }
            if (!more)
            {
                c.done = true;
                // The coroutine waiting on this one goes on in the same frame.
                if (c.waiter != null && !c.waiter.done && c.waiter.wait == c)
                {
                    Step(c.waiter);
                }
                return;
            }
            object y = c.routine.Current;
            if (y is IEnumerator nested)
            {
                y = StartRoutine(c.owner, nested, null);
            }
            c.wait = y;
            if (y is WaitForSeconds w)
            {
                c.resumeAt = Time.s_Time + w.seconds - 1e-6;
            }
            else if (y is Coroutine inner)
            {
                inner.waiter = c;
            }
        }

        static bool Ready(Coroutine c)
        {
            switch (c.wait)
            {
                case WaitForSeconds _:
                    return Time.s_Time >= c.resumeAt;
                case WaitUntil u:
                    return u.predicate();
                case Coroutine inner:
                    return inner.done;
                case AsyncOperation op:
                    return op.isDone;
                default:
                    return true;
            }
        }

        // Resumes every coroutine whose wait is over and that did not already run this frame.
        static void RunCoroutines()
        {
            foreach (Coroutine c in s_Routines.ToArray())
            {
                if (c.done)
                {
                    continue;
                }
                if (!c.owner.m_GameObject.Running)
                {
                    c.done = true;
                }
                else if (c.lastFrame != s_Frame)
                {
                    bool ready;
                    try
                    {
                        ready = Ready(c);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                        c.done = true;
                        continue;
                    }
                    if (ready)
                    {
                        Step(c);
                    }
                }
            }
            s_Routines.RemoveAll(c => c.done);
        }
    }
}
