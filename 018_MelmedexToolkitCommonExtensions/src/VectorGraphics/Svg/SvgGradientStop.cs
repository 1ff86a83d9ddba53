namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg {
    
    /// <summary>
    /// The "stop" element of a gradient.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg")]
    public partial class SvgGradientStop {
        
        private string offsetField;
        
        private string stopcolorField;
        
        private double stopopacityField;
        
        private bool stopopacityFieldSpecified;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("stop-color")]
        public string stopcolor {
            get {
                return this.stopcolorField;
            }
            set {
                this.stopcolorField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute("stop-opacity")]
        public double stopopacity {
            get {
                return this.stopopacityField;
            }
            set {
                this.stopopacityField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stopopacitySpecified {
            get {
                return this.stopopacityFieldSpecified;
            }
            set {
                this.stopopacityFieldSpecified = value;
            }
        }
    }
}
