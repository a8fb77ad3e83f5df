// Stand-in only: the popup windows showing, for the host (Host.Popups), as the screen shows them.
using System.Collections.Generic;

namespace Android.Widget
{
	public partial class PopupWindow
	{
		internal static readonly List<PopupWindow> Shown = new List<PopupWindow>();
	}
}

namespace Android.App
{
	public static partial class Host
	{
		// The popup windows showing, oldest first.
		public static Android.Widget.PopupWindow[] Popups
		{
			get { return Android.Widget.PopupWindow.Shown.ToArray(); }
		}
	}
}
