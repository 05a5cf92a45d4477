// Stands in for the Unity engine: MonoBehaviour with coroutines, and the yield instructions.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.Method(GetType(), methodName, value != null);
            return Begin((IEnumerator)Engine.Invoke(this, m, value));
        }

        Coroutine Begin(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            if (!m_GO.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                co.done = true;
                return co;
            }
            Engine.coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(IEnumerator routine) { Engine.coroutines.ForEach(c => { if (ReferenceEquals(c.owner, this) && c.routine == routine) c.done = true; }); }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

        public void StopAllCoroutines() { Engine.coroutines.ForEach(c => { if (ReferenceEquals(c.owner, this)) c.done = true; }); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    // A running coroutine: steps its IEnumerator as the frames pass, waiting on what it yields.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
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
                // Everything else counts as ready here, WaitForEndOfFrame included, whereas Unity
                // resumes that one only after the frame has rendered.
                return true;
            }
        }
    }
}
