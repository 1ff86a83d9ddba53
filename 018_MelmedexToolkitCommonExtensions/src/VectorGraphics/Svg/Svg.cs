/*
 * Maps SVG markup onto plain objects that XmlSerializer reads and writes; each SVG attribute is
 * held in a property, and there is no drawing logic. SvgElementBase carries the attributes that
 * every element shares, SvgShapeBase adds fill and stroke, SvgGroup holds an ordered list of child
 * elements, and SvgRoot is the <svg> document element, built on the group. Every double or enum
 * attribute except the circle's cx, cy and r is paired with a ...Specified flag. The serializer
 * checks that flag before writing the value and sets it when it reads the attribute. Attributes
 * whose text can carry units, lists or functions, such as width, viewBox and transform, stay as
 * raw strings and are never parsed here.
 */
namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg")]
    [global::System.Xml.Serialization.XmlRootAttribute("svg", Namespace="http://www.w3.org/2000/svg", IsNullable=false)]
    public partial class SvgRoot : SvgGroup {
        
        /// <summary>
        /// Namespace declarations for the &lt;svg&gt; element. There is no setter, so the instance
        /// filled by the constructor is the one the serializer sees, and extra prefixes have to be
        /// added to this same object.
        /// </summary>
        private readonly global::System.Xml.Serialization.XmlSerializerNamespaces _namespaces;
        
        private string widthField;
        
        private string heightField;
        
        private string viewBoxField;
        
        public SvgRoot() {
            // Registers the SVG namespace under the empty prefix. Output then declares it as the
            // default namespace, and the root and its children are written without a prefix
            // instead of one the serializer invents.
            this._namespaces = new global::System.Xml.Serialization.XmlSerializerNamespaces(new global::System.Xml.XmlQualifiedName[] {
                        new global::System.Xml.XmlQualifiedName(string.Empty, "http://www.w3.org/2000/svg")});
        }
        
        /// <summary>
        /// XmlNamespaceDeclarations makes the serializer emit these entries as xmlns attributes on
        /// the element rather than treat the property as data.
        /// </summary>
        [global::System.Xml.Serialization.XmlNamespaceDeclarationsAttribute()]
        public global::System.Xml.Serialization.XmlSerializerNamespaces Namespaces {
            get {
                return this._namespaces;
            }
        }
        
        /// <summary>
        /// Width and height are kept as text, so values with units or percentages, such as 100% or
        /// 24px, go in and out unchanged. A null value leaves the attribute out.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <summary>
        /// Holds the four viewBox numbers (min-x, min-y, width and height) as one string, for
        /// example 0 0 24 24. Nothing here splits, counts or checks them.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string viewBox {
            get {
                return this.viewBoxField;
            }
            set {
                this.viewBoxField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgRoot))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgSymbol))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgMask))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgClipPath))]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg")]
    public partial class SvgGroup : SvgElementBase {
        
        /// <summary>
        /// Child elements in document order. The serializer writes one element per entry and takes
        /// its name from the ItemsElementName entry at the same index.
        /// </summary>
        private object[] itemsField;
        
        private ItemsChoiceType[] itemsElementNameField;
        
        /// <summary>
        /// Each element name maps to a type for reading, and a nested svg element comes back as
        /// another SvgRoot. Writing needs the choice identifier because polygon and polyline both
        /// map to SvgPolygon, so the object's type alone cannot tell which name to emit. When Items
        /// is assigned, ItemsElementName must get an array of the same length in matching order, or
        /// serialization fails.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("circle", typeof(SvgCircle))]
        [global::System.Xml.Serialization.XmlElementAttribute("defs", typeof(SvgDefinitions))]
        [global::System.Xml.Serialization.XmlElementAttribute("ellipse", typeof(SvgEllipse))]
        [global::System.Xml.Serialization.XmlElementAttribute("foreignObject", typeof(SvgForeignObject))]
        [global::System.Xml.Serialization.XmlElementAttribute("g", typeof(SvgGroup))]
        [global::System.Xml.Serialization.XmlElementAttribute("line", typeof(SvgLine))]
        [global::System.Xml.Serialization.XmlElementAttribute("path", typeof(SvgPath))]
        [global::System.Xml.Serialization.XmlElementAttribute("polygon", typeof(SvgPolygon))]
        [global::System.Xml.Serialization.XmlElementAttribute("polyline", typeof(SvgPolygon))]
        [global::System.Xml.Serialization.XmlElementAttribute("rect", typeof(SvgRect))]
        [global::System.Xml.Serialization.XmlElementAttribute("svg", typeof(SvgRoot))]
        [global::System.Xml.Serialization.XmlElementAttribute("symbol", typeof(SvgSymbol))]
        [global::System.Xml.Serialization.XmlElementAttribute("use", typeof(SvgReuse))]
        [global::System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps this array out of the markup, so the XmlElement name on it produces
        /// nothing; the serializer uses it only through XmlChoiceIdentifier on Items. On reading it
        /// is filled in step with Items, so a polyline child comes back as an SvgPolygon with a
        /// polyline entry here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg")]
    public partial class SvgCircle : SvgShapeBase {
        
        /// <summary>
        /// cx, cy and r have no Specified flags, so each is always written, 0 included. A circle
        /// read without one of them gets 0 for that value.
        /// </summary>
        private double cxField;
        
        private double cyField;
        
        private double rField;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double cx {
            get {
                return this.cxField;
            }
            set {
                this.cxField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double cy {
            get {
                return this.cyField;
            }
            set {
                this.cyField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double r {
            get {
                return this.rField;
            }
            set {
                this.rField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgEllipse))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgPath))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgLine))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgPolygon))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgCircle))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgRect))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgReuse))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgForeignObject))]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg")]
    public partial class SvgShapeBase : SvgElementBase {
        
        /// <summary>
        /// fill and stroke are strings with no flag. A null value omits the attribute, and any
        /// text, such as none, a color or a url(#id) reference, is written exactly as given.
        /// </summary>
        private string fillField;
        
        /// <summary>
        /// Setting fillopacity alone writes nothing; fillopacitySpecified must also be true. After
        /// reading, the flag is true only when the attribute was present, which tells an explicit 0
        /// apart from an absent value. Each later ...Specified field pairs with its value in the
        /// same way.
        /// </summary>
        private double fillopacityField;
        
        private bool fillopacityFieldSpecified;
        
        /// <summary>
        /// Enum attributes are written with the enum's XML names. A read value that matches no name
        /// makes deserialization fail instead of falling back to a default.
        /// </summary>
        private SvgLineCap strokelinecapField;
        
        private bool strokelinecapFieldSpecified;
        
        private SvgLineJoin strokelinejoinField;
        
        private bool strokelinejoinFieldSpecified;
        
        /// <summary>
        /// Stored as a bare number, so it is written without units. Text such as 2px cannot be held
        /// here and fails to parse on reading.
        /// </summary>
        private double strokewidthField;
        
        private bool strokewidthFieldSpecified;
        
        private string strokeField;
        
        private double strokeopacityField;
        
        private bool strokeopacityFieldSpecified;
        
        /// <summary>
        /// Kept as one string because SVG allows a list here. For example, 4 2 means 4 units drawn
        /// and 2 skipped. Null leaves the attribute out.
        /// </summary>
        private string strokedasharrayField;
        
        /// <summary>
        /// In SVG this offset shifts where the dash pattern starts along the path, so it only
        /// matters when strokedasharray is set.
        /// </summary>
        private double strokedashoffsetField;
        
        private bool strokedashoffsetFieldSpecified;
        
        /// <summary>
        /// SVG applies the miter limit only where lines meet with a miter join.
        /// </summary>
        private double strokemiterlimitField;
        
        private bool strokemiterlimitFieldSpecified;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string fill {
            get {
                return this.fillField;
            }
            set {
                this.fillField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("fill-opacity")]
        public double fillopacity {
            get {
                return this.fillopacityField;
            }
            set {
                this.fillopacityField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fillopacitySpecified {
            get {
                return this.fillopacityFieldSpecified;
            }
            set {
                this.fillopacityFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("stroke-linecap")]
        public SvgLineCap strokelinecap {
            get {
                return this.strokelinecapField;
            }
            set {
                this.strokelinecapField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool strokelinecapSpecified {
            get {
                return this.strokelinecapFieldSpecified;
            }
            set {
                this.strokelinecapFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("stroke-linejoin")]
        public SvgLineJoin strokelinejoin {
            get {
                return this.strokelinejoinField;
            }
            set {
                this.strokelinejoinField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool strokelinejoinSpecified {
            get {
                return this.strokelinejoinFieldSpecified;
            }
            set {
                this.strokelinejoinFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("stroke-width")]
        public double strokewidth {
            get {
                return this.strokewidthField;
            }
            set {
                this.strokewidthField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool strokewidthSpecified {
            get {
                return this.strokewidthFieldSpecified;
            }
            set {
                this.strokewidthFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string stroke {
            get {
                return this.strokeField;
            }
            set {
                this.strokeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("stroke-opacity")]
        public double strokeopacity {
            get {
                return this.strokeopacityField;
            }
            set {
                this.strokeopacityField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool strokeopacitySpecified {
            get {
                return this.strokeopacityFieldSpecified;
            }
            set {
                this.strokeopacityFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("stroke-dasharray")]
        public string strokedasharray {
            get {
                return this.strokedasharrayField;
            }
            set {
                this.strokedasharrayField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("stroke-dashoffset")]
        public double strokedashoffset {
            get {
                return this.strokedashoffsetField;
            }
            set {
                this.strokedashoffsetField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool strokedashoffsetSpecified {
            get {
                return this.strokedashoffsetFieldSpecified;
            }
            set {
                this.strokedashoffsetFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("stroke-miterlimit")]
        public double strokemiterlimit {
            get {
                return this.strokemiterlimitField;
            }
            set {
                this.strokemiterlimitField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool strokemiterlimitSpecified {
            get {
                return this.strokemiterlimitFieldSpecified;
            }
            set {
                this.strokemiterlimitFieldSpecified = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgShapeBase))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgEllipse))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgPath))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgLine))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgPolygon))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgCircle))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgRect))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgReuse))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgForeignObject))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgGroup))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgRoot))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgSymbol))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgMask))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(SvgClipPath))]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg")]
    public partial class SvgElementBase {
        
        /// <summary>
        /// Shared by every element type here, groups and the root included. It is written only when
        /// opacitySpecified is true, so a default 0 is not emitted by accident.
        /// </summary>
        private double opacityField;
        
        private bool opacityFieldSpecified;
        
        private string classField;
        
        private string transformField;
        
        private string clippathField;
        
        private string maskField;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double opacity {
            get {
                return this.opacityField;
            }
            set {
                this.opacityField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool opacitySpecified {
            get {
                return this.opacityFieldSpecified;
            }
            set {
                this.opacityFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        /// <summary>
        /// Raw SVG transform list, such as translate(10,20) scale(2), passed through without
        /// parsing or combining.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string transform {
            get {
                return this.transformField;
            }
            set {
                this.transformField = value;
            }
        }
        
        /// <summary>
        /// Maps to the hyphenated clip-path attribute. In SVG this and mask hold references such as
        /// url(#id), and they are kept here as plain text.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute("clip-path")]
        public string clippath {
            get {
                return this.clippathField;
            }
            set {
                this.clippathField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
            }
        }
    }
}
