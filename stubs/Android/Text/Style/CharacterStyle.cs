// Stand-in for Mono.Android's Android.Text.Style: styles on spans of text. Plain (the stand-in draws no text).
namespace Android.Text.Style
{
	public abstract partial class CharacterStyle : Java.Lang.Object
	{
	}

	public partial class ForegroundColorSpan : CharacterStyle
	{
		public ForegroundColorSpan(Android.Graphics.Color color) { ForegroundColor = color; }
		public Android.Graphics.Color ForegroundColor { get; }
	}
}
