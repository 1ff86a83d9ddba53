using System;
using System.Collections.Generic;
using System.Xml;

using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio.Xml
{
	/// <summary>
	/// The element of a serializer document that stands for one object: its local name and namespace
	/// are those the XML field serializer gives the object's type. On save it writes the object's
	/// fields, then the elements CreateChildNodes gives; on load it is made for each object the
	/// field serializer reads, nested as the XML is, and holds the object once it is created.
	/// </summary>
	public class XmlSerializerElement : XmlElement
	{
		private readonly Type type;
		private object realObject;

		protected internal XmlSerializerElement(Type type, XmlSerializerDocument doc)
			: base(string.Empty, GetLocalName(type), GetNamespace(type), doc)
		{
			this.type = type;
		}

		/// <summary>
		/// An element for the object, named after the object's type.
		/// </summary>
		protected internal XmlSerializerElement(object obj, XmlSerializerDocument doc)
			: this(obj == null ? typeof(object) : obj.GetType(), doc)
		{
			realObject = obj;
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

		/// <summary>
		/// The type the element was made for.
		/// </summary>
		public Type Type
		{
			get { return type; }
		}

		/// <summary>
		/// The object the element stands for: the one written on save, the one read on load.
		/// </summary>
		public object RealObject
		{
			get { return realObject; }
			set { realObject = value; }
		}

		/// <summary>
		/// The real object as a T, default when it is no T.
		/// </summary>
		public T GetRealObject<T>()
		{
			return realObject is T ? (T)realObject : default(T);
		}

		/// <summary>
		/// The object users of the element see; the real object unless a subclass unwraps it.
		/// </summary>
		public virtual object GetRealUserObject()
		{
			return realObject;
		}

		/// <summary>
		/// On load, the element of the loaded XML this element was made from.
		/// </summary>
		public XmlElement LoadingSource { get; internal set; }

		public new XmlSerializerDocument OwnerDocument
		{
			get { return (XmlSerializerDocument)base.OwnerDocument; }
		}

		public T GetOwnerDocument<T>() where T : XmlSerializerDocument
		{
			return (T)base.OwnerDocument;
		}

		/// <summary>
		/// True to have the field serializer not create the object of this element; the element
		/// then sets RealObject itself.
		/// </summary>
		public virtual bool SkipLoading
		{
			get { return false; }
		}

		/// <summary>
		/// The elements written after the object's fields; none unless a subclass gives them.
		/// </summary>
		protected virtual ICollection<XmlSerializerElement> CreateChildNodes()
		{
			return null;
		}

		/// <summary>
		/// Called on load for every element, parents before children, before any PostLoadElement:
		/// links the loaded objects as the elements are nested.
		/// </summary>
		public virtual void ConstructHierachy()
		{
		}

		/// <summary>
		/// Called on load for every element, parents before children, once the hierarchy is built.
		/// </summary>
		public virtual void PostLoadElement()
		{
		}

		public IEnumerable<T> WalkChildElements<T>() where T : XmlSerializerElement
		{
			return Walk.Filter<T>(ChildNodes);
		}

		/// <summary>
		/// The child element of type T when there is exactly one, else null.
		/// </summary>
		public T GetSingleChild<T>() where T : XmlSerializerElement
		{
			T result = null;
			foreach (T child in WalkChildElements<T>())
			{
				if (result != null)
					return null;
				result = child;
			}
			return result;
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement(Prefix, LocalName, NamespaceURI);
			WriteContentTo(w);
			w.WriteEndElement();
		}

		/// <summary>
		/// Writes the element's own attributes, the object's fields, then the child elements, which
		/// become this element's children.
		/// </summary>
		public override void WriteContentTo(XmlWriter w)
		{
			XmlSerializerDocument doc = OwnerDocument;
			doc.StartWriteContentTo(this, w);

			foreach (XmlAttribute attribute in Attributes)
				w.WriteAttributeString(attribute.Prefix, attribute.LocalName, attribute.NamespaceURI, attribute.Value);

			if (realObject != null)
				doc.XmlFieldSerializer.SerializeContent(realObject, w);

			RemoveChildElements();
			ICollection<XmlSerializerElement> children = CreateChildNodes();
			if (children != null)
			{
				foreach (XmlSerializerElement child in children)
				{
					AppendChild(child);
					child.WriteTo(w);
				}
			}

			doc.FinishWriteContentTo(this, w);
		}

		private void RemoveChildElements()
		{
			for (XmlNode child = FirstChild; child != null; )
			{
				XmlNode next = child.NextSibling;
				RemoveChild(child);
				child = next;
			}
		}

		public override string ToString()
		{
			return GetType().Name + ": " + LocalName;
		}
	}

	/// <summary>
	/// The element of a serializer document that stands for one object of type T.
	/// </summary>
	public class XmlSerializerElement<T> : XmlSerializerElement
	{
		protected internal XmlSerializerElement(T obj, XmlSerializerDocument doc)
			: base((object)obj, doc)
		{
		}

		protected internal XmlSerializerElement(Type type, XmlSerializerDocument doc)
			: base(type, doc)
		{
		}

		public new T RealObject
		{
			get { return GetRealObject<T>(); }
			set { base.RealObject = value; }
		}
	}
}
