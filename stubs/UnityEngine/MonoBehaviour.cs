// Stand-in for the game engine (Unity): MonoBehaviour with coroutines (on game time), Invoke by
// name, and WaitForSeconds. The engine (Engine.cs) sends the lifecycle messages.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_onEnabled, m_started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }

        /// <summary>Starts the IEnumerator method of that name; StopCoroutine(name) stops such runs.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            IEnumerator routine = Engine.Call(this, methodName, null) as IEnumerator;
            return routine == null ? null : Engine.StartRoutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) { Engine.StopRoutines(this, methodName); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_name;
        internal double m_resumeAt;
        internal int m_resumeFrame;
        internal bool m_done;
    }

    public class WaitForSeconds
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }
}
