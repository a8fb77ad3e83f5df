// Stand-in for Mono.Android's Android.App.Dialog: a window over an activity. Showing it prints its title to
// standard output (the screen of the stand-in); dismissing or cancelling it tells its listeners.
using System;
using Android.Content;

namespace Android.App
{
	public partial class Dialog : Java.Lang.Object, IDialogInterface
	{
		bool cancelable = true;
		internal string title;

		// The content of an alert dialog (Android.App's or the support library's); null for other dialogs.
		internal AlertParams Alert;

		public Dialog(Context context)
		{
			Context = context;
		}

		public Dialog(Context context, int themeResId) : this(context)
		{
		}

		public Context Context { get; }

		public bool IsShowing { get; private set; }

		public event EventHandler DismissEvent;

		public event EventHandler CancelEvent;

		public event EventHandler ShowEvent;

		internal IDialogInterfaceOnDismissListener DismissListener { get; set; }

		internal IDialogInterfaceOnCancelListener CancelListener { get; set; }

		public virtual void SetTitle(string title)
		{
			this.title = title;
		}

		public virtual void SetTitle(int titleId)
		{
			title = Context.GetString(titleId);
		}

		public virtual void SetCancelable(bool flag)
		{
			cancelable = flag;
		}

		public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener)
		{
			DismissListener = listener;
		}

		public virtual void Show()
		{
			if (IsShowing)
				return;
			IsShowing = true;
			Showing.Add(this);
			string text = Describe();
			if (text != null)
				Console.WriteLine(text);
			OnStart();
			LayOutAlertView();
			ShowEvent?.Invoke(this, EventArgs.Empty);
		}

		// What the screen shows of the dialog (printed by Show): its title and the texts of its content.
		internal virtual string Describe()
		{
			if (Alert != null)
				return Alert.Describe(title);
			string texts = Android.Widget.Screen.Texts(Window.DecorView);
			return "[dialog] " + title + (texts.Length > 0 ? (title != null ? " | " : "") + texts : "");
		}

		// Presses a button of an alert dialog (DialogButtonType: Positive -1, Negative -2, Neutral -3) or picks
		// an item (its index): its handler runs, then the dialog closes, as on Android.
		internal void Click(int which)
		{
			EventHandler<DialogClickEventArgs> handler = which >= 0 ? Alert?.ItemsHandler : Alert?.ButtonHandler[-which - 1];
			handler?.Invoke(this, new DialogClickEventArgs(which));
			Dismiss();
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnStop()
		{
		}

		public virtual void Dismiss()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			Showing.Remove(this);
			OnStop();
			DismissEvent?.Invoke(this, EventArgs.Empty);
			DismissListener?.OnDismiss(this);
		}

		public virtual void Cancel()
		{
			if (!cancelable && !IsShowing)
				return;
			CancelEvent?.Invoke(this, EventArgs.Empty);
			CancelListener?.OnCancel(this);
			Dismiss();
		}

		public virtual void Hide()
		{
		}
	}
}
