// Stand-in for Android.Support.V7.App.AlertDialog and its Builder: the compat alert dialog, printed when shown
// as Android.App.AlertDialog is.
using System;
using Android.Content;

namespace Android.Support.V7.App
{
	public partial class AlertDialog : AppCompatDialog
	{
		protected AlertDialog(Context context) : this(context, 0)
		{
		}

		protected AlertDialog(Context context, int themeResId) : base(context, themeResId)
		{
			Alert = new Android.App.AlertParams();
		}

		sealed class Built : AlertDialog
		{
			public Built(Context context, int theme) : base(context, theme)
			{
			}
		}

		public partial class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog;

			public Builder(Context context) : this(context, 0)
			{
			}

			public Builder(Context context, int themeResId)
			{
				dialog = new Built(context, themeResId);
			}

			public Context Context
			{
				get { return dialog.Context; }
			}

			Android.App.AlertParams P
			{
				get { return dialog.Alert; }
			}

			public virtual Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
			public virtual Builder SetTitle(int titleId) { dialog.SetTitle(titleId); return this; }
			public virtual Builder SetMessage(string message) { P.Message = message; return this; }
			public virtual Builder SetMessage(int messageId) { P.Message = Context.GetString(messageId); return this; }
			public virtual Builder SetView(Android.Views.View view) { P.View = view; return this; }
			public virtual Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
			public virtual Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { P.SetItems(items, handler); return this; }
			public virtual Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { P.SetButton(-1, text, handler); return this; }
			public virtual Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) { P.SetButton(-1, Context.GetString(textId), handler); return this; }
			public virtual Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { P.SetButton(-2, text, handler); return this; }
			public virtual Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) { P.SetButton(-2, Context.GetString(textId), handler); return this; }

			public virtual AlertDialog Create()
			{
				// In this stub each call gives back the one dialog made with the Builder, unlike
				// the support library, which builds a new dialog on every Create.
				return dialog;
			}

			public virtual AlertDialog Show()
			{
				dialog.Show();
				return dialog;
			}
		}
	}
}
