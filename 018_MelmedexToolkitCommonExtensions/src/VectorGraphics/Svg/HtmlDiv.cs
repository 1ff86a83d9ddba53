namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg {
    
    /// <summary>
    /// The XHTML "div" element that a foreignObject holds: style is its CSS text, Text its text content.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/1999/xhtml")]
    public partial class HtmlDiv {
        
        private string styleField;
        
        private string[] textField;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }
}
