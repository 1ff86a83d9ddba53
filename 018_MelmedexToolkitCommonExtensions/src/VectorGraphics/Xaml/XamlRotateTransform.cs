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
public class XamlRotateTransform {
    
    private string angleField;
    
    [XmlAttribute()]
    public string Angle {
        get {
            return this.angleField;
        }
        set {
            this.angleField = value;
        }
    }
}
}
