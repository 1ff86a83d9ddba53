using System;
using System.Collections;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// The base of a theme's named values (images, colors, properties): a table of values by name, read and written
	/// as one XML element by each kind, refusing changes once read-only, telling each change by Changed.
	/// </summary>
	[Serializable]
	internal abstract class Bag
	{
		private readonly Hashtable _dictionary = new Hashtable();
		private bool _isReadOnly;

		public event ChangeEventHandler Changed;

		/// <summary>The values by name; a name that is not there reads as null.</summary>
		public Hashtable Dictionary
		{
			get { return _dictionary; }
		}

		public bool IsReadOnly
		{
			get { return _isReadOnly; }
		}

		public void MakeReadOnly()
		{
			_isReadOnly = true;
		}

		protected void AssertNotReadOnly()
		{
			if (_isReadOnly) throw new SecureLicenseException("E_ReadOnlyObject", GetType().Name);
		}

		/// <summary>True when the bag holds any value to write.</summary>
		public bool ShouldSerialize()
		{
			return _dictionary.Count > 0;
		}

		/// <summary>The value of <paramref name="name"/>, else of the first of <paramref name="inherit"/> that has one.</summary>
		protected virtual object GetValue(string name, params string[] inherit)
		{
			object value = _dictionary[name];
			if (value != null || inherit == null) return value;
			foreach (string inherited in inherit)
			{
				value = _dictionary[inherited];
				if (value != null) return value;
			}
			return null;
		}

		/// <summary>Sets (or, with null, removes) the value of <paramref name="name"/> and tells the change.</summary>
		protected void SetValue(string name, object value)
		{
			Check.NotNull(name, "name");
			AssertNotReadOnly();
			if (Equals(_dictionary[name], value)) return;
			if (value == null) _dictionary.Remove(name);
			else _dictionary[name] = value;
			ChangeEventHandler handler = Changed;
			if (handler != null) handler(this, new ChangeEventArgs(name, this));
		}

		internal abstract bool WriteToXml(XmlWriter writer, LicenseSaveType signing);

		internal abstract bool ReadFromXml(XmlReader reader);
	}
}
