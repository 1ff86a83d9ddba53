using System;
using System.Text;
using System.Xml;
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.Xml.Serialization
{
	/// <summary>
	/// Holds data from any unrecognized nodes within the source of an object.
	/// This data is stored in the XmlUnknownData property of the newly created object.
	/// </summary>
	public sealed class XmlUnknownData
	{
		readonly IList<XmlNode> nodes;
		internal XmlUnknownData(IEnumerable<XmlNode> nodes)
		{
			if (nodes == null)
				nodes = EmptyCollection<XmlNode>.Default;
			// The nodes are copied into a private list, so later changes to the source sequence do
			// not alter this data; null becomes an empty list.
			this.nodes = new List<XmlNode>(nodes);
		}

		/// <summary>
		/// Gets a string describing any unknown data in this object.
		/// </summary>
		public static string XmlDataString(IHasXmlUnknownData obj)
		{
			// Any exception is turned into its message, so building this description never throws
			// to the caller.
			try
			{
			if (obj == null) return string.Empty;
			if (!obj.HasXmlUnknownData) return string.Empty;
			StringBuilder builder = new StringBuilder();
			// Attributes show their text in Value, while elements usually have a null Value,
			// giving "{name, }".
			foreach (XmlNode node in obj.XmlUnknownData.nodes)
			{
				if (node == null) continue;
				if (builder.Length > 0) builder.Append(", ");
				builder.Append("{");
				builder.Append(node.Name);
				builder.Append(", ");
				builder.Append(node.Value);
				builder.Append("}");
			}
			return builder.ToString();
			}
			catch (Exception ex) { return ex.Message; }
		}

		internal static XmlUnknownData CreateFromContents(XmlElement element)
		{
			if (element == null) return null;
			LazyList<XmlNode> nodes = new LazyList<XmlNode>();
			// Attributes are added before child nodes, so Nodes lists attributes first, then
			// children in document order.
			if (element.HasAttributes) nodes.AddRange(Walk.Filter<XmlNode>(element.Attributes));
			if (element.HasChildNodes) nodes.AddRange(Walk.Filter<XmlNode>(element.ChildNodes));
			return new XmlUnknownData(nodes);
		}

		/// <summary>
		/// Gets any XML node with a name that matches the given string.
		/// </summary>
		public static XmlNode GetNode(IHasXmlUnknownData obj, string name)
		{
			XmlUnknownData data = obj == null ? null : obj.XmlUnknownData;
			if (IsEmpty(data)) return null;
			foreach (XmlNode node in data.Nodes)
			{
				// Matching is exact and case-sensitive on the qualified name, and only the first
				// match is returned.
				if (node.Name == name) return node;
			}
			return null;
		}

		/// <summary>
		/// Returns true if the data object is an instance of IHasXmlUnknownData, and has unknown XML data.
		/// </summary>
		public static bool HasUnknownData<T>(T obj) where T : class
		{
			IHasXmlUnknownData has = obj as IHasXmlUnknownData;
			if (has == null) return false;
			if (has.XmlUnknownData == null) return false;
			return has.XmlUnknownData.Count > 0;
		}

		internal static bool SameData(XmlUnknownData data1, XmlUnknownData data2)
		{
			// Non-empty instances are equal only when they are the same reference; contents are
			// never compared.
			if (data1 == data2) return true;
			int count1 = data1 == null ? 0 : data1.Count;
			int count2 = data2 == null ? 0 : data2.Count;
			// Null and empty data count as the same, so a missing and an empty store match.
			return count1 == 0 && count2 == 0;
		}


		/// <summary>
		/// An enumeration of the XML nodes stored in this object.
		/// </summary>
		public IEnumerable<XmlNode> Nodes { get { return Walk.Filter<XmlNode>(nodes); } }
		/// <summary>
		/// An enumeration of the XmlAttributes stored in this object.
		/// </summary>
		public IEnumerable<XmlAttribute> Attributes { get { return Walk.Filter<XmlAttribute>(nodes); } }
		/// <summary>
		/// An enumeration of the XmlElements stored in this object.
		/// </summary>
		public IEnumerable<XmlElement> Elements { get { return Walk.Filter<XmlElement>(nodes); } }

		/// <summary>
		/// Write all the XmlAttributes stored in this object.
		/// </summary>
		public void WriteAttributes(XmlWriter writer)
		{
			// Attributes must be written while the writer is still in the element's start tag,
			// before WriteElements.
			foreach (XmlAttribute attribute in Attributes)
				attribute.WriteTo(writer);
		}

		/// <summary>
		/// Write all the XmlElements stored in this object.
		/// </summary>
		public void WriteElements(XmlWriter writer)
		{
			foreach (XmlElement element in Elements)
				element.WriteTo(writer);
		}

		/// <summary>
		/// Gets the total number of nodes stored in this data.
		/// </summary>
		public int Count { get { return nodes.Count; } }

		/// <summary>
		/// True if the given XmlUnknownData is null or has no unkown data.
		/// </summary>
		public static bool IsEmpty(XmlUnknownData data)
		{
			return data == null || data.Count == 0;
		}
	}
}
