// Stand-in for Mono.Android's Android.Content.Res.ColorStateList: colours by view state (e.g. pressed), kept.
// Plain: nothing is drawn.
namespace Android.Content.Res
{
	public partial class ColorStateList : Java.Lang.Object
	{
		public ColorStateList(int[][] states, int[] colors)
		{
			States = states;
			Colors = colors;
		}

		internal int[][] States { get; }

		internal int[] Colors { get; }
	}
}
