using Android.App;
using Xunit;

namespace LMZa.Tests
{
	// Resources: ids map to names through LMZa.Resource, values come from the values files; the package from
	// the manifest.
	[Collection("Device")]
	public class ResourcesTests
	{
		[Fact]
		public void StringsAndArraysComeFromTheValuesFiles()
		{
			Assert.Equal("アーティスト", Application.Context.GetString(Resource.String.tab_storage));
			Assert.Equal("1:パネルタイトル", Application.Context.Resources.GetStringArray(Resource.Array.CollerSetting)[1]);
			Assert.Throws<Android.Content.Res.Resources.NotFoundException>(() => Application.Context.GetString(-5));
		}

		[Fact]
		public void ThePackageIsTheManifests()
		{
			Assert.Equal("LMZa.app", Application.Context.PackageName);
		}
	}
}
