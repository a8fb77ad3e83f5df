// Stand-in for Mono.Android's Android.App.AlertDialog and its Builder: a dialog with a title, a message or
// items, an optional view and up to three buttons. Showing it prints title, message, items and buttons to
// standard output.
using System;
using System.Text;
using Android.Content;

namespace Android.App
{
	public partial class AlertDialog : Dialog
	{
		internal string title;
		internal string message;
		internal string[] items;
		internal EventHandler<DialogClickEventArgs> itemsHandler;
		internal Android.Views.View view;
		internal readonly string[] buttonText = new string[3];
		internal readonly EventHandler<DialogClickEventArgs>[] buttonHandler = new EventHandler<DialogClickEventArgs>[3];

		protected AlertDialog(Context context) : base(context)
		{
		}

		protected AlertDialog(Context context, int themeResId) : base(context, themeResId)
		{
		}

		public override void SetTitle(string title)
		{
			this.title = title;
		}

		public override void SetTitle(int titleId)
		{
			title = Context.GetString(titleId);
		}

		public void SetMessage(string message)
		{
			this.message = message;
		}

		public void SetView(Android.Views.View view)
		{
			this.view = view;
		}

		internal override string Describe()
		{
			StringBuilder b = new StringBuilder("[dialog] ").Append(title);
			if (message != null)
				b.AppendLine().Append("  ").Append(message);
			if (items != null)
				for (int i = 0; i < items.Length; i++)
					b.AppendLine().Append("  ").Append(i).Append(": ").Append(items[i]);
			foreach (string t in buttonText)
				if (t != null)
					b.AppendLine().Append("  [").Append(t).Append(']');
			return b.ToString();
		}

		// Presses a button (DialogButtonType: Positive -1, Negative -2, Neutral -3) or picks an item (its index):
		// its handler runs, then the dialog closes, as on Android.
		internal void Click(int which)
		{
			EventHandler<DialogClickEventArgs> handler = which >= 0 ? itemsHandler : buttonHandler[-which - 1];
			handler?.Invoke(this, new DialogClickEventArgs(which));
			Dismiss();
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
				Context = context;
				dialog = new Built(context, themeResId);
			}

			public Context Context { get; }

			string Text(int id)
			{
				return Context.GetString(id);
			}

			public virtual Builder SetTitle(string title) { dialog.title = title; return this; }
			public virtual Builder SetTitle(int titleId) { dialog.title = Text(titleId); return this; }
			public virtual Builder SetMessage(string message) { dialog.message = message; return this; }
			public virtual Builder SetMessage(int messageId) { dialog.message = Text(messageId); return this; }
			public virtual Builder SetView(Android.Views.View view) { dialog.view = view; return this; }
			public virtual Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }

			public virtual Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.items = items;
				dialog.itemsHandler = handler;
				return this;
			}

			Builder Button(int which, string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.buttonText[-which - 1] = text;
				dialog.buttonHandler[-which - 1] = handler;
				return this;
			}

			public virtual Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { return Button(-1, text, handler); }
			public virtual Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) { return Button(-1, Text(textId), handler); }
			public virtual Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { return Button(-2, text, handler); }
			public virtual Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) { return Button(-2, Text(textId), handler); }
			public virtual Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { return Button(-3, text, handler); }
			public virtual Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) { return Button(-3, Text(textId), handler); }

			public virtual AlertDialog Create()
			{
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
