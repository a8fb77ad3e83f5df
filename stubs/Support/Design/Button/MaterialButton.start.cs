// Stand-in for the design support library's Android.Support.Design.Button: a file of the app imports the
// namespace and uses nothing of it; this plain type makes it exist.
namespace Android.Support.Design.Button
{
	public partial class MaterialButton
	{
	}
}
