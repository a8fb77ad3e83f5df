// Stand-in for Mono.Android's Android.Widget ProgressBar, AbsSeekBar and SeekBar. Progress is kept within
// [Min, Max]; a change of a seek bar's progress raises ProgressChanged and the listener's OnProgressChanged
// (FromUser false when set by code). A touch on a laid-out seek bar (Down, Move, Up along its width) moves the
// thumb as a finger would: StartTrackingTouch, progress changes from the user, StopTrackingTouch.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public partial class ProgressBar : View
	{
		int FProgress, FMin, FMax = 100;

		public ProgressBar(Context context) : base(context) { }
		public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		public virtual bool Indeterminate { get; set; }
		public virtual Drawable ProgressDrawable { get; set; } = new LayerDrawable(new Drawable[0]);
		public virtual Drawable IndeterminateDrawable { get; set; }
		public virtual int SecondaryProgress { get; set; }
		public Android.Content.Res.ColorStateList ProgressTintList { get; set; }

		public virtual int Progress
		{
			get => FProgress;
			set => ChangeProgress(value, false);
		}

		public virtual int Max
		{
			get => FMax;
			set
			{
				FMax = Math.Max(value, FMin);
				if (FProgress > FMax) ChangeProgress(FMax, false);
			}
		}

		public virtual int Min
		{
			get => FMin;
			set
			{
				FMin = Math.Min(value, FMax);
				if (FProgress < FMin) ChangeProgress(FMin, false);
			}
		}

		/// <summary>
		/// The animate flag is ignored here and the change is never animated; Android animates the
		/// move to the new progress when the flag is true.
		/// </summary>
		public void SetProgress(int progress, bool animate) { ChangeProgress(progress, false); }

		internal void ChangeProgress(int progress, bool fromUser)
		{
			progress = Math.Clamp(progress, FMin, FMax);
			if (progress == FProgress) return;
			FProgress = progress;
			OnProgressRefresh(progress, fromUser);
		}

		internal virtual void OnProgressRefresh(int progress, bool fromUser) { }

		public void IncrementProgressBy(int diff) { Progress = FProgress + diff; }
	}

	public abstract partial class AbsSeekBar : ProgressBar
	{
		protected AbsSeekBar(Context context) : base(context) { }
		protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AbsSeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		public virtual Drawable Thumb { get; set; } = new ColorDrawable();
		public virtual int ThumbOffset { get; set; }
		/// <summary>
		/// This stays 1 here whatever the range; in Android, setting Max resets it to about a
		/// twentieth of the range (5 for 0 to 100) when it is 0 or too small.
		/// </summary>
		public virtual int KeyProgressIncrement { get; set; } = 1;
		public Android.Content.Res.ColorStateList ThumbTintList { get; set; }

		public void SetThumb(Drawable thumb) { Thumb = thumb; }
	}

	public partial class SeekBar : AbsSeekBar
	{
		IOnSeekBarChangeListener FListener;

		public SeekBar(Context context) : base(context) { }
		public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public SeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
		public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;
		public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;

		public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l) { FListener = l; }

		internal override void OnProgressRefresh(int progress, bool fromUser)
		{
			FListener?.OnProgressChanged(this, progress, fromUser);
			ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, progress, fromUser));
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			if (!Enabled) return false;
			switch (e.Action)
			{
				case MotionEventActions.Down:
					FListener?.OnStartTrackingTouch(this);
					StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
					TrackTouch(e);
					break;
				case MotionEventActions.Move:
					TrackTouch(e);
					break;
				case MotionEventActions.Up:
				case MotionEventActions.Cancel:
					if (e.Action == MotionEventActions.Up) TrackTouch(e);
					FListener?.OnStopTrackingTouch(this);
					StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
					break;
			}
			return true;
		}

		void TrackTouch(MotionEvent e)
		{
			int available = Width - PaddingLeft - PaddingRight;
			if (available <= 0) return;
			float scale = Math.Clamp((e.GetX() - PaddingLeft) / available, 0f, 1f);
			ChangeProgress(Min + (int)Math.Round(scale * (Max - Min)), true);
		}

		public partial interface IOnSeekBarChangeListener : Android.Runtime.IJavaObject
		{
			void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);
			void OnStartTrackingTouch(SeekBar seekBar);
			void OnStopTrackingTouch(SeekBar seekBar);
		}

		public partial class ProgressChangedEventArgs : EventArgs
		{
			public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
			public SeekBar SeekBar { get; }
			public int Progress { get; }
			public bool FromUser { get; }
		}

		public partial class StartTrackingTouchEventArgs : EventArgs
		{
			public StartTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; }
			public SeekBar SeekBar { get; }
		}

		public partial class StopTrackingTouchEventArgs : EventArgs
		{
			public StopTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; }
			public SeekBar SeekBar { get; }
		}
	}
}
