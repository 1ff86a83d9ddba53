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
public class XamlDashStyleProperty {
    
    private XamlDashStyle dashStyleField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public XamlDashStyle DashStyle {
        get {
            return this.dashStyleField;
        }
        set {
            this.dashStyleField = value;
        }
    }
}
}
