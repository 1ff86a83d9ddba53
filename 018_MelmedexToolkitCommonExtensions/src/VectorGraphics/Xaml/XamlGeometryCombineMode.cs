using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml
{
    /// <summary>
    /// The GeometryCombineMode of a XAML CombinedGeometry; members are named as the attribute values of XAML's GeometryCombineMode.
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable()]
public enum XamlGeometryCombineMode {
    Union,

    Intersect,

    Xor,

    Exclude,
}
}
