// Stand-in for Mono.Android's Android.Views.View and ViewGroup: the view tree the layouts build.
// Views keep their state (id, tag, visibility, enabled, size set by Layout); PerformClick, PerformLongClick,
// DispatchTouchEvent and DispatchDragEvent raise the app's events and listeners. Drawing is plain.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
	public partial class View : Java.Lang.Object
	{
		public const int NoId = -1;

		Context FContext;
		IOnClickListener FOnClick;
		IOnDragListener FOnDrag;
		ViewStates FVisibility = ViewStates.Visible;
		int FLeft, FTop, FRight, FBottom;
		internal IViewParent FParent;

		public View(Context context)
		{
			FContext = context;
		}

		public View(Context context, IAttributeSet attrs) : this(context) { }

		public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }

		public Context Context => FContext;
		public virtual int Id { get; set; } = NoId;
		public virtual Java.Lang.Object Tag { get; set; }
		public virtual bool Enabled { get; set; } = true;
		public virtual bool Selected { get; set; }
		public virtual bool Activated { get; set; }
		public virtual bool Clickable { get; set; }
		public virtual bool LongClickable { get; set; }
		public virtual bool Focusable { get; set; }
		public virtual bool FocusableInTouchMode { get; set; }
		public bool IsFocused { get; private set; }
		public virtual bool HapticFeedbackEnabled { get; set; } = true;
		public virtual float Alpha { get; set; } = 1f;
		public virtual float Elevation { get; set; }
		public virtual float TranslationX { get; set; }
		public virtual float TranslationY { get; set; }
		public virtual float ScaleX { get; set; } = 1f;
		public virtual float ScaleY { get; set; } = 1f;
		public virtual float Rotation { get; set; }
		public virtual Drawable Background { get; set; }
		public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
		public virtual StatusBarVisibility SystemUiVisibility { get; set; }
		public virtual Animations.Animation Animation { get; set; }
		public virtual Android.Content.Res.ColorStateList BackgroundTintList { get; set; }
		public virtual bool KeepScreenOn { get; set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }

		public virtual ViewStates Visibility
		{
			get => FVisibility;
			set => FVisibility = value;
		}

		public IViewParent Parent => FParent;

		public View RootView
		{
			get
			{
				View v = this;
				while (v.FParent is View p) v = p;
				return v;
			}
		}

		// Not attached to a window of a real device: there is no token.
		public Android.OS.IBinder WindowToken => null;

		public int Left => FLeft;
		public int Top => FTop;
		public int Right => FRight;
		public int Bottom => FBottom;
		public int Width => FRight - FLeft;
		public int Height => FBottom - FTop;
		public int MeasuredWidth => Width > 0 ? Width : Math.Max(0, LayoutParameters?.Width ?? 0);
		public int MeasuredHeight => Height > 0 ? Height : Math.Max(0, LayoutParameters?.Height ?? 0);

		public virtual float GetX() => FLeft + TranslationX;
		public virtual float GetY() => FTop + TranslationY;
		public virtual void SetX(float x) { TranslationX = x - FLeft; }
		public virtual void SetY(float y) { TranslationY = y - FTop; }

		// Places the view; a change of size calls OnSizeChanged as a layout pass would.
		public void Layout(int l, int t, int r, int b)
		{
			int ow = Width, oh = Height;
			FLeft = l; FTop = t; FRight = r; FBottom = b;
			if (ow != Width || oh != Height) OnSizeChanged(Width, Height, ow, oh);
			OnLayout(ow != Width || oh != Height, l, t, r, b);
		}

		protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
		protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
		protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
		protected virtual void OnDraw(Canvas canvas) { }
		protected virtual void OnFinishInflate() { }
		internal void FinishInflate() { OnFinishInflate(); }
		public virtual void Draw(Canvas canvas) { OnDraw(canvas); }
		public void Invalidate() { }
		public void PostInvalidate() { }
		public virtual void RequestLayout() { }
		public void ForceLayout() { }
		public void BringToFront() { }
		public void SetLayerType(LayerType layerType, Paint paint) { }
		public void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }
		public virtual void SetBackgroundResource(int resid) { }
		public void SetBackgroundDrawable(Drawable d) { Background = d; }

		public virtual void SetPadding(int left, int top, int right, int bottom)
		{
			PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
		}

		public void GetLocationOnScreen(int[] location)
		{
			int x = 0, y = 0;
			for (View v = this; v != null; v = v.FParent as View)
			{
				x += v.FLeft + (int)v.TranslationX;
				y += v.FTop + (int)v.TranslationY;
			}
			location[0] = x;
			location[1] = y;
		}

		public void GetLocationInWindow(int[] location) { GetLocationOnScreen(location); }

		public void GetHitRect(Rect outRect)
		{
			outRect.Set(FLeft, FTop, FRight, FBottom);
		}

		public void GetWindowVisibleDisplayFrame(Rect outRect)
		{
			var size = Display.DefaultSize;
			outRect.Set(0, 0, size.X, size.Y);
		}

		public virtual bool RequestFocus()
		{
			IsFocused = true;
			return true;
		}

		public virtual void ClearFocus() { IsFocused = false; }

		public View FindViewById(int id) => FindViewTraversal(id);

		// As Xamarin's, a view of another class than T is an error (a layout that does not match the code).
		public T FindViewById<T>(int id) where T : View
		{
			var v = FindViewTraversal(id);
			if (v == null || v is T) return (T)v;
			throw new InvalidCastException($"View '{AppResources.NameOf("Id", id) ?? id.ToString()}' is {v.GetType().FullName}, not {typeof(T).FullName}");
		}

		internal virtual View FindViewTraversal(int id) => id != NoId && Id == id ? this : null;

		// --- animations: an animation runs to its end at once (drawing is plain) ---
		public void StartAnimation(Animations.Animation animation)
		{
			Animation = animation;
			animation?.RunOn(this);
		}

		public void ClearAnimation()
		{
			Animation = null;
		}

		// --- clicks ---
		public event EventHandler Click;
		public event EventHandler<LongClickEventArgs> LongClick;
		public event EventHandler<TouchEventArgs> Touch;
		public event EventHandler<DragEventArgs> Drag;
		public event EventHandler<SystemUiVisibilityChangeEventArgs> SystemUiVisibilityChange;

		public void SetOnClickListener(IOnClickListener l)
		{
			FOnClick = l;
			if (l != null) Clickable = true;
		}

		public void SetOnDragListener(IOnDragListener l) { FOnDrag = l; }
		public void SetOnSystemUiVisibilityChangeListener(IOnSystemUiVisibilityChangeListener l) { }

		public bool HasOnClickListeners => FOnClick != null || Click != null;

		// Clicks the view: runs its click listener and Click handlers. True when one ran.
		public virtual bool PerformClick()
		{
			bool handled = false;
			if (FOnClick != null)
			{
				FOnClick.OnClick(this);
				handled = true;
			}
			if (Click != null)
			{
				Click(this, EventArgs.Empty);
				handled = true;
			}
			return handled;
		}

		// Long-presses the view: its LongClick handlers; when none takes it, the parent's context menu for this
		// child (an AdapterView's item long-click).
		public virtual bool PerformLongClick()
		{
			if (LongClick != null)
			{
				var e = new LongClickEventArgs(true);
				LongClick(this, e);
				if (e.Handled) return true;
			}
			return ShowContextMenu();
		}

		public virtual bool ShowContextMenu() => FParent != null && FParent.ShowContextMenuForChild(this);

		// A touch: the Touch handlers first; when none handles it, OnTouchEvent.
		public virtual bool DispatchTouchEvent(MotionEvent e)
		{
			if (Enabled && Touch != null)
			{
				var args = new TouchEventArgs(true, e);
				Touch(this, args);
				if (args.Handled) return true;
			}
			return OnTouchEvent(e);
		}

		// A tap (Down then Up) on a clickable view clicks it.
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			bool clickable = Clickable || LongClickable || HasOnClickListeners;
			if (!clickable) return false;
			if (Enabled && e.Action == MotionEventActions.Up) PerformClick();
			return true;
		}

		// A drag event for this view: its drag listener and Drag handlers first, else OnDragEvent.
		public virtual bool DispatchDragEvent(DragEvent e)
		{
			if (Enabled && FOnDrag != null && FOnDrag.OnDrag(this, e)) return true;
			if (Enabled && Drag != null)
			{
				var args = new DragEventArgs(true, e);
				Drag(this, args);
				if (args.Handled) return true;
			}
			return OnDragEvent(e);
		}

		public virtual bool OnDragEvent(DragEvent e) => false;

		public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
		public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;
		public virtual bool OnKeyPreIme(Keycode keyCode, KeyEvent e) => false;

		// Starts a drag: the shadow is measured and every view of this tree is told the drag started
		// (DragAction.Started); the drop and the end are dispatched by whoever moves the pointer
		// (DispatchDragEvent with DragEvent.Obtain).
		public bool StartDrag(ClipData data, DragShadowBuilder shadowBuilder, Java.Lang.Object myLocalState, int flags)
			=> StartDragAndDrop(data, shadowBuilder, myLocalState, flags);

		public bool StartDragAndDrop(ClipData data, DragShadowBuilder shadowBuilder, Java.Lang.Object myLocalState, int flags)
		{
			if (shadowBuilder != null)
			{
				shadowBuilder.OnProvideShadowMetrics(new Point(), new Point());
				shadowBuilder.OnDrawShadow(new Canvas());
			}
			DragEvent.Current = myLocalState;
			var started = DragEvent.Obtain(DragAction.Started, 0, 0, myLocalState);
			foreach (var v in RootView.Descendants()) v.DispatchDragEvent(started);
			return true;
		}

		// This view and every view under it, parents before children.
		public IEnumerable<View> Descendants()
		{
			yield return this;
			if (this is ViewGroup g)
				for (int i = 0; i < g.ChildCount; i++)
					foreach (var v in g.GetChildAt(i).Descendants())
						yield return v;
		}

		public partial interface IOnClickListener : Android.Runtime.IJavaObject
		{
			void OnClick(View v);
		}

		public partial interface IOnDragListener : Android.Runtime.IJavaObject
		{
			bool OnDrag(View v, DragEvent e);
		}

		public partial interface IOnSystemUiVisibilityChangeListener : Android.Runtime.IJavaObject
		{
			void OnSystemUiVisibilityChange(StatusBarVisibility visibility);
		}

		public partial class LongClickEventArgs : EventArgs
		{
			public LongClickEventArgs(bool handled) { Handled = handled; }
			public bool Handled { get; set; }
		}

		public partial class TouchEventArgs : EventArgs
		{
			public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}

		public partial class DragEventArgs : EventArgs
		{
			public DragEventArgs(bool handled, DragEvent e) { Handled = handled; Event = e; }
			public bool Handled { get; set; }
			public DragEvent Event { get; }
		}

		public partial class SystemUiVisibilityChangeEventArgs : EventArgs
		{
			public SystemUiVisibilityChangeEventArgs(StatusBarVisibility visibility) { Visibility = visibility; }
			public StatusBarVisibility Visibility { get; }
		}

		// The image shown under the finger while dragging; plain.
		public partial class DragShadowBuilder : Java.Lang.Object
		{
			public DragShadowBuilder() { }
			public DragShadowBuilder(View view) { View = view; }
			public View View { get; }
			public virtual void OnDrawShadow(Canvas canvas) { View?.Draw(canvas); }

			public virtual void OnProvideShadowMetrics(Point outShadowSize, Point outShadowTouchPoint)
			{
				if (View == null) return;
				outShadowSize.Set(View.Width, View.Height);
				outShadowTouchPoint.Set(View.Width / 2, View.Height / 2);
			}
		}
	}

	public partial class ViewGroup : View
	{
	}
}
