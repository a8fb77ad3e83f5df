// Stand-in for Mono.Android's Android.Content.ContentUris: builds and reads the ids at the end of content URIs.
namespace Android.Content
{
	public partial class ContentUris : Java.Lang.Object
	{
		public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id)
		{
			return Android.Net.Uri.Parse(contentUri.ToString().TrimEnd('/') + "/" + id);
		}

		public static long ParseId(Android.Net.Uri contentUri)
		{
			string last = contentUri.LastPathSegment;
			return last != null && long.TryParse(last, out long id) ? id : -1;
		}
	}
}
