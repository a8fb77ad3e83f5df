// Stand-in for Mono.Android's Android.Views.InputMethods: the soft keyboard manager (there is no soft keyboard:
// it keeps whether one would show), its flags, ImeAction. Plain.
using System;

namespace Android.Views.InputMethods
{
	[Flags]
	public enum ShowFlags
	{
		Implicit = 1,
		Forced = 2,
	}

	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0,
		ImplicitOnly = 1,
		NotAlways = 2,
	}

	public enum ImeAction
	{
		Unspecified = 0,
		None = 1,
		Go = 2,
		Search = 3,
		Send = 4,
		Next = 5,
		Done = 6,
	}

	public partial class InputMethodManager : Java.Lang.Object
	{
		internal static readonly InputMethodManager Instance = new InputMethodManager();

		InputMethodManager() { }

		public bool IsAcceptingText { get; private set; }

		public bool ShowSoftInput(View view, ShowFlags flags) { IsAcceptingText = true; return true; }

		/// <summary>
		/// Any token hides; Android requires the focused window's token.
		/// </summary>
		public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) { IsAcceptingText = false; return true; }

		public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { IsAcceptingText = !IsAcceptingText; }
	}
}
