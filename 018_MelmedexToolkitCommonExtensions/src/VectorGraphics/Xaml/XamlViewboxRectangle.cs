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
public class XamlViewboxRectangle {
    
    private XamlViewboxRectangleFill rectangleFillField;
    
    private double widthField;

    private bool widthFieldSpecified;

    private double heightField;

    private bool heightFieldSpecified;

    [System.Xml.Serialization.XmlElementAttribute("Rectangle.Fill", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public XamlViewboxRectangleFill RectangleFill {
        get {
            return this.rectangleFillField;
        }
        set {
            this.rectangleFillField = value;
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

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool WidthSpecified
    {
        get
        {
            return this.widthFieldSpecified;
        }
        set
        {
            this.widthFieldSpecified = value;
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
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool HeightSpecified
    {
        get
        {
            return this.heightFieldSpecified;
        }
        set
        {
            this.heightFieldSpecified = value;
        }
    }
}
}
