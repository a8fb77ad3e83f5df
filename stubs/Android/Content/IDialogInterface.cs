// Stand-in for Mono.Android's Android.Content.IDialogInterface, its listeners and DialogClickEventArgs: what a
// dialog's buttons and dismissal report.
using System;

namespace Android.Content
{
	public partial interface IDialogInterface : Android.Runtime.IJavaObject
	{
		void Cancel();

		void Dismiss();
	}

	public partial interface IDialogInterfaceOnClickListener : Android.Runtime.IJavaObject
	{
		void OnClick(IDialogInterface dialog, int which);
	}

	public partial interface IDialogInterfaceOnDismissListener : Android.Runtime.IJavaObject
	{
		void OnDismiss(IDialogInterface dialog);
	}

	public partial class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; }
	}
}

namespace Android.Content
{
	public partial interface IDialogInterfaceOnCancelListener : Android.Runtime.IJavaObject
	{
		void OnCancel(IDialogInterface dialog);
	}
}
