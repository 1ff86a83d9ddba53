namespace OblaLio
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Xml;
    using OblaLio.Xml.Serialization;
    using OblaLio.Collections;

    /// <summary>
    /// Handles xml serialization of wrappers in an xml clip board list.
    /// </summary>
    /// <typeparam name="TWrapper"> the wrapper type to serialize. </typeparam>
    internal class XmlClipBoard<TWrapper> : XmlClipBoardElement<TWrapper>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlClipBoard{TWrapper}"/> class.
        /// </summary>
        /// <param name="list">the object list to serialize.</param>
        /// <param name="doc">the def document the wrappers are hooked to.</param>
        ///<remarks>used for copy/paste.</remarks>
        protected internal XmlClipBoard(List<object> list, XmlClipboardDocument<TWrapper> doc)
            : base(list, doc)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlClipBoard{TWrapper}"/> class.
        /// </summary>
        /// <param name="objectType">the type of the object to serialize.</param>
        /// <param name="doc">the def document the wrappers are hooked to.</param>
        protected internal XmlClipBoard(Type objectType, XmlClipboardDocument<TWrapper> doc)
            : base(objectType, doc)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the real object.
        /// </summary>
        /// <value>The real object.</value>
        public XmlObjectList RealObject
        {
            // Reading goes through GetRealObject, which returns the real object as an
            // XmlObjectList; writing stores the value on the base element.
            get { return GetRealObject<XmlObjectList>(); }
            set { base.RealObject = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Creates the child nodes.
        /// </summary>
        /// <returns>The child nodes.</returns>
        protected override ICollection<XmlSerializerElement> CreateChildNodes()
        {
            // Each wrapper of type TWrapper found in the source objects becomes its own clipboard
            // element that shares this owner document.
            List<XmlSerializerElement> nodes = RealObject.GetWrappers<TWrapper>().Select(wrapper => new XmlClipBoardElement<TWrapper> (wrapper, this.OwnerDocument) as XmlSerializerElement).ToList();
            return nodes;
        }
        #endregion
    }

    /// <summary>
    /// Handles xml serialization of a wrappers in a clip board.
    /// </summary>
    /// <typeparam name="TWrapper"> the type of wrapper to serialize.</typeparam>
    internal class XmlClipBoardElement<TWrapper> : XmlSerializerElement
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlClipBoardElement{TWrapper}"/> class.
        /// </summary>
        /// <param name="obj">the object to serialize.</param>
        /// <param name="doc">the def document the wrappers are hooked to.</param>
        protected internal XmlClipBoardElement(object obj, XmlClipboardDocument<TWrapper> doc)
            : base(obj, doc)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlClipBoardElement{TWrapper}"/> class.
        /// </summary>
        /// <param name="objectType">the type of the object to create.</param>
        /// <param name="doc">the def document the wrappers are hooked to.</param>
        protected internal XmlClipBoardElement(Type objectType, XmlClipboardDocument<TWrapper> doc)
            : base(objectType, doc)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the owner document.
        /// </summary>
        /// <returns>The owner document.</returns>        
        public new XmlClipboardDocument<TWrapper> OwnerDocument
        {
            get { return base.GetOwnerDocument<XmlClipboardDocument<TWrapper>>(); }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Writes the xml content.
        /// </summary>
        /// <param name="w">the <see cref="System.Xml.XmlWriter"/> to write to.</param>
        public override void WriteContentTo(System.Xml.XmlWriter w)
        {
            // The type attribute is written only when the real object is a TWrapper, so on load
            // the element can be rebuilt as that concrete type.
            Type objectType = this.RealObject.GetType();
            if(TypeHelper.IsType<TWrapper>(objectType))
            {
                XmlFormatHelper.WriteTypeAttribute(objectType, w);
            }
            base.WriteContentTo(w);

        }


        /// <summary>
        /// Creates the child nodes.
        /// </summary>
        /// <returns>the child nodes.</returns>
        /// <remarks>Takes a special action for a def wrapper since for definitions, we do not want to externally serialize, we want to include the def tree in the clip board.</remarks>
        protected override ICollection<XmlSerializerElement> CreateChildNodes()
        {
            // A definition wrapper with a definition gets its whole definition tree embedded as
            // its single child, instead of the default child nodes.
            DefinitionWrapper wrapper = this.RealObject as DefinitionWrapper;
            if (wrapper != null)
            {
                IDefinition def = wrapper.Definition;
                if (def != null)
                {
                    XmlSerializerElement element = new XmlDefinitionTree(def, (XmlDefinitionDocument)this.OwnerDocument);
                    return CollectionHelper.Create(element);
                }
            }
            // Other objects, and definition wrappers with no definition, fall back to the default
            // child nodes.
            return base.CreateChildNodes();
        }

        /// <summary>
        /// Posts the load element.
        /// </summary>
        /// <remarks>Takes a special action for a def wrapper since for definitions, we do not want to externally serialize, we want to include the def tree in the clip board.</remarks>
        public override void PostLoadElement()
        {
            // This mirrors CreateChildNodes: the embedded definition tree is handed back to the
            // wrapper once its children have loaded.
            DefinitionWrapper wrapper = this.RealObject as DefinitionWrapper;
            if(wrapper != null)
            {
                XmlDefinitionTree tree = GetSingleChild<XmlDefinitionTree>();
                if (tree != null)
                {
                    wrapper.SetImportDefinition(tree);
                }
            }
            // The base post-load always runs, whether or not a tree was found.
            base.PostLoadElement();
        }
        #endregion

    }

    /// <summary>
    ///  An xml serializable list of objects that are moniker serialized.
    /// </summary>
    [Serializable]
    internal class XmlObjectList : List<object>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlObjectList"/> class.
        /// </summary>
        public XmlObjectList(ICollection<object> objects, Func<object, bool> filter)
        {
            // The full source collection is kept for GetWrappers, while the list itself holds only
            // the items that pass the filter.
            this.objects = objects;
            this.AddRange(objects.Where(filter));
        }
        #endregion
        #region Methods
        /// <summary>
        /// Gets the xml list items as wrappers of the specified type.
        /// </summary>
        /// <typeparam name="TWrapper">The wrapper types.</typeparam>
        /// <returns>The list of the specified type.</returns>
        public IEnumerable<TWrapper> GetWrappers<TWrapper>()
        {
            // This walks the unfiltered source objects, so the filter passed to the constructor
            // does not limit which wrappers are returned.
            return Walk.Filter<TWrapper>(this.objects);
        }
        #endregion

        #region Fields
        /// <summary>
        /// The source objects.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private readonly ICollection<object> objects;
        #endregion

    }
}
