namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg {
    
    /// <summary>
    /// The "defs" element: gradients, clip paths, masks and symbols that other elements refer to by id.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg")]
    public partial class SvgDefinitions {
        
        private object[] itemsField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("clipPath", typeof(SvgClipPath))]
        [global::System.Xml.Serialization.XmlElementAttribute("linearGradient", typeof(SvgLinearGradient))]
        [global::System.Xml.Serialization.XmlElementAttribute("mask", typeof(SvgMask))]
        [global::System.Xml.Serialization.XmlElementAttribute("radialGradient", typeof(SvgRadialGradient))]
        [global::System.Xml.Serialization.XmlElementAttribute("symbol", typeof(SvgSymbol))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
