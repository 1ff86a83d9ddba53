using System;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A named block of data a licence carries (an image, a form), read and written as a Resource element: its
	/// name in the name attribute, its data in base64 as the element's text.
	/// </summary>
	[Serializable]
	internal sealed class LicenseResource
	{
		private string _name;
		private byte[] _data;

		public LicenseResource()
		{
		}

		public LicenseResource(string name, byte[] data)
		{
			_name = name;
			_data = data;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public byte[] Data
		{
			get { return _data; }
			set { _data = value; }
		}

		/// <summary>Reads the Resource element the reader stands on and leaves the reader after it.</summary>
		public void ReadFromXml(XmlReader reader)
		{
			Check.NotNull(reader, "reader");
			_name = reader.GetAttribute("name");
			string text = reader.ReadElementContentAsString();
			_data = text.Length == 0 ? null : Convert.FromBase64String(text.Trim());
		}

		public void WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			Check.NotNull(writer, "writer");
			writer.WriteStartElement("Resource");
			if (_name != null) writer.WriteAttributeString("name", _name);
			if (_data != null) writer.WriteString(Convert.ToBase64String(_data));
			writer.WriteEndElement();
		}
	}
}
