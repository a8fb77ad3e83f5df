// Stand-in for Android.Support.V4.App.DialogFragment: a fragment shown as a dialog. Show adds it to the
// FragmentManager (OnCreate, OnCreateDialog, OnCreateView, OnStart, then the dialog shows); Dismiss or the
// dialog's closing removes it (OnDismiss, OnDestroyView, OnDestroy, OnDetach).
using System;
using Android.Content;
using Android.OS;

namespace Android.Support.V4.App
{
	public partial class DialogFragment : Fragment, IDialogInterfaceOnDismissListener, IDialogInterfaceOnCancelListener
	{
		public const int StyleNormal = 0;
		public const int StyleNoTitle = 1;

		Android.App.Dialog dialog;
		bool dismissed;

		public DialogFragment()
		{
		}

		protected DialogFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Android.App.Dialog Dialog
		{
			get { return dialog; }
		}

		public bool ShowsDialog { get; set; } = true;

		public bool Cancelable { get; set; } = true;

		public int Theme { get; private set; }

		public void SetStyle(int style, int theme)
		{
			// This stub ignores the style argument; the support library also applies it, so
			// StyleNoTitle drops the dialog's title.
			Theme = theme;
		}

		public virtual void Show(FragmentManager manager, string tag)
		{
			dismissed = false;
			manager.BeginTransaction().Add(this, tag).Commit();
		}

		public virtual int Show(FragmentTransaction transaction, string tag)
		{
			dismissed = false;
			return transaction.Add(this, tag).Commit();
		}

		public virtual void Dismiss()
		{
			Close();
		}

		void Close()
		{
			if (dismissed)
				return;
			dismissed = true;
			dialog?.Dismiss();
			FragmentManager?.BeginTransaction().Remove(this).Commit();
		}

		public virtual Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			return new Android.App.Dialog(Activity, Theme);
		}

		public virtual void OnDismiss(IDialogInterface dialog)
		{
			Close();
		}

		public virtual void OnCancel(IDialogInterface dialog)
		{
		}

		internal override void PerformCreateView()
		{
			if (ShowsDialog)
			{
				// This stub always passes null, so OnCreateDialog never gets a saved Bundle as it
				// can after recreation.
				dialog = OnCreateDialog(null);
				if (dialog != null)
				{
					dialog.SetCancelable(Cancelable);
					dialog.DismissListener = this;
					dialog.CancelListener = this;
				}
			}
			base.PerformCreateView();
			if (dialog != null && View != null)
				dialog.SetContentView(View);
		}

		internal override void PerformStart()
		{
			base.PerformStart();
			dialog?.Show();
		}

		internal override void PerformStop()
		{
			base.PerformStop();
			dialog?.Hide();
		}

		internal override void PerformDestroyView()
		{
			base.PerformDestroyView();
			if (dialog != null)
			{
				dismissed = true;
				dialog.DismissListener = null;
				dialog.Dismiss();
				dialog = null;
			}
		}
	}
}
