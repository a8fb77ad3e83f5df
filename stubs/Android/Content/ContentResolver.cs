// Stand-in for Mono.Android's Android.Content.ContentResolver: the class; its queries, streams and observers
// are the media part's (ContentResolver.*.cs).
namespace Android.Content
{
	public partial class ContentResolver : Java.Lang.Object
	{
		public ContentResolver(Context context)
		{
			Context = context;
		}

		internal Context Context { get; }
	}
}
