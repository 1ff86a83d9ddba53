using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml
{
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    [Serializable()]
public class XamlDrawingImage {
    private XamlDrawing drawingImageDrawingField;

    private string keyField;

    [XmlElement("DrawingImage.Drawing", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public XamlDrawing DrawingImageDrawing {
        get {
            return this.drawingImageDrawingField;
        }
        set {
            this.drawingImageDrawingField = value;
        }
    }
    
    [XmlAttribute()]
    public string Key {
        get {
            return this.keyField;
        }
        set {
            this.keyField = value;
        }
    }
}
}
