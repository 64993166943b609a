// Stand-in for the TinyTween tweening library: a float tween with easing functions.
using System;

namespace TinyTween
{
    public delegate float ScaleFunc(float progress);

    public static class ScaleFuncs
    {
        public static readonly ScaleFunc SineEaseOut = p => (float)Math.Sin(p * Math.PI / 2.0);
    }

    public enum ETweenState
    {
        Stopped,
        Running,
        Paused
    }

    public class FloatTween
    {
        private float mStart;
        private float mEnd;
        private ScaleFunc mScaleFunc;

        public ETweenState State { get; private set; }
        public float CurrentValue { get; private set; }
        public float CurrentTime { get; private set; }
        public float Duration { get; private set; }

        /// <summary>
        /// Arguments go unchecked here: a zero duration ends on the first Update, and a null
        /// scaleFunc throws later in Update; TinyTween's Start throws ArgumentException or
        /// ArgumentNullException at once.
        /// </summary>
        public void Start(float start, float end, float duration, ScaleFunc scaleFunc)
        {
            mStart = start;
            mEnd = end;
            mScaleFunc = scaleFunc;
            Duration = duration;
            CurrentTime = 0f;
            CurrentValue = start;
            State = ETweenState.Running;
        }

        public void Update(float elapsedTime)
        {
            if (State != ETweenState.Running)
            {
                return;
            }
            CurrentTime += elapsedTime;
            if (CurrentTime >= Duration)
            {
                CurrentTime = Duration;
                CurrentValue = mEnd;
                State = ETweenState.Stopped;
                return;
            }
            CurrentValue = mStart + (mEnd - mStart) * mScaleFunc(CurrentTime / Duration);
        }
    }
}
