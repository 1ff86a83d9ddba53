namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg {
    
    /// <summary>
    /// Values of the stroke-linejoin attribute.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg")]
    public enum SvgLineJoin {
        
        miter,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("miter-clip")]
        miterclip,
        
        round,
        
        bevel,
    }
}
