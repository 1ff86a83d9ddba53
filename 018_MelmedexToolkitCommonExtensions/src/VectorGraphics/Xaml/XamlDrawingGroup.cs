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
public class XamlDrawingGroup {
    private object[] itemsField;

    private ItemsChoiceType[] itemsElementNameField;

    private double opacityField;

    private bool opacityFieldSpecified;

    [XmlElement("DrawingCollection", typeof(XamlDrawingGroup), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [XmlElement("DrawingGroup", typeof(XamlDrawingGroup), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [XmlElement("DrawingGroup.Children", typeof(XamlDrawingGroup), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [XmlElement("DrawingGroup.ClipGeometry", typeof(XamlGeometryProperty), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [XmlElement("DrawingGroup.Transform", typeof(XamlTransform), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [XmlElement("GeometryDrawing", typeof(XamlGeometryDrawing), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [XmlChoiceIdentifier("ItemsElementName")]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    [XmlElement("ItemsElementName")]
    [XmlIgnore()]
    public ItemsChoiceType[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
        }
    }
    
    [XmlAttribute()]
    public double Opacity {
        get {
            return this.opacityField;
        }
        set {
            this.opacityField = value;
        }
    }

    [XmlIgnore()]
    public bool OpacitySpecified
    {
        get
        {
            return this.opacityFieldSpecified;
        }
        set
        {
            this.opacityFieldSpecified = value;
        }
    }

}
}
