namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg {
    
    /// <summary>
    /// The "linearGradient" element; its stops are the stop children.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg")]
    public partial class SvgLinearGradient {
        
        private SvgGradientStop[] itemsField;
        
        private string idField;
        
        private double x1Field;
        
        private bool x1FieldSpecified;
        
        private double y1Field;
        
        private bool y1FieldSpecified;
        
        private double x2Field;
        
        private bool x2FieldSpecified;
        
        private double y2Field;
        
        private bool y2FieldSpecified;
        
        private SvgGradientUnits gradientUnitsField;
        
        private bool gradientUnitsFieldSpecified;
        
        private string gradientTransformField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("stop")]
        public SvgGradientStop[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double x1 {
            get {
                return this.x1Field;
            }
            set {
                this.x1Field = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool x1Specified {
            get {
                return this.x1FieldSpecified;
            }
            set {
                this.x1FieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double y1 {
            get {
                return this.y1Field;
            }
            set {
                this.y1Field = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool y1Specified {
            get {
                return this.y1FieldSpecified;
            }
            set {
                this.y1FieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double x2 {
            get {
                return this.x2Field;
            }
            set {
                this.x2Field = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool x2Specified {
            get {
                return this.x2FieldSpecified;
            }
            set {
                this.x2FieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double y2 {
            get {
                return this.y2Field;
            }
            set {
                this.y2Field = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool y2Specified {
            get {
                return this.y2FieldSpecified;
            }
            set {
                this.y2FieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public SvgGradientUnits gradientUnits {
            get {
                return this.gradientUnitsField;
            }
            set {
                this.gradientUnitsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gradientUnitsSpecified {
            get {
                return this.gradientUnitsFieldSpecified;
            }
            set {
                this.gradientUnitsFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string gradientTransform {
            get {
                return this.gradientTransformField;
            }
            set {
                this.gradientTransformField = value;
            }
        }
    }
}
