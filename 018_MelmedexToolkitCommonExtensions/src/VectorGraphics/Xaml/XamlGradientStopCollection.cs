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
    [System.Serializable()]
[XmlInclude(typeof(XamlLinearGradientBrush))]
[XmlInclude(typeof(XamlRadialGradientBrush))]
public class XamlGradientStopCollection {
    private object[] itemsField;

    [XmlElement("GradientStop", typeof(XamlGradientStop), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [XmlElement("GradientStopCollection", typeof(XamlGradientStopCollection), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
}
}
