// Stand-in for Mono.Android's Android.Widget PopupWindow, PopupMenu and Toast. A popup keeps its content,
// size and flags; showing it writes the texts of its content to standard output (the stand-in's screen),
// and Dismiss raises DismissEvent. Its content stands on the screen where the popup is shown or moved to. A shown
// toast writes its text to standard output.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Widget
{
	public partial class PopupWindow : Java.Lang.Object
	{
		IOnDismissListener FListener;

		public PopupWindow() { }
		public PopupWindow(Context context) { }
		public PopupWindow(View contentView) { ContentView = contentView; }
		public PopupWindow(int width, int height) { Width = width; Height = height; }
		public PopupWindow(View contentView, int width, int height) : this(contentView, width, height, false) { }

		public PopupWindow(View contentView, int width, int height, bool focusable)
		{
			ContentView = contentView;
			Width = width;
			Height = height;
			Focusable = focusable;
		}

		public View ContentView { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public bool Touchable { get; set; } = true;
		public bool Focusable { get; set; }
		public bool OutsideTouchable { get; set; }
		public bool IsShowing { get; private set; }
		public WindowManagerTypes WindowLayoutType { get; set; } = WindowManagerTypes.ApplicationPanel;
		public int AnimationStyle { get; set; }
		public float Elevation { get; set; }
		public Drawable Background { get; private set; }
		public int X { get; private set; }
		public int Y { get; private set; }

		public event EventHandler DismissEvent;

		public void SetBackgroundDrawable(Drawable background) { Background = background; }
		public void SetOnDismissListener(IOnDismissListener listener) { FListener = listener; }

		public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y)
		{
			X = x;
			Y = y;
			Show();
		}

		public void ShowAsDropDown(View anchor) { ShowAsDropDown(anchor, 0, 0); }

		public void ShowAsDropDown(View anchor, int xoff, int yoff)
		{
			var at = new int[2];
			anchor?.GetLocationOnScreen(at);
			X = at[0] + xoff;
			Y = at[1] + (anchor?.Height ?? 0) + yoff;
			Show();
		}

		void Show()
		{
			if (IsShowing || ContentView == null) return;
			IsShowing = true;
			Shown.Add(this);
			Place();
			Screen.Write("PopupWindow", Screen.Texts(ContentView));
		}

		// The content at the popup's place on the screen (its size kept).
		void Place()
		{
			ContentView?.Layout(X, Y, X + ContentView.Width, Y + ContentView.Height);
		}

		public void Update() { }
		public void Update(int x, int y, int width, int height) { X = x; Y = y; if (width >= 0) Width = width; if (height >= 0) Height = height; Place(); }
		public void Update(int width, int height) { Width = width; Height = height; }

		public void Dismiss()
		{
			if (!IsShowing) return;
			IsShowing = false;
			Shown.Remove(this);
			FListener?.OnDismiss();
			DismissEvent?.Invoke(this, EventArgs.Empty);
		}

		public partial interface IOnDismissListener : Android.Runtime.IJavaObject
		{
			void OnDismiss();
		}
	}

	public partial class PopupMenu : Java.Lang.Object
	{
		public PopupMenu(Context context, View anchor) { }
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}

	public partial class Toast : Java.Lang.Object
	{
		public Toast(Context context) { }

		public string Text { get; private set; }
		public ToastLength Duration { get; set; }
		public View View { get; set; }
		public GravityFlags Gravity { get; private set; }

		public static Toast MakeText(Context context, string text, ToastLength duration)
			=> new Toast(context) { Text = text, Duration = duration };

		public static Toast MakeText(Context context, int resId, ToastLength duration)
			=> MakeText(context, context.GetString(resId), duration);

		public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration)
			=> MakeText(context, text?.ToString(), duration);

		public void SetText(string s) { Text = s; }
		public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { Gravity = gravity; }
		public void Show() { Screen.Write("Toast", Text ?? Screen.Texts(View)); }
		public void Cancel() { }
	}

	// Stand-in only: the stand-in device's screen is standard output.
	public static partial class Screen
	{
		// Writes "[what] text" to standard output.
		public static void Write(string what, string text)
		{
			Console.WriteLine($"[{what}] {text}");
		}

		// The texts of the visible text views under `view`, in order, joined by " | ".
		public static string Texts(View view)
		{
			var texts = new List<string>();
			Collect(view, texts);
			return string.Join(" | ", texts);
		}

		static void Collect(View view, List<string> texts)
		{
			if (view == null || view.Visibility != ViewStates.Visible) return;
			if (view is TextView t && !string.IsNullOrEmpty(t.Text)) texts.Add(t.Text);
			if (view is ViewGroup g)
				for (int i = 0; i < g.ChildCount; i++) Collect(g.GetChildAt(i), texts);
		}
	}
}
