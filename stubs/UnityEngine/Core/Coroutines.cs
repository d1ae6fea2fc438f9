// Stand-in for Unity's coroutines, yield instructions, AsyncOperation and Time: not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        bool completedSent;
        public bool isDone { get { return IsDone(); } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public event Action<AsyncOperation> completed;

        protected internal virtual bool IsDone() { return true; }
        protected internal void InvokeCompleted()
        {
            if (completedSent) return;
            completedSent = true;
            completed?.Invoke(this);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        float resumeAt;
        int yieldFrame;
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Routine;
        internal readonly string MethodName;
        internal object Waiting;
        internal bool Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Owner = owner; Routine = routine; MethodName = methodName;
            stack.Push(routine);
        }

        internal bool Ready()
        {
            switch (Waiting)
            {
                case WaitForSeconds w: return Time.time >= resumeAt;
                case WaitForEndOfFrame _: case WaitForFixedUpdate _: return false;
                case Coroutine c: return c.Done;
                case AsyncOperation op: return op.isDone;
                default: return Time.frameCount > yieldFrame;
            }
        }

        internal void Step()
        {
            while (!Done)
            {
                var top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Done = true;
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) Done = true;
                    continue;
                }
                var current = top is CustomYieldInstruction ? null : top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                Waiting = current;
                yieldFrame = Time.frameCount;
                if (current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                return;
            }
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; private set; }

        internal static void Advance(float frame)
        {
            frameCount++;
            unscaledDeltaTime = frame;
            unscaledTime += frame;
            deltaTime = frame * timeScale;
            time += deltaTime;
        }
        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }
}
