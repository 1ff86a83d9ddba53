using System;
using System.Text;
using System.Xml.Serialization;

namespace ZaltaVex.Licensing.v4
{
	[Serializable]
	internal sealed class UriCollection : WithEventsCollection
	{
		public static readonly string[] UrlSchemes = new string[] { "http", "https", "file", "ftp" };
		public static readonly string[] ResourceSchemes = new string[] { "http", "asmres", "licres", "https", "file", "ftp" };

		public UriCollection() : base()
		{}
		
		public string this[int index]
		{
			get { return this.List[index] as string; }
			set { List[index] = value; }
		}
		
		protected override void OnChanging(CollectionEventArgs e)
		{
			string uri = e.Element as string;
			
			// Validation runs before base.OnChanging, so the base handler only sees elements that
			// have already been through the check.
			SharedToolbox.ValidateUrl(uri, true);

			base.OnChanging(e);
		}

		public int Add(string uri)
		{
			return List.Add(uri);
		}

		public void AddRange(string[] uris)
		{
			if (uris == null)
				return;
				
			foreach (string uri in uris)
				Add(uri);
		}
		
		public void AddList(string list)
		{
			if (list == null || list.Length == 0)
				return;
			
			string[] uris = list.Split('|');
			foreach (string uri in uris)
			{
				// Blank entries are skipped, but kept entries are added untrimmed, unlike in
				// FromList; "a| |b" adds "a" and "b".
				if (uri.Trim().Length == 0) continue;
				Add(uri);
			}
		}
		
		public void AddRange(UriCollection uris)
		{
			if (uris == null)
				return;
				
			foreach (string uri in uris)
				Add(uri);
		}

		public void Insert(int index, string uri)
		{
			List.Insert(index, uri);
		}

		public void Remove(string uri)
		{
			List.Remove(uri);
		}

		public void CopyTo(string[] array, int index)
		{
			List.CopyTo(array, index);
		}

		public int IndexOf(string uri)
		{
			return List.IndexOf(uri);
		}

		public bool Contains(string uri)
		{
			return List.Contains(uri);
		}

		public string GetList()
		{
			// An empty collection gives null rather than an empty string, which matches FromList
			// returning null for null or empty input.
			if (this.Count == 0)
				return null;
				
			StringBuilder builder = new StringBuilder();
			foreach (string uri in this)
			{
				if (builder.Length > 0)
					builder.Append('|');
				builder.Append(uri);
			}
			return builder.ToString();
		}
		
		public static UriCollection FromList(string list)
		{
			if (list == null || list.Length == 0)
				return null;

			string[] uris = list.Split('|');
			UriCollection results = new UriCollection();
			string uri;
			foreach (string val in uris)
			{
				uri = val.Trim();
				
				// Each trimmed entry is validated before the emptiness check, so blank segments,
				// such as the middle of "a||b", also reach ValidateUrl.
				SharedToolbox.ValidateUrl(uri, true);
			
				if (uri.Length != 0)
					results.Add(uri);
			}
			
			// Input made only of blank segments yields null instead of an empty collection.
			if (results.Count == 0)
				return null;
				
			return results;
		}
		
		public override string ToString()
		{
			return GetList();
		}
	}
}
