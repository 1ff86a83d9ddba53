namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics {
    
    /// <summary>
    /// The element names of <see cref="Svg.SvgGroup.Items"/>: entry i of ItemsElementName names the element of entry i of Items.
    /// It stands in this namespace, above Svg and Xaml, so that code using both finds this one and the Xaml
    /// drawing classes find their own <see cref="Xaml.ItemsChoiceType"/> first.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/svg", IncludeInSchema=false)]
    public enum ItemsChoiceType {
        
        circle,
        
        defs,
        
        ellipse,
        
        foreignObject,
        
        g,
        
        line,
        
        path,
        
        polygon,
        
        polyline,
        
        rect,
        
        svg,
        
        symbol,
        
        use,
    }
}
