// Stands in for the Unity engine: MonoBehaviour with coroutines and Invoke timers, and the yield instructions.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        public bool useGUILayout = true;

        public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.Method(GetType(), methodName, value != null);
            return Begin((IEnumerator)Engine.Invoke(this, m, value), methodName);
        }

        Coroutine Begin(IEnumerator routine, string methodName)
        {
            var co = new Coroutine { owner = this, routine = routine, method = methodName };
            if (!m_GO.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be m_Started because the the game object '" + name + "' is inactive!");
                co.done = true;
                return co;
            }
            Engine.coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(IEnumerator routine) { Engine.coroutines.ForEach(c => { if (ReferenceEquals(c.owner, this) && c.routine == routine) c.done = true; }); }

        public void StopCoroutine(string methodName) { Engine.coroutines.ForEach(c => { if (ReferenceEquals(c.owner, this) && c.method == methodName) c.done = true; }); }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

        public void StopAllCoroutines() { Engine.coroutines.ForEach(c => { if (ReferenceEquals(c.owner, this)) c.done = true; }); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke() { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }

        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }

        public bool IsInvoking() { return Engine.invokes.Exists(i => ReferenceEquals(i.owner, this)); }

        public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => ReferenceEquals(i.owner, this) && i.method == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }

        public float progress { get; internal set; }

        public bool allowSceneActivation = true;
    }

    // A running coroutine: steps its IEnumerator as the frames pass, waiting on what it yields.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal object wait;
        internal float until;
        internal int frame;
        internal bool done;

        internal void Step()
        {
            frame = Time.frameCount;
            try
            {
                if (!routine.MoveNext())
                {
                    done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                done = true;
                return;
            }
            wait = routine.Current;
            if (wait is WaitForSeconds)
                until = Time.time + ((WaitForSeconds)wait).m_Seconds;
            else if (wait is IEnumerator)
                wait = owner.StartCoroutine((IEnumerator)wait);
        }

        internal bool Ready
        {
            get
            {
                if (wait is WaitForSeconds) return Time.time >= until;
                if (wait is Coroutine) return ((Coroutine)wait).done;
                if (wait is WWW) return ((WWW)wait).isDone;
                if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
                return true;
            }
        }
    }
}
