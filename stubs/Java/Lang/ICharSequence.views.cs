// Stand-in for Mono.Android's Java.Lang.ICharSequence (declared here by the views part for TextView and Html;
// its members are the core part's).
namespace Java.Lang
{
	public partial interface ICharSequence
	{
	}
}
