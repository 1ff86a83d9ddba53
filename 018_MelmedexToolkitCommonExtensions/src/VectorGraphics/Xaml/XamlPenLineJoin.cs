using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml
{
    /// <summary>
    /// The LineJoin of a XAML Pen; members are named as the attribute values of XAML's PenLineJoin, then MiterClipped, which the SVG conversion maps to miter-clip.
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable()]
public enum XamlPenLineJoin {
    Miter,

    Bevel,

    Round,

    MiterClipped,
}
}
