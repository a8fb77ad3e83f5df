// Stand-in for Mono.Android's Android.Widget TextView, EditText, Button, CompoundButton, CheckBox,
// RadioButton, Switch. Text (with input filters applied), colours, size and flags are kept; Checked raises
// CheckedChange; PerformClick on a compound button toggles it first; OnEditorAction raises EditorAction.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	public partial class TextView : View
	{
		string FText = "";
		Java.Lang.ICharSequence FFormatted;
		IInputFilter[] FFilters = new IInputFilter[0];

		public TextView(Context context) : base(context) { }
		public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		public event EventHandler<EditorActionEventArgs> EditorAction;

		public virtual string Text
		{
			get => FText;
			set
			{
				string text = Filter(value ?? "");
				FFormatted = null;
				FText = text;
			}
		}

		public virtual Java.Lang.ICharSequence TextFormatted
		{
			get => FFormatted ?? new SpannedString(FText);
			set
			{
				Text = value?.ToString();
				FFormatted = value;
			}
		}

		public void SetText(string text, BufferType type) { Text = text; }

		public virtual string Hint { get; set; }
		public virtual Color CurrentTextColor { get; private set; } = Color.Black;
		public ColorStateList TextColors { get; private set; }
		public virtual Color CurrentHintTextColor { get; private set; } = Color.Gray;
		public virtual float TextSize { get; set; } = 14f * Display.DefaultDensity;
		public virtual TextUtils.TruncateAt Ellipsize { get; set; }
		public virtual InputTypes InputType { get; set; } = InputTypes.ClassText;
		public virtual ImeAction ImeOptions { get; set; }
		public virtual IMovementMethod MovementMethod { get; set; }
		public virtual GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
		public virtual Typeface Typeface { get; set; }
		public TextPaint Paint { get; } = new TextPaint();
		public int MaxLines { get; private set; } = int.MaxValue;
		public int MarqueeRepeatLimit { get; private set; } = 3;
		public bool IsSingleLine { get; private set; }
		public float ShadowRadius { get; private set; }
		public Color ShadowColor { get; private set; }

		// Lines of the text as written (no wrapping: nothing is measured).
		public virtual int LineCount => FText.Length == 0 ? 0 : FText.Split('\n').Length;

		/// <summary>
		/// Here the colour and the list do not follow each other: a single colour clears
		/// TextColors, and a list leaves CurrentTextColor as it was; Android keeps both in step.
		/// </summary>
		public void SetTextColor(Color color) { CurrentTextColor = color; TextColors = null; }
		public void SetTextColor(ColorStateList colors) { TextColors = colors; }
		public void SetHintTextColor(Color color) { CurrentHintTextColor = color; }
		/// <summary>
		/// The list is dropped here and CurrentHintTextColor keeps its value; Android uses the list
		/// for the hint's colours.
		/// </summary>
		public void SetHintTextColor(ColorStateList colors) { }
		public void SetTypeface(Typeface tf) { Typeface = tf; }
		/// <summary>
		/// The style is ignored here; Android applies bold or italic to the typeface.
		/// </summary>
		public void SetTypeface(Typeface tf, TypefaceStyle style) { Typeface = tf; }

		public void SetTextSize(ComplexUnitType unit, float size)
		{
			TextSize = unit == ComplexUnitType.Px ? size : size * Display.DefaultDensity;
			Paint.TextSize = TextSize;
		}

		public void SetMarqueeRepeatLimit(int marqueeLimit) { MarqueeRepeatLimit = marqueeLimit; }
		public void SetMaxLines(int maxLines) { MaxLines = maxLines; }
		/// <summary>
		/// Only the maximum is set here; Android fixes both the minimum and the maximum lines, so
		/// the view is always that tall.
		/// </summary>
		public void SetLines(int lines) { MaxLines = lines; }
		public void SetSingleLine() { SetSingleLine(true); }
		/// <summary>
		/// Passing false leaves MaxLines as it was here; Android resets it to unlimited.
		/// </summary>
		public void SetSingleLine(bool singleLine) { IsSingleLine = singleLine; if (singleLine) MaxLines = 1; }

		public void SetShadowLayer(float radius, float dx, float dy, Color color)
		{
			ShadowRadius = radius;
			ShadowColor = color;
		}

		public IInputFilter[] GetFilters() => FFilters;

		public void SetFilters(IInputFilter[] filters)
		{
			FFilters = filters ?? new IInputFilter[0];
			// The current text is filtered again here; Android applies new filters only to text
			// set or typed afterwards.
			Text = FText;
		}

		string Filter(string text)
		{
			foreach (var f in FFilters)
				if (f is InputFilterLengthFilter length && text.Length > length.Max) text = text.Substring(0, length.Max);
			return text;
		}

		// The input method's action key (Search, Done ...) on this text: EditorAction.
		public virtual void OnEditorAction(ImeAction actionCode)
		{
			// Only the event is raised; Android, when no listener handles Next or Done, also moves
			// focus or hides the keyboard.
			EditorAction?.Invoke(this, new EditorActionEventArgs(true, actionCode, null));
		}

		public enum BufferType
		{
			Normal = 0,
			Spannable = 1,
			Editable = 2,
		}

		public partial class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
			public bool Handled { get; set; }
			public ImeAction ActionId { get; }
			public KeyEvent Event { get; }
		}
	}

	public partial class EditText : TextView
	{
		public EditText(Context context) : base(context) { Focusable = true; }
		public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; }
		public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Focusable = true; }

		public int SelectionStart { get; private set; }
		public int SelectionEnd { get; private set; }

		public void SelectAll() { SelectionStart = 0; SelectionEnd = Text.Length; }
		/// <summary>
		/// No range check here; Android throws when an index is beyond the text.
		/// </summary>
		public void SetSelection(int index) { SelectionStart = SelectionEnd = index; }
		public void SetSelection(int start, int stop) { SelectionStart = start; SelectionEnd = stop; }
	}

	public partial class Button : TextView
	{
		public Button(Context context) : base(context) { Clickable = true; }
		public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
		public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; }
	}

	public partial interface ICheckable : Android.Runtime.IJavaObject
	{
		bool Checked { get; set; }
		void Toggle();
	}

	public abstract partial class CompoundButton : Button, ICheckable
	{
		bool FChecked;

		protected CompoundButton(Context context) : base(context) { }
		protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public virtual Drawable ButtonDrawable { get; private set; } = new ColorDrawable();
		public virtual ColorStateList ButtonTintList { get; set; }

		public void SetButtonDrawable(Drawable drawable) { ButtonDrawable = drawable; }

		public virtual bool Checked
		{
			get => FChecked;
			set
			{
				if (FChecked == value) return;
				FChecked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
				if (value && this is RadioButton radio && radio.Group != null) radio.Group.OnButtonChecked(radio);
			}
		}

		public virtual void Toggle() { Checked = !Checked; }

		public override bool PerformClick()
		{
			Toggle();
			base.PerformClick();
			return true;
		}

		public partial class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; }
		}
	}

	public partial class CheckBox : CompoundButton
	{
		public CheckBox(Context context) : base(context) { }
		public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
	}

	public partial class RadioButton : CompoundButton
	{
		public RadioButton(Context context) : base(context) { }
		public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		internal RadioGroup Group
		{
			get
			{
				// Any ancestor group counts here; Android's RadioGroup manages only its direct
				// child buttons.
				for (var p = Parent; p != null; p = p.Parent)
					if (p is RadioGroup g) return g;
				return null;
			}
		}

		// A radio button is only checked by a click, never unchecked.
		public override void Toggle()
		{
			if (!Checked) base.Toggle();
		}
	}

	public partial class Switch : CompoundButton
	{
		public Switch(Context context) : base(context) { }
		public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public Switch(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		public Drawable ThumbDrawable { get; set; } = new ColorDrawable();
		public Drawable TrackDrawable { get; set; } = new ColorDrawable();
	}
}

namespace Android.Widget
{
	// Radio buttons under it check one at a time: checking one unchecks the others.
	public partial class RadioGroup : LinearLayout
	{
		bool FChanging;

		public RadioGroup(Context context) : base(context) { Orientation = Orientation.Vertical; }
		public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Orientation.Vertical; }

		internal void OnButtonChecked(RadioButton button)
		{
			if (FChanging) return;
			FChanging = true;
			foreach (var v in Descendants())
				if (v is RadioButton b && b != button) b.Checked = false;
			FChanging = false;
		}
	}
}
