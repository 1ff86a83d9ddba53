using System;
using System.Xml;

using OblaLio.Xml.Serialization;

namespace OblaLio.Xml
{
	/// <summary>
	/// The element of a serializer document that stands for one object: its local name and namespace
	/// are those the XML field serializer gives the object's type.
	/// </summary>
	public class XmlSerializerElement : XmlElement
	{
		protected XmlSerializerElement(Type type, XmlDocument doc)
			: base(string.Empty, GetLocalName(type), GetNamespace(type), doc)
		{
		}

		/// <summary>
		/// The element name of a type: its XML type name, or "array" for an array type whose name is
		/// no valid XML name.
		/// </summary>
		public static string GetLocalName(Type type)
		{
			return SerializationHelper.GetLocalName(type);
		}

		private static string GetNamespace(Type type)
		{
			XmlTypeData xmlTypeData = XmlTypeData.FromType(type);
			return xmlTypeData != null ? xmlTypeData.Namespace : string.Empty;
		}
	}
}
