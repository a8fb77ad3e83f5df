// Stand-in for Mono.Android's Android.Runtime.GeneratedEnumAttribute: marks parameters whose enum type was
// made from Java int constants. Plain.
using System;

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public partial class GeneratedEnumAttribute : Attribute
	{
	}
}
