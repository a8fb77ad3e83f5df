// Stand-in for Mono.Android's Android.Animation: ValueAnimator (with ArgbEvaluator), LayoutTransition.
// Nothing runs over time: Start reports the values at the start and at the end of the animation to the update
// listeners at once (the end of the last repeat, which for a reversing one with an odd count is the start).
using System;
using System.Collections.Generic;

namespace Android.Animation
{
	public partial interface ITypeEvaluator : Android.Runtime.IJavaObject
	{
		Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue);
	}

	// Blends two colours channel by channel.
	public partial class ArgbEvaluator : Java.Lang.Object, ITypeEvaluator
	{
		public Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
			=> Blend(fraction, Int(startValue), Int(endValue));

		static int Int(Java.Lang.Object o) => o is Java.Lang.Integer i ? (int)i : 0;

		static int Blend(float fraction, int start, int end)
		{
			int Channel(int shift) => (int)Math.Round(((start >> shift) & 0xff) + fraction * (((end >> shift) & 0xff) - ((start >> shift) & 0xff))) << shift;
			return Channel(24) | Channel(16) | Channel(8) | Channel(0);
		}
	}

	public partial class Animator : Java.Lang.Object
	{
		public virtual void Start() { }
		public virtual void Cancel() { }
		public virtual void End() { }
	}

	public partial class ValueAnimator : Animator
	{
		public const int Infinite = -1;

		readonly List<IAnimatorUpdateListener> FListeners = new List<IAnimatorUpdateListener>();
		int[] FInts;
		ITypeEvaluator FEvaluator;

		public ValueAnimator() { }

		public long Duration { get; private set; } = 300;
		public int RepeatCount { get; set; }
		public int RepeatMode { get; set; } = 1;
		public long StartDelay { get; set; }
		public Java.Lang.Object AnimatedValue { get; private set; }
		public float AnimatedFraction { get; private set; }
		public bool IsRunning => false;

		public event EventHandler<AnimatorUpdateEventArgs> Update;

		public void SetIntValues(params int[] values) { FInts = values; }
		public void SetEvaluator(ITypeEvaluator value) { FEvaluator = value; }
		public ValueAnimator SetDuration(long duration) { Duration = duration; return this; }
		public void AddUpdateListener(IAnimatorUpdateListener listener) { FListeners.Add(listener); }

		public override void Start()
		{
			Report(0f);
			bool backAtStart = RepeatMode == 2 && RepeatCount > 0 && RepeatCount % 2 == 1;
			if (RepeatCount != Infinite) Report(backAtStart ? 0f : 1f);
		}

		void Report(float fraction)
		{
			AnimatedFraction = fraction;
			if (FInts != null && FInts.Length > 0)
			{
				int from = FInts.Length > 1 ? FInts[0] : 0, to = FInts[FInts.Length - 1];
				AnimatedValue = FEvaluator != null ? FEvaluator.Evaluate(fraction, from, to) : from + (int)((to - from) * fraction);
			}
			foreach (var l in FListeners.ToArray()) l.OnAnimationUpdate(this);
			Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
		}

		public partial interface IAnimatorUpdateListener : Android.Runtime.IJavaObject
		{
			void OnAnimationUpdate(ValueAnimator animation);
		}

		public partial class AnimatorUpdateEventArgs : EventArgs
		{
			public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; }
			public ValueAnimator Animation { get; }
		}
	}

	// The animation of a layout's changes; plain.
	public partial class LayoutTransition : Java.Lang.Object
	{
	}
}
