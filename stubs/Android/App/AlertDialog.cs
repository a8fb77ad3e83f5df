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
		protected AlertDialog(Context context) : this(context, 0)
		{
		}

		protected AlertDialog(Context context, int themeResId) : base(context, themeResId)
		{
			Alert = new AlertParams();
		}

		/// <summary>
		/// Only the stored message changes: in this stub a dialog already shown is not printed
		/// again, while Android updates the text on screen.
		/// </summary>
		public void SetMessage(string message)
		{
			Alert.Message = message;
		}

		public void SetView(Android.Views.View view)
		{
			Alert.View = view;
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

			AlertParams P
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
			public virtual Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { P.SetButton(-3, text, handler); return this; }
			public virtual Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) { P.SetButton(-3, Context.GetString(textId), handler); return this; }

			/// <summary>
			/// Every call returns the one dialog made in the Builder's constructor, unlike Android,
			/// which builds a new AlertDialog on each Create.
			/// </summary>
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

	// What an alert dialog shows: message or items (one of them checked in a single-choice list), an optional view,
	// buttons with their handlers.
	internal sealed class AlertParams
	{
		public string Message;
		public string[] Items;
		public int CheckedItem = -1;
		public EventHandler<DialogClickEventArgs> ItemsHandler;
		public Android.Views.View View;
		public readonly string[] ButtonText = new string[3];
		public readonly EventHandler<DialogClickEventArgs>[] ButtonHandler = new EventHandler<DialogClickEventArgs>[3];

		public void SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
		{
			Items = items;
			ItemsHandler = handler;
		}

		public void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
		{
			ButtonText[-which - 1] = text;
			ButtonHandler[-which - 1] = handler;
		}

		public string Describe(string title)
		{
			StringBuilder b = new StringBuilder("[dialog] ").Append(title);
			if (Message != null)
				b.AppendLine().Append("  ").Append(Message);
			string texts = View == null ? "" : Android.Widget.Screen.Texts(View);
			if (texts.Length > 0)
				b.AppendLine().Append("  ").Append(texts);
			if (Items != null)
				for (int i = 0; i < Items.Length; i++)
					b.AppendLine().Append("  ").Append(i).Append(i == CheckedItem ? ": (*) " : ": ").Append(Items[i]);
			foreach (string t in ButtonText)
				if (t != null)
					b.AppendLine().Append("  [").Append(t).Append(']');
			return b.ToString();
		}
	}
}
