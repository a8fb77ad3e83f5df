// Stand-in for Mono.Android's Android.Content.ContentUris: builds content URIs ending in an id.
namespace Android.Content
{
	public partial class ContentUris : Java.Lang.Object
	{
		public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id)
		{
			// Appends after any query as well; Android adds the id to the path.
			return Android.Net.Uri.Parse(contentUri.ToString().TrimEnd('/') + "/" + id);
		}
	}
}
