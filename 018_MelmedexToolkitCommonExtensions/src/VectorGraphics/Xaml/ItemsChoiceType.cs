using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml
{
    /// <summary>
    /// The element names of <see cref="XamlDrawingGroup.Items"/>: entry i of ItemsElementName names the element of entry i of Items.
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable()]
    [XmlType(IncludeInSchema = false)]
public enum ItemsChoiceType {
    DrawingCollection,

    DrawingGroup,

    [XmlEnum("DrawingGroup.Children")]
    DrawingGroupChildren,

    [XmlEnum("DrawingGroup.ClipGeometry")]
    DrawingGroupClipGeometry,

    [XmlEnum("DrawingGroup.Transform")]
    DrawingGroupTransform,

    GeometryDrawing,
}
}
