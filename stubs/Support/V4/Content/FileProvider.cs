// Stand-in for Android.Support.V4.Content.FileProvider: a content URI that hands a private file to another
// app: content://<authority>/root/<the file's absolute path>, as a FileProvider whose paths include the root.
namespace Android.Support.V4.Content
{
	public partial class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile(Android.Content.Context context, string authority, Java.IO.File file)
		{
			return Android.Net.Uri.Parse("content://" + authority + "/root" + file.AbsolutePath);
		}
	}
}
