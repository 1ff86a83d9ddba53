using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml
{
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    [System.Serializable()]
public class XamlDrawingBrush {
    private XamlDrawing drawingBrushDrawingField;

    [System.Xml.Serialization.XmlElementAttribute("DrawingBrush.Drawing", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public XamlDrawing DrawingBrushDrawing {
        get {
            return this.drawingBrushDrawingField;
        }
        set {
            this.drawingBrushDrawingField = value;
        }
    }
}
}
