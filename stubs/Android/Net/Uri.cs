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

		// Hierarchical split where the authority ends: the authority (null without "//") and the path after it,
		// still escaped.
		(string Authority, string Path) Parts
		{
			get
			{
				string h = Hierarchical;
				if (!h.StartsWith("//"))
					return (null, h);
				int slash = h.IndexOf('/', 2);
				return slash < 0 ? (h.Substring(2), "") : (h.Substring(2, slash - 2), h.Substring(slash));
			}
		}

		public string Authority
		{
			get { return Parts.Authority; }
		}

		public string Path
		{
			get
			{
				(string authority, string path) = Parts;
				return authority != null || path.StartsWith("/") ? global::System.Uri.UnescapeDataString(path) : null;
			}
		}

		public IList<string> PathSegments
		{
			get
			{
				var segments = new List<string>();
				foreach (string s in Parts.Path.Split('/'))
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
