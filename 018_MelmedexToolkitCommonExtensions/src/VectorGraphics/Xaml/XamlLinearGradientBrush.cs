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
public class XamlLinearGradientBrush : XamlGradientStopCollection {
    
    private object[] items1Field;
    
    private string startPointField;
    
    private string endPointField;

    private XamlGradientMappingMode mappingModeField;

    private bool mappingModeFieldSpecified;
    
    private string transformField;
    
    [XmlElement("LinearGradientBrush.GradientStops", typeof(XamlGradientStopCollection), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [XmlElement("LinearGradientBrush.Transform", typeof(XamlTransformGroup), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public object[] Items1 {
        get {
            return this.items1Field;
        }
        set {
            this.items1Field = value;
        }
    }
    
    [XmlAttribute()]
    public string StartPoint {
        get {
            return this.startPointField;
        }
        set {
            this.startPointField = value;
        }
    }
    
    [XmlAttribute()]
    public string EndPoint {
        get {
            return this.endPointField;
        }
        set {
            this.endPointField = value;
        }
    }

    [XmlAttribute()]
    public XamlGradientMappingMode MappingMode {
        get {
            return this.mappingModeField;
        }
        set {
            this.mappingModeField = value;
        }
    }

    [XmlIgnore()]
    public bool MappingModeSpecified
    {
        get
        {
            return this.mappingModeFieldSpecified;
        }
        set
        {
            this.mappingModeFieldSpecified = value;
        }
    }
    
    [XmlAttribute()]
    public string Transform {
        get {
            return this.transformField;
        }
        set {
            this.transformField = value;
        }
    }
}
}
