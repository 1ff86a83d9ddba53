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
public class XamlGradientStop {
    private string colorField;

    private double offsetField;

    private bool offsetFieldSpecified;

    [XmlAttribute()]
    public string Color {
        get {
            return this.colorField;
        }
        set {
            this.colorField = value;
        }
    }
    
    [XmlAttribute()]
    public double Offset {
        get {
            return this.offsetField;
        }
        set {
            this.offsetField = value;
        }
    }

    [XmlIgnore()]
    public bool OffsetSpecified
    {
        get
        {
            return this.offsetFieldSpecified;
        }
        set
        {
            this.offsetFieldSpecified = value;
        }
    }
}
}
