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
public class XamlDashStyle {
    
    private string dashesField;
    
    [XmlAttribute()]
    public string Dashes {
        get {
            return this.dashesField;
        }
        set {
            this.dashesField = value;
        }
    }
}
}
