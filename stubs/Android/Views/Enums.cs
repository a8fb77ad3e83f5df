// Stand-in for Mono.Android's Android.Views enumerations the app uses (Android's values). Plain.
using System;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0,
		CenterHorizontal = 1,
		Left = 3,
		Right = 5,
		CenterVertical = 16,
		Center = 17,
		Top = 48,
		Bottom = 80,
		Start = 8388611,
		End = 8388613,
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
		Outside = 4,
		Mask = 255,
	}

	/// <summary>
	/// Only None is declared here, while Android's MetaKeyStates also carries the modifier bits
	/// (shift, alt, ctrl, meta and the lock keys), so this stub cannot express a key state other
	/// than none.
	/// </summary>
	public enum MetaKeyStates
	{
		None = 0,
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1,
		Multiple = 2,
	}

	public enum Keycode
	{
		Unknown = 0,
		Back = 4,
		VolumeUp = 24,
		VolumeDown = 25,
		Enter = 66,
		Menu = 82,
		Search = 84,
		MediaPlayPause = 85,
		MediaStop = 86,
		MediaNext = 87,
		MediaPrevious = 88,
		MediaRewind = 89,
		MediaFastForward = 90,
		MediaPlay = 126,
		MediaPause = 127,
	}

	public enum DragAction
	{
		Started = 1,
		Location = 2,
		Drop = 3,
		Ended = 4,
		Entered = 5,
		Exited = 6,
	}

	[Flags]
	public enum WindowManagerFlags
	{
		DimBehind = 2,
		NotFocusable = 8,
		NotTouchModal = 32,
		KeepScreenOn = 128,
		LayoutInScreen = 256,
		Fullscreen = 1024,
		ForceNotFullscreen = 2048,
		DrawsSystemBarBackgrounds = int.MinValue,
	}

	public enum WindowManagerTypes
	{
		ApplicationPanel = 1000,
		ApplicationSubPanel = 1002,
		Phone = 2002,
		SystemAlert = 2003,
		ApplicationOverlay = 2038,
	}

	public enum LayerType
	{
		None = 0,
		Software = 1,
		Hardware = 2,
	}

	public enum WindowFeatures
	{
		NoTitle = 1,
	}

	[Flags]
	public enum StatusBarVisibility
	{
		Visible = 0,
		Hidden = 1,
	}

	[Flags]
	public enum SystemUiFlags
	{
		Visible = 0,
		LowProfile = 1,
		HideNavigation = 2,
		Fullscreen = 4,
		LightNavigationBar = 16,
		LayoutStable = 256,
		LayoutHideNavigation = 512,
		LayoutFullscreen = 1024,
		Immersive = 2048,
		ImmersiveSticky = 4096,
		LightStatusBar = 8192,
	}

	public enum SurfaceOrientation
	{
		Rotation0 = 0,
		Rotation90 = 1,
		Rotation180 = 2,
		Rotation270 = 3,
	}
}

namespace Android.Views
{
	public enum FocusSearchDirection
	{
		Backward = 1,
		Forward = 2,
		Left = 17,
		Up = 33,
		Right = 66,
		Down = 130,
	}
}
