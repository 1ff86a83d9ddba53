namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg {
    
    /// <summary>
    /// The "line" element.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg")]
    public partial class SvgLine : SvgShapeBase {
        
        private double x1Field;
        
        private double y1Field;
        
        private double x2Field;
        
        private double y2Field;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double x1 {
            get {
                return this.x1Field;
            }
            set {
                this.x1Field = value;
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
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double x2 {
            get {
                return this.x2Field;
            }
            set {
                this.x2Field = value;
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
    }
}
