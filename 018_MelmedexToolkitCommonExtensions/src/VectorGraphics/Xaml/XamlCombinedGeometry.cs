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
public class XamlCombinedGeometry {
    private XamlGeometryCombineMode geometryCombineModeField;

    private bool geometryCombineModeFieldSpecified;

    private string geometry1Field;

    private string geometry2Field;

    [XmlAttribute()]
    public XamlGeometryCombineMode GeometryCombineMode {
        get {
            return this.geometryCombineModeField;
        }
        set {
            this.geometryCombineModeField = value;
        }
    }

    [XmlIgnore()]
    public bool GeometryCombineModeSpecified
    {
        get
        {
            return this.geometryCombineModeFieldSpecified;
        }
        set
        {
            this.geometryCombineModeFieldSpecified = value;
        }
    }

    [XmlAttribute()]
    public string Geometry1 {
        get {
            return this.geometry1Field;
        }
        set {
            this.geometry1Field = value;
        }
    }
    
    [XmlAttribute()]
    public string Geometry2 {
        get {
            return this.geometry2Field;
        }
        set {
            this.geometry2Field = value;
        }
    }
}
}
