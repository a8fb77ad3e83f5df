// Stand-in for Mono.Android's Android.Views.SurfaceView, ISurfaceHolder and ISurfaceHolderCallback. The
// surface exists while the view has a size: the first Layout with a size tells the callbacks it was created
// and changed. LockCanvas gives a canvas on a bitmap of the view's size; nothing reaches a screen.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Android.Views
{
	public partial interface ISurfaceHolderCallback : Android.Runtime.IJavaObject
	{
		void SurfaceCreated(ISurfaceHolder holder);
		void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height);
		void SurfaceDestroyed(ISurfaceHolder holder);
	}

	public partial interface ISurfaceHolder : Android.Runtime.IJavaObject
	{
		void AddCallback(ISurfaceHolderCallback callback);
		void RemoveCallback(ISurfaceHolderCallback callback);
		Canvas LockCanvas();
		void UnlockCanvasAndPost(Canvas canvas);
		void SetFormat(Format format);
	}

	public partial class SurfaceView : View
	{
		readonly SurfaceHolder FHolder;

		public SurfaceView(Context context) : base(context) { FHolder = new SurfaceHolder(this); }
		public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { FHolder = new SurfaceHolder(this); }

		public ISurfaceHolder Holder => FHolder;

		/// <summary>
		/// The z-order request is ignored.
		/// </summary>
		public void SetZOrderOnTop(bool onTop) { }

		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			base.OnSizeChanged(w, h, oldw, oldh);
			FHolder.Resize(w, h);
		}

		sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
		{
			readonly SurfaceView FView;
			readonly List<ISurfaceHolderCallback> FCallbacks = new List<ISurfaceHolderCallback>();
			Format FFormat = Format.Opaque;
			Bitmap FBitmap;

			public SurfaceHolder(SurfaceView view) { FView = view; }

			public void AddCallback(ISurfaceHolderCallback callback) { FCallbacks.Add(callback); }
			public void RemoveCallback(ISurfaceHolderCallback callback) { FCallbacks.Remove(callback); }
			/// <summary>
			/// The format is only stored and reported in the next SurfaceChanged that a resize
			/// raises. On Android, a format change on a live surface triggers surfaceChanged
			/// itself.
			/// </summary>
			public void SetFormat(Format format) { FFormat = format; }

			public Canvas LockCanvas() => FBitmap == null ? null : new Canvas(FBitmap);
			public void UnlockCanvasAndPost(Canvas canvas) { }

			internal void Resize(int w, int h)
			{
				bool had = FBitmap != null;
				if (w <= 0 || h <= 0)
				{
					FBitmap = null;
					if (had) foreach (var c in FCallbacks.ToArray()) c.SurfaceDestroyed(this);
					return;
				}
				FBitmap = Bitmap.CreateBitmap(w, h, Bitmap.Config.Argb8888);
				foreach (var c in FCallbacks.ToArray())
				{
					if (!had) c.SurfaceCreated(this);
					c.SurfaceChanged(this, FFormat, w, h);
				}
			}
		}
	}
}
