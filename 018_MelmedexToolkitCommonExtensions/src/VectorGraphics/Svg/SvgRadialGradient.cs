namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg {
    
    /// <summary>
    /// The "radialGradient" element; its stops are the stop children.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg")]
    public partial class SvgRadialGradient {
        
        private SvgGradientStop[] itemsField;
        
        private string idField;
        
        private double cxField;
        
        private bool cxFieldSpecified;
        
        private double cyField;
        
        private bool cyFieldSpecified;
        
        private double fxField;
        
        private bool fxFieldSpecified;
        
        private double fyField;
        
        private bool fyFieldSpecified;
        
        private double rField;
        
        private bool rFieldSpecified;
        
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
        public double cx {
            get {
                return this.cxField;
            }
            set {
                this.cxField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cxSpecified {
            get {
                return this.cxFieldSpecified;
            }
            set {
                this.cxFieldSpecified = value;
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
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cySpecified {
            get {
                return this.cyFieldSpecified;
            }
            set {
                this.cyFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double fx {
            get {
                return this.fxField;
            }
            set {
                this.fxField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fxSpecified {
            get {
                return this.fxFieldSpecified;
            }
            set {
                this.fxFieldSpecified = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double fy {
            get {
                return this.fyField;
            }
            set {
                this.fyField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fySpecified {
            get {
                return this.fyFieldSpecified;
            }
            set {
                this.fyFieldSpecified = value;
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
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rSpecified {
            get {
                return this.rFieldSpecified;
            }
            set {
                this.rFieldSpecified = value;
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
