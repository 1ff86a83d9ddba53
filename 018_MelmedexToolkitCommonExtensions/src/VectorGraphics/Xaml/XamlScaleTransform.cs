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
public class XamlScaleTransform {
    
    private string scaleXField;
    
    private string scaleYField;
    
    [XmlAttribute()]
    public string ScaleX {
        get {
            return this.scaleXField;
        }
        set {
            this.scaleXField = value;
        }
    }
    
    [XmlAttribute()]
    public string ScaleY {
        get {
            return this.scaleYField;
        }
        set {
            this.scaleYField = value;
        }
    }
}
}
