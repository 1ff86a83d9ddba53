namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg {
    
    /// <summary>
    /// The "ellipse" element.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg")]
    public partial class SvgEllipse : SvgShapeBase {
        
        private double cxField;
        
        private double cyField;
        
        private double rxField;
        
        private double ryField;
        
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
        public double rx {
            get {
                return this.rxField;
            }
            set {
                this.rxField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double ry {
            get {
                return this.ryField;
            }
            set {
                this.ryField = value;
            }
        }
    }
}
