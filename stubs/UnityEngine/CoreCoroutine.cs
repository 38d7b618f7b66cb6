// Stand-in for the game engine's coroutine types: Coroutine (a running routine, kept by Host),
// YieldInstruction, WaitForSeconds (scaled game time) and WaitForEndOfFrame.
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

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A routine started by StartCoroutine (or a timer set by Invoke).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { NextFrame, Seconds, EndOfFrame, Other }

        internal MonoBehaviour owner;

        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();

        internal Wait wait;

        internal long frame;

        internal double until;

        internal Coroutine other;

        internal string invoke;

        internal bool done;
    }
}
