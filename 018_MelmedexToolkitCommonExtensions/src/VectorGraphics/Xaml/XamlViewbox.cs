using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml
{
    [GeneratedCode("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlRoot("Viewbox", Namespace = "", IsNullable = false)]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    [System.Serializable()]
public class XamlViewbox {
    
    private XamlViewboxRectangle rectangleField;
    
    private double widthField;
    
    private double heightField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public XamlViewboxRectangle Rectangle {
        get {
            return this.rectangleField;
        }
        set {
            this.rectangleField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double Width {
        get {
            return this.widthField;
        }
        set {
            this.widthField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double Height {
        get {
            return this.heightField;
        }
        set {
            this.heightField = value;
        }
    }
}
}
