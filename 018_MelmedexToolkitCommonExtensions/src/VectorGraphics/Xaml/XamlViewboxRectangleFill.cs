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
public class XamlViewboxRectangleFill {
    private XamlDrawingBrush drawingBrushField;

    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public XamlDrawingBrush DrawingBrush {
        get {
            return this.drawingBrushField;
        }
        set {
            this.drawingBrushField = value;
        }
    }
}
}
