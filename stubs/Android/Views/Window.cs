// Stand-in for Mono.Android's Android.Views.Window (an activity's or dialog's window: its decor view holds the
// content view that SetContentView sets), WindowManagerLayoutParams, IWindowManager and Display.
// Flags, dim and background are kept; nothing is drawn.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;

namespace Android.Views
{
	public partial class Window : Java.Lang.Object
	{
		FrameLayout FDecor, FContent;

		public Window(Context context)
		{
			Context = context;
		}

		public Context Context { get; }
		public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
		public IWindowManager WindowManager => WindowManagerImpl.For(Context);
		public Drawable BackgroundDrawable { get; private set; }
		public virtual Color StatusBarColor { get; set; }
		public virtual Color NavigationBarColor { get; set; }

		// The top view of the window; the content view lies in its frame Android.Resource.Id.Content.
		public View DecorView
		{
			get
			{
				if (FDecor == null)
				{
					FDecor = new FrameLayout(Context);
					FContent = new FrameLayout(Context) { Id = LayoutInflater.IdOf("@android:id/content") };
					FDecor.AddView(FContent, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
				}
				return FDecor;
			}
		}

		ViewGroup ContentParent
		{
			get
			{
				_ = DecorView;
				return FContent;
			}
		}

		/// <summary>
		/// There is never a focused view here, while Android returns the window's focused view.
		/// </summary>
		public View CurrentFocus => null;

		public void SetContentView(int layoutResID)
		{
			ContentParent.RemoveAllViews();
			LayoutInflater.From(Context).Inflate(layoutResID, ContentParent, true);
		}

		public void SetContentView(View view)
		{
			SetContentView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
		}

		public void SetContentView(View view, ViewGroup.LayoutParams @params)
		{
			ContentParent.RemoveAllViews();
			ContentParent.AddView(view, @params);
		}

		public void AddContentView(View view, ViewGroup.LayoutParams @params) { ContentParent.AddView(view, @params); }

		public View FindViewById(int id) => DecorView.FindViewById(id);

		public T FindViewById<T>(int id) where T : View => DecorView.FindViewById<T>(id);

		public void SetLayout(int width, int height)
		{
			Attributes.Width = width;
			Attributes.Height = height;
		}

		public void AddFlags(WindowManagerFlags flags) { Attributes.Flags |= flags; }
		public void ClearFlags(WindowManagerFlags flags) { Attributes.Flags &= ~flags; }
		public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask); }
		public void SetDimAmount(float amount) { Attributes.DimAmount = amount; }
		public void SetGravity(GravityFlags gravity) { Attributes.Gravity = gravity; }
		public void SetSoftInputMode(SoftInput mode) { Attributes.SoftInputMode = mode; }
		public void SetBackgroundDrawable(Drawable drawable) { BackgroundDrawable = drawable; }
		/// <summary>
		/// The resource id is ignored, so the background stays as it was.
		/// </summary>
		public void SetBackgroundDrawableResource(int resId) { }
		/// <summary>
		/// Every feature is reported as granted, at any time. Android returns whether the feature
		/// is supported and throws once content has been added.
		/// </summary>
		public bool RequestFeature(WindowFeatures featureId) => true;
		public void SetStatusBarColor(Color color) { StatusBarColor = color; }
		public void SetNavigationBarColor(Color color) { NavigationBarColor = color; }
	}

	public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }

		public WindowManagerLayoutParams(WindowManagerTypes type) : this() { Type = type; }

		public WindowManagerLayoutParams(int w, int h, WindowManagerTypes type, WindowManagerFlags flags, Format format) : base(w, h)
		{
			Type = type;
			Flags = flags;
			Format = format;
		}

		public GravityFlags Gravity { get; set; }
		public int X { get; set; }
		public int Y { get; set; }
		public WindowManagerFlags Flags { get; set; }
		public WindowManagerTypes Type { get; set; }
		public Format Format { get; set; }
		public float DimAmount { get; set; }
		public float Alpha { get; set; } = 1f;
		public SoftInput SoftInputMode { get; set; }
		public float ScreenBrightness { get; set; } = -1f;
	}

	public partial interface IWindowManager : IViewManager
	{
		Display DefaultDisplay { get; }
		void RemoveViewImmediate(View view);
	}

	// Stand-in only: the window manager of the stand-in device; keeps the views added as windows.
	public partial class WindowManagerImpl : Java.Lang.Object, IWindowManager
	{
		static readonly WindowManagerImpl FShared = new WindowManagerImpl();

		readonly List<View> FViews = new List<View>();

		public static WindowManagerImpl For(Context context) => FShared;

		public Display DefaultDisplay { get; } = new Display();

		// The views added as windows, in order.
		public IReadOnlyList<View> Views => FViews;

		public void AddView(View view, ViewGroup.LayoutParams @params)
		{
			view.LayoutParameters = @params;
			FViews.Add(view);
		}

		public void UpdateViewLayout(View view, ViewGroup.LayoutParams @params) { view.LayoutParameters = @params; }

		public void RemoveView(View view) { FViews.Remove(view); }

		public void RemoveViewImmediate(View view) { FViews.Remove(view); }
	}

	// The stand-in device's screen, as its DisplayMetrics give it (1080 x 1920 pixels, density 3).
	public partial class Display : Java.Lang.Object
	{
		static readonly Android.Util.DisplayMetrics Metrics = Android.Util.DisplayMetrics.Device();
		internal static readonly Point DefaultSize = new Point(Metrics.WidthPixels, Metrics.HeightPixels);
		internal static readonly float DefaultDensity = Metrics.Density;

		public int Width => DefaultSize.X;
		public int Height => DefaultSize.Y;
		/// <summary>
		/// The rotation is fixed at Rotation0 and never follows the device.
		/// </summary>
		public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
		public int DisplayId => 0;

		public void GetSize(Point outSize) { outSize.Set(DefaultSize.X, DefaultSize.Y); }
		public void GetRealSize(Point outSize) { GetSize(outSize); }
		public void GetRectSize(Rect outSize) { outSize.Set(0, 0, DefaultSize.X, DefaultSize.Y); }

		public void GetMetrics(Android.Util.DisplayMetrics outMetrics) { outMetrics.SetToDefaults(); }
		public void GetRealMetrics(Android.Util.DisplayMetrics outMetrics) { GetMetrics(outMetrics); }
	}

	// Stand-in only: the view-side system services, for Context.GetSystemService: "layout_inflater" (a
	// LayoutInflater), "window" (the window manager), "input_method" (the InputMethodManager); else null.
	public static partial class ViewServices
	{
		public static Java.Lang.Object Get(Context context, string name)
		{
			switch (name)
			{
				case "layout_inflater": return LayoutInflater.From(context);
				case "window": return WindowManagerImpl.For(context);
				case "input_method": return Android.Views.InputMethods.InputMethodManager.Instance;
			}
			return null;
		}
	}
}
