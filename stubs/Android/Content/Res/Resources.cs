// Stand-in for Mono.Android's Android.Content.Res.Resources and Configuration: the app's resources. Ids map to
// names through the app's generated Resource class (see Android.Views.AppResources); strings, string arrays,
// integers and dimensions are read from the values files the build copies to <output>/Resources/values. The
// screen is the stand-in device's: a portrait phone (see DisplayMetrics).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Util;
using AppResources = Android.Views.AppResources;

namespace Android.Content.Res
{
	public partial class Resources : Java.Lang.Object
	{
		internal static readonly Resources App = new Resources();

		static Dictionary<string, XElement> values;

		readonly Configuration configuration = new Configuration();
		readonly DisplayMetrics metrics = DisplayMetrics.Device();

		public Configuration Configuration
		{
			get { return configuration; }
		}

		public DisplayMetrics DisplayMetrics
		{
			get { return metrics; }
		}

		// The elements of every values/*.xml file, by "<element>/<name>" (e.g. "string/app_name").
		static XElement Value(string element, string name)
		{
			if (values == null)
			{
				Dictionary<string, XElement> all = new Dictionary<string, XElement>();
				string dir = Path.Combine(AppResources.Folder, "values");
				if (Directory.Exists(dir))
					foreach (string file in Directory.GetFiles(dir, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
						foreach (XElement e in XDocument.Load(file).Root.Elements())
							all[e.Name.LocalName + "/" + (string)e.Attribute("name")] = e;
				values = all;
			}
			return name != null && values.TryGetValue(element + "/" + name, out XElement v) ? v : null;
		}

		XElement Find(string kind, string element, int id)
		{
			return Value(element, AppResources.NameOf(kind, id)) ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
		}

		// Android's escapes in string resources: enclosing quotes, \n, \t, \', \", \\, \@, \?.
		static string Text(XElement e)
		{
			string s = e.Value.Trim();
			if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
				s = s.Substring(1, s.Length - 2);
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					b.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
				}
				else
				{
					b.Append(s[i]);
				}
			}
			return b.ToString();
		}

		public string GetString(int id)
		{
			return Text(Find("String", "string", id));
		}

		// Java's format: %s, %d and their positional forms %1$s, %2$d.
		public string GetString(int id, params Java.Lang.Object[] formatArgs)
		{
			string format = GetString(id);
			int next = 0;
			return Regex.Replace(format, @"%(?:(\d+)\$)?([sd%])", m =>
			{
				if (m.Groups[2].Value == "%")
					return "%";
				int i = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
				return i < formatArgs.Length ? formatArgs[i]?.ToString() ?? "null" : m.Value;
			});
		}

		public string[] GetStringArray(int id)
		{
			return Find("Array", "string-array", id).Elements("item").Select(Text).ToArray();
		}

		// A drawable resource: of the kind its XML file says (Resources/drawable/<name>.xml: shape, inset,
		// layer-list, selector, color), else (an image) a placeholder that knows its resource. Nothing is drawn.
		public Android.Graphics.Drawables.Drawable GetDrawable(int id)
		{
			string name = AppResources.NameOf("Drawable", id) ?? AppResources.NameOf("Mipmap", id) ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
			string file = Path.Combine(AppResources.Folder, "drawable", name + ".xml");
			if (File.Exists(file))
				return Drawable(XDocument.Load(file).Root) ?? new ResourceDrawable(id, name);
			return new ResourceDrawable(id, name);
		}

		Android.Graphics.Drawables.Drawable Drawable(XElement e)
		{
			XNamespace android = "http://schemas.android.com/apk/res/android";
			Android.Graphics.Drawables.Drawable Inner(XElement x)
			{
				string reference = (string)x.Attribute(android + "drawable");
				if (reference != null && reference.StartsWith("@drawable/", StringComparison.Ordinal))
					return GetDrawable(GetIdentifier(reference.Substring(10), "drawable", null));
				XElement child = x.Elements().FirstOrDefault();
				return child == null ? null : Drawable(child);
			}
			switch (e.Name.LocalName)
			{
				case "shape":
					return new Android.Graphics.Drawables.GradientDrawable();
				case "inset":
					return new Android.Graphics.Drawables.InsetDrawable(Inner(e), 0);
				case "layer-list":
					return new Android.Graphics.Drawables.LayerDrawable(e.Elements("item").Select(Inner).ToArray());
				case "selector":
					Android.Graphics.Drawables.StateListDrawable states = new Android.Graphics.Drawables.StateListDrawable();
					foreach (XElement item in e.Elements("item"))
						states.AddState(new int[0], Inner(item));
					return states;
				case "color":
					return new Android.Graphics.Drawables.ColorDrawable();
				default:
					return null;
			}
		}

		internal sealed class ResourceDrawable : Android.Graphics.Drawables.Drawable
		{
			public ResourceDrawable(int id, string name)
			{
				Id = id;
				Name = name;
			}

			public int Id { get; }

			public string Name { get; }

			public override void Draw(Android.Graphics.Canvas canvas)
			{
			}
		}

		public int GetInteger(int id)
		{
			return int.Parse(Find("Integer", "integer", id).Value.Trim(), CultureInfo.InvariantCulture);
		}

		// Android's own dimensions (Android.Resource.Dimension) are the device's; the app's are read from values.
		public int GetDimensionPixelSize(int id)
		{
			if (id == Android.Resource.Dimension.NotificationLargeIconWidth || id == Android.Resource.Dimension.NotificationLargeIconHeight)
				return (int)(64 * metrics.Density);
			Match m = Regex.Match(Find("Dimension", "dimen", id).Value.Trim(), @"^([\d.]+)\s*(dp|dip|sp|px)?$");
			float v = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
			return (int)(m.Groups[2].Value == "px" || m.Groups[2].Value == "" ? v : m.Groups[2].Value == "sp" ? v * metrics.ScaledDensity : v * metrics.Density);
		}

		// The id of a resource by name and kind ("string", "drawable", "id", "dimen" ...), 0 when there is none.
		// Android's own resources (package "android") are not listed.
		public int GetIdentifier(string name, string defType, string defPackage)
		{
			if (defPackage == "android" || defType == null)
				return 0;
			string kind = defType == "dimen" ? "Dimension" : char.ToUpperInvariant(defType[0]) + defType.Substring(1);
			int id = AppResources.IdOf(kind, name);
			return id == Android.Views.View.NoId ? 0 : id;
		}

		public partial class NotFoundException : Java.Lang.RuntimeException
		{
			public NotFoundException(string message) : base(message)
			{
			}
		}
	}

	public partial class Configuration : Java.Lang.Object
	{
		public Orientation Orientation { get; set; } = Orientation.Portrait;
	}

	public enum Orientation
	{
		Undefined = 0,
		Portrait = 1,
		Landscape = 2,
	}
}
