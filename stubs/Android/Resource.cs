// Stand-in for Mono.Android's Android.Resource and Android.Manifest: the ids of Android's own resources and the
// permission names the app uses. The numbers are Android's.
namespace Android
{
	public sealed partial class Resource
	{
		public sealed partial class Attribute
		{
			public const int StatePressed = 16842919;
		}

		public sealed partial class Dimension
		{
			public const int NotificationLargeIconHeight = 17104902;
			public const int NotificationLargeIconWidth = 17104901;
		}

		public sealed partial class Id
		{
			public const int Content = 16908290;
			public const int Summary = 16908304;
		}

		public sealed partial class Layout
		{
			public const int SimpleDropDownItem1Line = 17367050;
		}
	}

	public sealed partial class Manifest
	{
		public sealed partial class Permission
		{
			public const string RecordAudio = "android.permission.RECORD_AUDIO";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}
