using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml
{
    /// <summary>
    /// The MappingMode of a XAML gradient brush; members are named as the attribute values of XAML's BrushMappingMode.
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable()]
public enum XamlGradientMappingMode {
    Absolute,

    RelativeToBoundingBox,
}
}
