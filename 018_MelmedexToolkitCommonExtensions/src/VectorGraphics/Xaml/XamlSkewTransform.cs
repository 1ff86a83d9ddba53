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
public class XamlSkewTransform {
    
    private string angleXField;
    
    private string angleYField;
    
    [XmlAttribute()]
    public string AngleX {
        get {
            return this.angleXField;
        }
        set {
            this.angleXField = value;
        }
    }
    
    [XmlAttribute()]
    public string AngleY {
        get {
            return this.angleYField;
        }
        set {
            this.angleYField = value;
        }
    }
}
}
