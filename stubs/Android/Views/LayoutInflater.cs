// Stand-in for Mono.Android's Android.Views.LayoutInflater: builds a view tree from the layout file
// Resources/layout/<name>.xml (name = the Resource.Layout field of the id). Element name = view class: the short
// name for Android.Widget, Android.Views and Android.Webkit classes, else the full .NET name. Attributes read:
// android:id (@+id/x = Resource.Id.x), android:text (@string/x = the string Resource.String.x), android:visibility,
// android:orientation, android:layout_width/height, an image view's android:src (@drawable/x = Resource.Drawable.x),
// a progress bar's android:max. Views are made with their (Context, IAttributeSet) constructor, else (Context).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	public partial class InflateException : Exception
	{
		public InflateException(string message) : base(message) { }
		public InflateException(string message, Exception inner) : base(message, inner) { }
	}

	public partial class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
		static readonly Dictionary<string, XElement> FLayouts = new Dictionary<string, XElement>();
		static readonly Dictionary<string, Type> FTypes = new Dictionary<string, Type>();

		protected LayoutInflater(Context context)
		{
			Context = context;
		}

		public virtual Context Context { get; }

		public static LayoutInflater From(Context context) => new LayoutInflater(context);

		public virtual LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext);

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

		// Builds the tree of layout `resource`; attached to `root` (and root returned) when attachToRoot.
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var xml = Layout(resource);
			var view = Create(xml, root);
			if (root != null)
			{
				if (attachToRoot)
				{
					root.AddView(view, view.LayoutParameters);
					return root;
				}
			}
			else
			{
				view.LayoutParameters = null;
			}
			return view;
		}

		static XElement Layout(int resource)
		{
			string name = AppResources.NameOf("Layout", resource);
			if (name == null) throw new InflateException($"No layout resource with id 0x{resource:x8}");
			lock (FLayouts)
			{
				if (!FLayouts.TryGetValue(name, out var root))
				{
					string path = System.IO.Path.Combine(AppResources.Folder, "layout", name + ".xml");
					if (!System.IO.File.Exists(path)) throw new InflateException("Layout file not found: " + path);
					root = XDocument.Load(path).Root;
					FLayouts[name] = root;
				}
				return root;
			}
		}

		View Create(XElement e, ViewGroup parent)
		{
			var type = ViewType(e.Name.LocalName);
			var view = Construct(type, Context);
			var lp = parent != null ? parent.NewLayoutParams() : new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			// A missing layout_width or layout_height keeps the parent's default size here,
			// wrap_content when there is no parent. Android instead throws, asking the layout to
			// supply the attribute.
			lp.Width = Size((string)e.Attribute(AndroidNs + "layout_width"), lp.Width);
			lp.Height = Size((string)e.Attribute(AndroidNs + "layout_height"), lp.Height);
			view.LayoutParameters = lp;
			Apply(view, e);
			if (view is ViewGroup group)
			{
				// Every child element is looked up as a view class. Android's merge, include and
				// requestFocus tags therefore end in "class not found" here, where Android handles
				// them specially.
				foreach (var c in e.Elements())
				{
					var child = Create(c, group);
					group.AddView(child, child.LayoutParameters);
				}
			}
			view.FinishInflate();
			return view;
		}

		static void Apply(View view, XElement e)
		{
			string id = (string)e.Attribute(AndroidNs + "id");
			if (id != null) view.Id = IdOf(id);
			string text = (string)e.Attribute(AndroidNs + "text");
			if (text != null && view is TextView tv) tv.Text = text.StartsWith("@string/") ? view.Context.Resources.GetString(AppResources.IdOf("String", text.Substring(8))) : text;
			switch ((string)e.Attribute(AndroidNs + "visibility"))
			{
				case "gone": view.Visibility = ViewStates.Gone; break;
				case "invisible": view.Visibility = ViewStates.Invisible; break;
			}
			string src = (string)e.Attribute(AndroidNs + "src");
			if (src != null && view is ImageView iv) iv.SetImageResource(AppResources.IdOf("Drawable", src.Substring(src.IndexOf('/') + 1)));
			string max = (string)e.Attribute(AndroidNs + "max");
			if (max != null && view is ProgressBar pb) pb.Max = int.Parse(max, CultureInfo.InvariantCulture);
			string orientation = (string)e.Attribute(AndroidNs + "orientation");
			if (orientation != null && view is LinearLayout ll)
				ll.Orientation = orientation == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
		}

		// "@+id/x", "@id/x" = Resource.Id.x of the app; "@android:id/x" = Android.Resource.Id.x.
		internal static int IdOf(string reference)
		{
			int slash = reference.IndexOf('/');
			string name = slash >= 0 ? reference.Substring(slash + 1) : reference;
			if (reference.StartsWith("@android:"))
			{
				var f = typeof(View).Assembly.GetType("Android.Resource+Id")?.GetField(name);
				return f != null ? Convert.ToInt32(f.GetValue(null)) : View.NoId;
			}
			return AppResources.IdOf("Id", name);
		}

		static int Size(string value, int fallback)
		{
			if (string.IsNullOrEmpty(value)) return fallback;
			switch (value)
			{
				case "match_parent":
				case "fill_parent": return ViewGroup.LayoutParams.MatchParent;
				case "wrap_content": return ViewGroup.LayoutParams.WrapContent;
			}
			foreach (var unit in new[] { "dip", "dp", "sp", "px" })
				if (value.EndsWith(unit) && float.TryParse(value.Substring(0, value.Length - unit.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out var n))
					return unit == "px" ? (int)n : (int)(n * Display.DefaultDensity + 0.5f);
			return fallback;
		}

		static Type ViewType(string name)
		{
			lock (FTypes)
			{
				if (FTypes.TryGetValue(name, out var t)) return t;
				var stubs = typeof(View).Assembly;
				if (name.IndexOf('.') < 0)
				{
					t = stubs.GetType("Android.Widget." + name) ?? stubs.GetType("Android.Views." + name) ?? stubs.GetType("Android.Webkit." + name);
				}
				else
				{
					foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
						if ((t = asm.GetType(name)) != null) break;
				}
				if (t == null) throw new InflateException("Error inflating class " + name + ": class not found");
				if (!typeof(View).IsAssignableFrom(t)) throw new InflateException("Error inflating class " + name + ": not a view");
				return FTypes[name] = t;
			}
		}

		static View Construct(Type type, Context context)
		{
			const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
			try
			{
				var ctor = type.GetConstructor(flags, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
				// The attribute set is always passed as null. A view's own constructor sees none
				// of the layout's attributes, unlike Android, so only what Apply sets reaches the
				// view.
				if (ctor != null) return (View)ctor.Invoke(new object[] { context, null });
				ctor = type.GetConstructor(flags, null, new[] { typeof(Context) }, null);
				if (ctor != null) return (View)ctor.Invoke(new object[] { context });
			}
			catch (TargetInvocationException e)
			{
				throw new InflateException("Error inflating class " + type.FullName, e.InnerException);
			}
			throw new InflateException("Error inflating class " + type.FullName + ": no (Context[, IAttributeSet]) constructor");
		}
	}
}
