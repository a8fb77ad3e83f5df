// Stand-in for the licence verification library's policies and obfuscator (Google.Android.Vending.Licensing):
// what LicenseChecker is built with. Their answer never allows: the stand-in's server always refuses.
using System;
using System.Text;

namespace Google.Android.Vending.Licensing
{
	public partial class ServerManagedPolicy : IPolicy
	{
		public ServerManagedPolicy(global::Android.Content.Context context, IObfuscator obfuscator)
		{
		}

		public bool AllowAccess()
		{
			return false;
		}

		public void ProcessServerResponse(PolicyResponse response, ResponseData rawData)
		{
		}
	}

	public partial class StrictPolicy : IPolicy
	{
		public StrictPolicy()
		{
		}

		public bool AllowAccess()
		{
			return false;
		}

		public void ProcessServerResponse(PolicyResponse response, ResponseData rawData)
		{
		}
	}

	// Obfuscates the policy's saved values with the salt, package and device id (reversible; not secret).
	public partial class AESObfuscator : IObfuscator
	{
		readonly byte[] key;

		public AESObfuscator(byte[] salt, string applicationId, string deviceId)
		{
			key = Encoding.UTF8.GetBytes(Convert.ToBase64String(salt ?? new byte[0]) + applicationId + deviceId);
		}

		byte[] Mix(byte[] data)
		{
			var result = new byte[data.Length];
			for (int i = 0; i < data.Length; i++)
				result[i] = (byte)(data[i] ^ (key.Length == 0 ? 0 : key[i % key.Length]));
			return result;
		}

		public string Obfuscate(string original, string key)
		{
			return original == null ? null : Convert.ToBase64String(Mix(Encoding.UTF8.GetBytes(key + original)));
		}

		public string Unobfuscate(string obfuscated, string key)
		{
			if (obfuscated == null)
				return null;
			string text = Encoding.UTF8.GetString(Mix(Convert.FromBase64String(obfuscated)));
			if (!text.StartsWith(key ?? ""))
				throw new ArgumentException("the value was not obfuscated with this key");
			return text.Substring((key ?? "").Length);
		}
	}
}
