// Stand-in for Google Play's licence verification library (Google.Android.Vending.Licensing) as the app uses it:
// the checker, the callback it answers, and what constructing it takes (a policy, an obfuscator, a device id).
// There is no licence server here: CheckAccess always answers DontAllow (NotLicensed), posted to the main loop
// as the real library answers on its own thread. Nothing here can answer Allow, and no policy or cached answer
// is consulted.
namespace Google.Android.Vending.Licensing
{
	public enum PolicyResponse
	{
		Licensed = 0x100,
		NotLicensed = 0x231,
		Retry = 0x123,
	}

	public enum CallbackErrorCode
	{
		InvalidPackageName = 1,
		NonMatchingUid = 2,
		NotMarketManaged = 3,
		CheckInProgress = 4,
		InvalidPublicKey = 5,
		MissingPermission = 6,
	}

	public partial interface ILicenseCheckerCallback
	{
		void Allow(PolicyResponse response);

		void DontAllow(PolicyResponse response);

		void ApplicationError(CallbackErrorCode errorCode);
	}

	public partial interface IPolicy
	{
		bool AllowAccess();

		void ProcessServerResponse(PolicyResponse response, ResponseData rawData);
	}

	public partial interface IObfuscator
	{
		string Obfuscate(string original, string key);

		string Unobfuscate(string obfuscated, string key);
	}

	public partial class ResponseData
	{
	}

	public partial class LicenseChecker
	{
		readonly IPolicy policy;

		public LicenseChecker(global::Android.Content.Context context, IPolicy policy, string encodedPublicKey)
		{
			this.policy = policy;
		}

		public void CheckAccess(ILicenseCheckerCallback callback)
		{
			global::Android.Media.MainThread.Post(() =>
			{
				policy?.ProcessServerResponse(PolicyResponse.NotLicensed, null);
				callback.DontAllow(PolicyResponse.NotLicensed);
			});
		}

		public void OnDestroy()
		{
		}
	}
}
