// Stand-in for Mono.Android's Android.Text: Html.FromHtml (the text of HTML: tags dropped, line breaks kept,
// entities decoded), ISpanned/SpannedString, TextUtils, TextPaint, input filters and types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
	public partial interface ISpanned : Java.Lang.ICharSequence
	{
	}

	// Text without styles (the stand-in draws none).
	public partial class SpannedString : Java.Lang.Object, ISpanned, IEnumerable<char>
	{
		readonly string FText;

		public SpannedString(string text) { FText = text ?? ""; }

		public char CharAt(int index) => FText[index];
		public int Length() => FText.Length;
		public Java.Lang.ICharSequence SubSequenceFormatted(int start, int end) => new SpannedString(FText.Substring(start, end - start));
		public override string ToString() => FText;
		public IEnumerator<char> GetEnumerator() => FText.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	[Flags]
	public enum FromHtmlOptions
	{
		ModeLegacy = 0,
		ModeCompact = 63,
	}

	public partial class Html : Java.Lang.Object
	{
		static readonly Regex Breaks = new Regex(@"<\s*br\s*/?\s*>", RegexOptions.IgnoreCase);
		static readonly Regex Blocks = new Regex(@"</?\s*(p|div|h[1-6]|li|ul|ol)\b[^>]*>", RegexOptions.IgnoreCase);
		static readonly Regex Tags = new Regex(@"<[^>]*>");
		static readonly Regex Spaces = new Regex(@"[ \t\r\n]+");

		public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

		/// <summary>
		/// Android keeps styles as spans, but this yields plain text. Whitespace folds to one space
		/// and &lt;br&gt; breaks a line. Block tags give a blank line in legacy mode and one break
		/// with any other flags. Blank lines never run past one.
		/// </summary>
		public static ISpanned FromHtml(string source, FromHtmlOptions flags)
		{
			string s = Spaces.Replace(source ?? "", " ");
			s = Breaks.Replace(s, "\n");
			s = Blocks.Replace(s, flags == FromHtmlOptions.ModeLegacy ? "\n\n" : "\n");
			s = WebUtility.HtmlDecode(Tags.Replace(s, ""));
			s = Regex.Replace(s, " *\n *", "\n");
			s = Regex.Replace(s, "\n{3,}", "\n\n").Trim(' ', '\n');
			return new SpannedString(s);
		}
	}

	public partial class TextUtils : Java.Lang.Object
	{
		public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);

		public sealed partial class TruncateAt : Java.Lang.Object
		{
			TruncateAt() { }
			public static TruncateAt Start { get; } = new TruncateAt();
			public static TruncateAt Middle { get; } = new TruncateAt();
			public static TruncateAt End { get; } = new TruncateAt();
			public static TruncateAt Marquee { get; } = new TruncateAt();
		}
	}

	public partial class TextPaint : Android.Graphics.Paint
	{
		public TextPaint() { }
	}

	public partial interface IInputFilter : Android.Runtime.IJavaObject
	{
	}

	// Keeps text to at most Max characters (TextView applies it to the text set).
	public partial class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
	{
		public InputFilterLengthFilter(int max) { Max = max; }
		public int Max { get; }
	}

	[Flags]
	public enum InputTypes
	{
		Null = 0,
		ClassText = 1,
		ClassNumber = 2,
		ClassPhone = 3,
		NumberFlagSigned = 4096,
		NumberFlagDecimal = 8192,
		TextFlagMultiLine = 131072,
		TextFlagNoSuggestions = 524288,
		TextVariationPassword = 128,
	}
}
