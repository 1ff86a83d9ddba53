using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml
{
    /// <summary>
    /// The StartLineCap and EndLineCap of a XAML Pen; members are named as the attribute values of XAML's PenLineCap.
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable()]
public enum XamlPenLineCap {
    Flat,

    Square,

    Round,

    Triangle,
}
}
