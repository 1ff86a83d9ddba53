using System;
using System.Collections;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>A theme's text properties by name (such as "companyurl"); a name that is not there reads as null.</summary>
	[Serializable]
	internal sealed class PropertyBag : Bag
	{
		public PropertyBag()
		{
		}

		public string this[string name]
		{
			get { return GetValue(name) as string; }
			set { SetValue(name, value); }
		}

		internal override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			Check.NotNull(writer, "writer");
			if (ShouldSerialize() == false)
				return true;

			writer.WriteStartElement("Properties");
			foreach (DictionaryEntry entry in Dictionary)
			{
				writer.WriteStartElement("Property");
				writer.WriteAttributeString("name", (string)entry.Key);
				writer.WriteAttributeString("value", (string)entry.Value);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			return true;
		}

		internal override bool ReadFromXml(XmlReader reader)
		{
			Check.NotNull(reader, "reader");
			AssertNotReadOnly();
			Dictionary.Clear();

			if (reader.Name != "Properties")
				return false;

			if (reader.IsEmptyElement)
			{
				reader.Read();
				return true;
			}
			reader.Read();
			while (reader.EOF == false)
			{
				reader.MoveToContent();
				if (reader.IsStartElement())
				{
					switch (reader.Name)
					{
						case "Property":
							string name = reader.GetAttribute("name");
							string value = reader.GetAttribute("value");
							if (name == null || value == null)
								return false;
							Dictionary[name.Trim()] = value;
							reader.Read();
							break;
						default:
							reader.Skip();
							break;
					}
				}
				else
				{
					reader.Read();
					break;
				}
			}
			return true;
		}
	}
}
