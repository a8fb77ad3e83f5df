// Stand-in for Mono.Android's Android.Views.Animations: Animation, AlphaAnimation, Transformation, the
// listener. Nothing is drawn: a started animation applies its end state at once and tells its listener it
// started and ended (an infinitely repeating one never ends).
using System;

namespace Android.Views.Animations
{
	public enum RepeatMode
	{
		Restart = 1,
		Reverse = 2,
	}

	public partial class Transformation : Java.Lang.Object
	{
		public float Alpha { get; set; } = 1f;
		public void Clear() { Alpha = 1f; }
	}

	public partial class Animation : Java.Lang.Object
	{
		public const int Infinite = -1;

		IAnimationListener FListener;

		public Animation() { }

		public long Duration { get; set; }
		public long StartOffset { get; set; }
		public bool FillAfter { get; set; }
		public bool FillBefore { get; set; } = true;
		public int RepeatCount { get; set; }
		public RepeatMode RepeatMode { get; set; } = RepeatMode.Restart;
		public bool HasStarted { get; private set; }
		public bool HasEnded { get; private set; }

		public event EventHandler<AnimationStartEventArgs> AnimationStart;
		public event EventHandler<AnimationEndEventArgs> AnimationEnd;
		public event EventHandler<AnimationRepeatEventArgs> AnimationRepeat;

		public void SetAnimationListener(IAnimationListener listener) { FListener = listener; }

		protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }
		public virtual bool WillChangeBounds() => true;
		public virtual bool WillChangeTransformationMatrix() => true;
		/// <summary>
		/// Android's Cancel tells the listener the animation ended if it had started and not yet
		/// ended. Here only HasEnded is set.
		/// </summary>
		public virtual void Cancel() { HasEnded = true; }
		public virtual void Reset() { HasStarted = false; HasEnded = false; }
		public virtual void Start() { }

		internal void RunOn(View view)
		{
			HasStarted = true;
			HasEnded = false;
			FListener?.OnAnimationStart(this);
			AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
			var t = new Transformation();
			// A reversing animation that repeats an odd number of times ends where it started.
			bool backAtStart = RepeatMode == RepeatMode.Reverse && RepeatCount > 0 && RepeatCount % 2 == 1;
			ApplyTransformation(backAtStart ? 0f : 1f, t);
			// Repeats are never played, so OnAnimationRepeat and AnimationRepeat are never raised.
			// This holds even for an infinite animation, which is left unended.
			if (RepeatCount == Infinite) return;
			HasEnded = true;
			FListener?.OnAnimationEnd(this);
			AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
		}

		public partial interface IAnimationListener : Android.Runtime.IJavaObject
		{
			void OnAnimationStart(Animation animation);
			void OnAnimationEnd(Animation animation);
			void OnAnimationRepeat(Animation animation);
		}

		public partial class AnimationStartEventArgs : EventArgs
		{
			public AnimationStartEventArgs(Animation animation) { Animation = animation; }
			public Animation Animation { get; }
		}

		public partial class AnimationEndEventArgs : EventArgs
		{
			public AnimationEndEventArgs(Animation animation) { Animation = animation; }
			public Animation Animation { get; }
		}

		public partial class AnimationRepeatEventArgs : EventArgs
		{
			public AnimationRepeatEventArgs(Animation animation) { Animation = animation; }
			public Animation Animation { get; }
		}
	}

	public partial class AlphaAnimation : Animation
	{
		readonly float FFrom, FTo;

		public AlphaAnimation(float fromAlpha, float toAlpha)
		{
			FFrom = fromAlpha;
			FTo = toAlpha;
		}

		protected override void ApplyTransformation(float interpolatedTime, Transformation t)
		{
			t.Alpha = FFrom + (FTo - FFrom) * interpolatedTime;
		}

		public override bool WillChangeBounds() => false;
	}
}
