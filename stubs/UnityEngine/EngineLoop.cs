// Stand-in for the Unity engine's player loop, Time and coroutines: a frame pump the host calls.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameSeconds = 1f / 60f;

        public static float time { get; internal set; }

        public static float fixedTime => time;

        public static float timeScale { get; set; } = 1f;

        /// <summary>
        /// Each frame lasts a fixed 1/60 s times timeScale, where Unity measures real frame time;
        /// fixedTime just equals time instead of advancing in fixedDeltaTime steps.
        /// </summary>
        public static float deltaTime => FrameSeconds * timeScale;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour mOwner;
        internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal object mWaitFor;
        internal float mResumeAt;
        internal long mTick = -1;
        internal bool mDone;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            mOwner = owner;
            mStack.Push(routine);
        }

        internal void Advance()
        {
            mTick = EngineLoop.sTick;
            mWaitFor = null;
            while (!mDone)
            {
                IEnumerator top = mStack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch
                {
                    // The exception ends the coroutine and escapes to StartCoroutine or Frame,
                    // while Unity logs it and the frame goes on.
                    mDone = true;
                    throw;
                }
                if (!moved)
                {
                    mStack.Pop();
                    if (mStack.Count == 0)
                    {
                        mDone = true;
                        EngineLoop.ResumeWaitersOf(this);
                    }
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    mStack.Push(nested);
                    continue;
                }
                if (yielded is Coroutine other && other.mDone)
                {
                    continue;
                }
                // WaitForEndOfFrame gets no special case and resumes on the next frame like yield
                // null, while Unity resumes it at the end of the current frame.
                mWaitFor = yielded;
                if (yielded is WaitForSeconds wait)
                {
                    mResumeAt = Time.time + wait.mSeconds;
                }
                return;
            }
        }

        internal void Step()
        {
            if (mDone || mTick == EngineLoop.sTick)
            {
                return;
            }
            if (mOwner.mDestroyed || !mOwner.gameObject.activeInHierarchy)
            {
                mDone = true;
                return;
            }
            if (mWaitFor is WaitForSeconds && Time.time + 1e-5f < mResumeAt)
            {
                return;
            }
            if (mWaitFor is Coroutine other && !other.mDone)
            {
                return;
            }
            Advance();
        }
    }

    public static class EngineLoop
    {
        internal static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        internal static long sTick;

        public static void Frame()
        {
            sTick++;
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.sLive.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    behaviours.AddRange(go.GetComponents<MonoBehaviour>());
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (IsRunning(mb) && !mb.mStarted)
                {
                    mb.mStarted = true;
                    if (Lifecycle.Send(mb, "Start") is IEnumerator routine)
                    {
                        mb.StartCoroutine(routine);
                    }
                }
            }
            // Only Update is sent; Unity also calls FixedUpdate and LateUpdate each frame, which
            // never run here.
            foreach (MonoBehaviour mb in behaviours)
            {
                if (IsRunning(mb) && mb.mStarted)
                {
                    Lifecycle.Send(mb, "Update");
                }
            }
            foreach (Coroutine co in sCoroutines.ToArray())
            {
                co.Step();
            }
            sCoroutines.RemoveAll(c => c.mDone);
            Object.DestroyPending();
            Time.time += Time.deltaTime;
            sTick++;
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in GameObject.sLive.ToArray())
            {
                if (!go.mDestroyed && go.transform.mParent == null)
                {
                    Object.Destroy(go);
                }
            }
            GameObject.sLive.Clear();
            sCoroutines.Clear();
            Object.DestroyPending();
            Time.time = 0f;
            Time.timeScale = 1f;
        }

        internal static void StopCoroutinesOf(MonoBehaviour owner)
        {
            foreach (Coroutine co in sCoroutines)
            {
                if (co.mOwner == (object)owner)
                {
                    co.mDone = true;
                }
            }
            sCoroutines.RemoveAll(c => c.mDone);
        }

        internal static void ResumeWaitersOf(Coroutine finished)
        {
            foreach (Coroutine co in sCoroutines.ToArray())
            {
                if (!co.mDone && co.mWaitFor == finished)
                {
                    co.mTick = -1;
                    co.Step();
                }
            }
        }

        private static bool IsRunning(MonoBehaviour mb)
        {
            return !mb.mDestroyed && mb.mAwoken && mb.gameObject.activeInHierarchy;
        }
    }
}
