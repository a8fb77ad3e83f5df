// Stand-in for Mono.Android's Android.Net.Uri: an immutable URI (content://, file://, package:, ...) kept as
// its text and split into scheme, authority, path and segments the way Android splits it. Plain.
using System.Collections.Generic;

namespace Android.Net
{
	public partial class Uri : Java.Lang.Object
	{
		readonly string text;

		Uri(string text)
		{
			this.text = text;
		}

		public static Uri Parse(string uriString)
		{
			if (uriString == null)
				throw new global::System.ArgumentNullException(nameof(uriString));
			return new Uri(uriString);
		}

		public string Scheme
		{
			get
			{
				int colon = text.IndexOf(':');
				int slash = text.IndexOf('/');
				return colon > 0 && (slash < 0 || colon < slash) ? text.Substring(0, colon) : null;
			}
		}

		// "//authority/path?query" after the scheme
		string Hierarchical
		{
			get
			{
				string rest = Scheme == null ? text : text.Substring(Scheme.Length + 1);
				int q = rest.IndexOfAny(new[] { '?', '#' });
				return q >= 0 ? rest.Substring(0, q) : rest;
			}
		}

		public string Authority
		{
			get
			{
				string h = Hierarchical;
				if (!h.StartsWith("//"))
					return null;
				int slash = h.IndexOf('/', 2);
				return slash < 0 ? h.Substring(2) : h.Substring(2, slash - 2);
			}
		}

		public string Path
		{
			get
			{
				string h = Hierarchical;
				if (h.StartsWith("//"))
				{
					int slash = h.IndexOf('/', 2);
					return slash < 0 ? "" : global::System.Uri.UnescapeDataString(h.Substring(slash));
				}
				return h.StartsWith("/") ? global::System.Uri.UnescapeDataString(h) : null;
			}
		}

		public IList<string> PathSegments
		{
			get
			{
				var segments = new List<string>();
				string h = Hierarchical;
				if (h.StartsWith("//"))
				{
					int slash = h.IndexOf('/', 2);
					h = slash < 0 ? "" : h.Substring(slash);
				}
				foreach (string s in h.Split('/'))
					if (s.Length > 0)
						segments.Add(global::System.Uri.UnescapeDataString(s));
				return segments;
			}
		}

		public string LastPathSegment
		{
			get
			{
				IList<string> segments = PathSegments;
				return segments.Count == 0 ? null : segments[segments.Count - 1];
			}
		}

		public override string ToString()
		{
			return text;
		}

		public override bool Equals(object obj)
		{
			return obj is Uri other && other.text == text;
		}

		public override int GetHashCode()
		{
			return text.GetHashCode();
		}
	}
}
