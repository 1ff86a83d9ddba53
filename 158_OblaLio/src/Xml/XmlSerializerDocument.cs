using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace OblaLio.Xml
{
	/// <summary>
	/// An XML document of serializer elements over one object graph, written and read by its XML
	/// field serializer. Save makes the element of the real document and writes it: each element
	/// writes its object's fields and then the elements it gives for the objects kept apart (the
	/// definitions of a document, the items of a clipboard). Load reads XML with the field
	/// serializer and makes an element, through CreateElement, for every object it reads, nested as
	/// the XML is; PostLoad then has every element link and finish its object, parents first.
	/// </summary>
	public class XmlSerializerDocument : XmlDocument
	{
		private readonly XmlFieldSerializer xmlFieldSerializer = new XmlFieldSerializer();
		private object realDocument;
		private XmlDocument loadingSource;
		private bool isSaving;
		private bool isLoading;
		/// <summary>
		/// The elements whose objects are being read, the innermost last.
		/// </summary>
		private readonly List<XmlSerializerElement> loadingElements = new List<XmlSerializerElement>();
		/// <summary>
		/// While loading, the element made from each element of the loaded XML.
		/// </summary>
		private Dictionary<XmlElement, XmlSerializerElement> elementsBySource;
		private XmlSerializerElement currentPostLoadingElement;

		public XmlSerializerDocument()
		{
			xmlFieldSerializer.StartLoadingEvent += OnStartLoadingObject;
			xmlFieldSerializer.CreateObjectEvent += OnCreateObject;
		}

		public XmlFieldSerializer XmlFieldSerializer
		{
			get { return xmlFieldSerializer; }
		}

		/// <summary>
		/// The root object: the one Save writes, the one Load read.
		/// </summary>
		public object RealDocument
		{
			get { return realDocument; }
			set { realDocument = value; }
		}

		public new XmlSerializerElement DocumentElement
		{
			get { return base.DocumentElement as XmlSerializerElement; }
		}

		public bool IsSaving
		{
			get { return isSaving; }
		}

		public bool IsLoading
		{
			get { return isLoading; }
		}

		/// <summary>
		/// Makes the element for an object of the type; subclasses give their own elements for the
		/// types they treat apart.
		/// </summary>
		public virtual XmlSerializerElement CreateElement(Type type)
		{
			return new XmlSerializerElement(type, this);
		}

		public XmlSerializerElement<T> CreateElement<T>()
		{
			return new XmlSerializerElement<T>(typeof(T), this);
		}

		public XmlSerializerElement<T> CreateElement<T>(T obj)
		{
			return new XmlSerializerElement<T>(obj, this);
		}

		#region Save

		/// <summary>
		/// Writes the real document and returns the XML.
		/// </summary>
		public string Save()
		{
			var text = new StringBuilder();
			var settings = new XmlWriterSettings { OmitXmlDeclaration = true };
			using (XmlWriter writer = XmlWriter.Create(text, settings))
				Save(writer);
			return text.ToString();
		}

		public override void Save(Stream outStream)
		{
			using (XmlWriter writer = XmlWriter.Create(outStream))
				Save(writer);
		}

		public override void Save(XmlWriter writer)
		{
			Argument.IsNotNull("RealDocument", realDocument);
			isSaving = true;
			try
			{
				OnSave();
				RemoveAll();
				XmlSerializerElement root = CreateElement(realDocument.GetType());
				root.RealObject = realDocument;
				AppendChild(root);
				root.WriteTo(writer);
			}
			finally
			{
				isSaving = false;
			}
		}

		/// <summary>
		/// Called before the elements are made and written.
		/// </summary>
		protected virtual void OnSave()
		{
		}

		/// <summary>
		/// Called when an element starts writing its content, before its attributes.
		/// </summary>
		protected virtual void OnStartWriteContentTo(XmlSerializerElement element, XmlWriter w)
		{
		}

		internal void StartWriteContentTo(XmlSerializerElement element, XmlWriter w)
		{
			OnStartWriteContentTo(element, w);
		}

		/// <summary>
		/// Called when an element has written its content, before its end tag.
		/// </summary>
		protected virtual void OnFinishWriteContentTo(XmlSerializerElement element, XmlWriter w)
		{
		}

		internal void FinishWriteContentTo(XmlSerializerElement element, XmlWriter w)
		{
			OnFinishWriteContentTo(element, w);
		}

		/// <summary>
		/// The innermost object of type T being written or read by the field serializer.
		/// </summary>
		public T GetSerializationObject<T>()
		{
			return xmlFieldSerializer.GetSerializationObject<T>();
		}

		#endregion

		#region Load

		/// <summary>
		/// Reads the XML text; the real document is then the object of its root element.
		/// </summary>
		public override void Load(string xml)
		{
			var source = new XmlDocument();
			source.LoadXml(xml);
			Load(source);
		}

		public override void Load(Stream inStream)
		{
			var source = new XmlDocument();
			source.Load(inStream);
			Load(source);
		}

		private void Load(XmlDocument source)
		{
			loadingSource = source;
			isLoading = true;
			elementsBySource = new Dictionary<XmlElement, XmlSerializerElement>();
			loadingElements.Clear();
			try
			{
				RemoveAll();
				OnLoad();
				XmlElement root = source.DocumentElement;
				object result = root == null ? null : xmlFieldSerializer.CreateObject(root);
				XmlSerializerElement rootElement;
				if (root != null && elementsBySource.TryGetValue(root, out rootElement))
				{
					if (rootElement.RealObject == null)
						rootElement.RealObject = result;
					realDocument = rootElement.RealObject;
				}
				else
					realDocument = result;
			}
			finally
			{
				isLoading = false;
				loadingElements.Clear();
				elementsBySource = null;
			}
		}

		/// <summary>
		/// Called once the XML is parsed, before any object is read; subclasses may read or take
		/// nodes from the loading source.
		/// </summary>
		protected virtual void OnLoad()
		{
		}

		/// <summary>
		/// The XML last loaded.
		/// </summary>
		public XmlDocument GetLoadingSource()
		{
			return loadingSource;
		}

		/// <summary>
		/// The child of the loaded root element with the name, or null.
		/// </summary>
		public XmlNode GetLoadingSource(string localName, string namespaceURI)
		{
			XmlElement root = loadingSource == null ? null : loadingSource.DocumentElement;
			return root == null ? null : root[localName, namespaceURI];
		}

		/// <summary>
		/// The innermost element of type T, or containing one, whose object is being read.
		/// </summary>
		public T GetLoadingElement<T>() where T : XmlSerializerElement
		{
			if (loadingElements.Count == 0)
				return null;
			for (XmlNode node = loadingElements[loadingElements.Count - 1]; node != null; node = node.ParentNode)
			{
				T element = node as T;
				if (element != null)
					return element;
			}
			return null;
		}

		/// <summary>
		/// The field serializer starts reading an object: its element is made and put under the
		/// element of the nearest enclosing XML element that has one.
		/// </summary>
		private void OnStartLoadingObject(object sender, XmlFieldSerializer.LoadObjectEventArgs e)
		{
			Type type = sender as Type;
			XmlElement source = e.Source;
			if (!isLoading || type == null || source == null)
				return;

			XmlSerializerElement element = CreateElement(type);
			element.LoadingSource = source;
			foreach (XmlAttribute attribute in source.Attributes)
			{
				if (attribute.Prefix != "xmlns" && attribute.LocalName != "xmlns")
					element.SetAttribute(attribute.LocalName, attribute.NamespaceURI, attribute.Value);
			}

			XmlNode parent = this;
			for (XmlNode node = source.ParentNode; node != null; node = node.ParentNode)
			{
				XmlSerializerElement parentElement;
				XmlElement nodeElement = node as XmlElement;
				if (nodeElement != null && elementsBySource.TryGetValue(nodeElement, out parentElement))
				{
					parent = parentElement;
					break;
				}
			}
			if (parent != this || base.DocumentElement == null)
				parent.AppendChild(element);

			elementsBySource[source] = element;
			loadingElements.Add(element);
			e.RegisterObject = true;
		}

		/// <summary>
		/// The fields of the innermost object have been read: its element may skip the object's
		/// creation, and is handed the object once made.
		/// </summary>
		private void OnCreateObject(object sender, XmlFieldSerializer.CreateObjectEventArgs e)
		{
			if (!isLoading || e.ObjectValue != null || loadingElements.Count == 0)
				return;

			XmlSerializerElement element = loadingElements[loadingElements.Count - 1];
			if (element.SkipLoading)
			{
				e.SkipObject = true;
				loadingElements.RemoveAt(loadingElements.Count - 1);
				return;
			}
			e.NotifyAction = obj =>
			{
				element.RealObject = obj;
				loadingElements.Remove(element);
			};
		}

		/// <summary>
		/// The element whose PostLoadElement is running.
		/// </summary>
		public XmlSerializerElement CurrentPostLoadingElement
		{
			get { return currentPostLoadingElement; }
		}

		/// <summary>
		/// Has every loaded element build its hierarchy, then finish its object, parents before
		/// children.
		/// </summary>
		public void PostLoad()
		{
			XmlSerializerElement root = DocumentElement;
			if (root == null)
				return;

			var elements = new List<XmlSerializerElement>();
			CollectElements(root, elements);
			foreach (XmlSerializerElement element in elements)
				element.ConstructHierachy();

			XmlSerializerElement previous = currentPostLoadingElement;
			try
			{
				foreach (XmlSerializerElement element in elements)
				{
					currentPostLoadingElement = element;
					element.PostLoadElement();
				}
			}
			finally
			{
				currentPostLoadingElement = previous;
			}
		}

		private static void CollectElements(XmlSerializerElement element, List<XmlSerializerElement> elements)
		{
			elements.Add(element);
			foreach (XmlSerializerElement child in element.WalkChildElements<XmlSerializerElement>())
				CollectElements(child, elements);
		}

		#endregion
	}

	/// <summary>
	/// A serializer document whose real document is a T.
	/// </summary>
	public class XmlSerializerDocument<T> : XmlSerializerDocument
	{
		public new T RealDocument
		{
			get { return base.RealDocument is T ? (T)base.RealDocument : default(T); }
			set { base.RealDocument = value; }
		}
	}
}
