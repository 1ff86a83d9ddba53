using System;
using System.Collections.Generic;
using OblaLio.Xml;

namespace OblaLio
{
    /// <summary>
    /// A document that can be converted into multiple objects (should be list objects) or be 
    /// converted to a single object
    /// </summary>
    public class XmlClipboardDocument<TWrapper> : XmlDefinitionDocument
    {
        /// <summary>
        /// References are switched on before Load, and PostLoad runs only after the whole document
        /// is read.
        /// </summary>
        public void LoadWithReferences(string xml)
        {
            this.EnableReferences = true;
            this.Load(xml);
            this.PostLoad();
        }

        /// <summary>
        /// EnableReferences stays true on this instance after the call.
        /// </summary>
        public string SaveWithReferences()
        {
            this.EnableReferences = true;
            return this.Save();
        }
		/// <summary>
		/// Creates an XML element to represent the specified type.
		/// </summary>
		/// <param name="type">A System.Type.</param>
		/// <returns>An XML element.</returns>
		public override XmlSerializerElement CreateElement(Type type)
        {
            // A list is checked before TWrapper, so a collection gets the clipboard container
            // element rather than the per-item wrapper element.
            if (TypeHelper.IsType<List<object>>(type))
                return new XmlClipBoard<TWrapper>(type, this);
            if (TypeHelper.IsType<TWrapper>(type))
                return new XmlClipBoardElement<TWrapper>(type, this);
            return base.CreateElement(type);
        }

        /// <summary>
        /// The predicate passed to XmlObjectList is true for objects that are not TWrapper. Throws
        /// if objects is null.
        /// </summary>
        public static XmlClipboardDocument<TWrapper> Create(ICollection<object> objects)
        {
            Argument.IsNotNull("objects", objects);
            return new XmlClipboardDocument<TWrapper>
                       {RealDocument = new XmlObjectList(objects, obj => !(obj is TWrapper))};
        }

        public ICollection<object> Objects
        {
            // The cast relies on RealDocument being the XmlObjectList set by Create.
            get { return (ICollection<object>) RealDocument; }
        }
    }
}
