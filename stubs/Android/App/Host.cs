// Not part of Mono.Android: the host's side of the stand-in, what Android does when the user taps the app's icon.
//   Host.Start(appAssembly)   prepares the device's storage, makes the calling thread the main thread, registers
//                             the code-page encodings, creates the app's Application and calls its OnCreate;
//   Host.Launch()             starts the activity marked [Activity(MainLauncher = true)] (OnCreate/OnStart/
//                             OnResume run on the main loop) and returns it;
//   Looper.MainLooper.RunFor(time) / RunUntilIdle()   runs the main loop;
//   Host.Home()               the user goes to the home screen: the app's screen pauses and stops (Host.Launch()
//                             brings it up again);
//   Host.Stop()               finishes the activities, stops the services, terminates the Application.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Content;
using Android.OS;

namespace Android.App
{
	public static partial class Host
	{
		// The stand-in device's storage: ANDROID_DEVICE_ROOT, by default a folder under the system temp folder.
		public static string DeviceRoot
		{
			get
			{
				string root = System.Environment.GetEnvironmentVariable("ANDROID_DEVICE_ROOT");
				if (string.IsNullOrEmpty(root))
					root = Path.Combine(Path.GetTempPath(), "lmza-android-device");
				return Path.GetFullPath(root);
			}
		}

		// The app's package name: the manifest's, when the build copies it beside the resources; else the name of
		// the app's assembly in lower case.
		public static string PackageName { get; private set; } = "app";

		internal static string VersionName { get; private set; } = "1.0";

		// External storage (music and MDX files): <root>/storage/emulated/0.
		public static string ExternalStorage
		{
			get { return Path.Combine(DeviceRoot, "storage", "emulated", "0"); }
		}

		// The app's private folder: <root>/data/data/<package> (files, cache, shared_prefs).
		public static string DataDir
		{
			get { return Path.Combine(DeviceRoot, "data", "data", PackageName); }
		}

		public static Application Application
		{
			get { return ActivityThread.Application; }
		}

		// The activities alive, oldest first; the last one not finishing is on top.
		public static Activity[] Activities
		{
			get { return ActivityThread.Activities.ToArray(); }
		}

		public static Service[] Services
		{
			get { return ActivityThread.Services.ToArray(); }
		}

		public static Application Start(Assembly app)
		{
			ActivityThread.Reset();
			ActivityThread.App = app;
			ReadManifest(app);
			Directory.CreateDirectory(ExternalStorage);
			string files = Path.Combine(DataDir, "files");
			Directory.CreateDirectory(files);
			Directory.CreateDirectory(Path.Combine(DataDir, "cache"));
			// As Xamarin.Android does: SpecialFolder.Personal and MyDocuments are the app's files folder,
			// ApplicationData is files/.config (.NET on Linux reads them from these variables).
			Directory.CreateDirectory(Path.Combine(files, ".config"));
			System.Environment.SetEnvironmentVariable("HOME", files);
			System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", files);
			System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(files, ".config"));
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			Looper.PrepareMainLooper();

			Type type = app?.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && !t.IsAbstract
				&& t.GetCustomAttribute<ApplicationAttribute>() != null) ?? typeof(Application);
			Application application = (Application)ActivityThread.Create(type);
			ActivityThread.Application = application;
			application.OnCreate();
			return application;
		}

		public static Activity Launch()
		{
			Type main = ActivityThread.App?.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
				&& t.GetCustomAttributes<ActivityAttribute>().Any(a => a.MainLauncher));
			if (main == null)
				throw new ActivityNotFoundException("No activity with MainLauncher = true");
			Intent intent = new Intent(Intent.ActionMain);
			intent.AddCategory(Intent.CategoryLauncher);
			intent.SetClass(ActivityThread.Application, main);
			intent.AddFlags(ActivityFlags.NewTask);
			ActivityThread.Application.StartActivity(intent);
			Looper.MainLooper.RunUntilIdle();
			return ActivityThread.Top;
		}

		public static void Home()
		{
			ActivityThread.Home();
			Looper.MainLooper.RunUntilIdle();
		}

		public static void Stop()
		{
			ActivityThread.Stop();
		}

		static void ReadManifest(Assembly app)
		{
			PackageName = app?.GetName().Name.ToLowerInvariant() ?? "app";
			foreach (string path in new[] { "AndroidManifest.xml", Path.Combine("Properties", "AndroidManifest.xml") })
			{
				string file = Path.Combine(AppContext.BaseDirectory, path);
				if (!File.Exists(file))
					continue;
				XElement manifest = XDocument.Load(file).Root;
				XNamespace android = "http://schemas.android.com/apk/res/android";
				PackageName = (string)manifest.Attribute("package") ?? PackageName;
				VersionName = (string)manifest.Attribute(android + "versionName") ?? VersionName;
				break;
			}
		}
	}
}
