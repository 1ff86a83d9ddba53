using System;
using System.Collections;
using System.Collections.Generic;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// Named values a licence transaction carries (registration fields, the values sent to a licence server);
	/// names are compared without case, and a name that is not there reads as null. Enumerating gives each
	/// name and value as a DictionaryEntry.
	/// </summary>
	[Serializable]
	internal sealed class LicenseValuesDictionary : IEnumerable
	{
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public string this[string name]
		{
			get
			{
				string value;
				return _values.TryGetValue(name, out value) ? value : null;
			}
			set { _values[name] = value; }
		}

		public int Count
		{
			get { return _values.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			foreach (KeyValuePair<string, string> pair in _values)
				yield return new DictionaryEntry(pair.Key, pair.Value);
		}
	}
}
