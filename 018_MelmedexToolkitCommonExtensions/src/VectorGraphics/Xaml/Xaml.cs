/*
 * Maps XAML drawing markup, a ResourceDictionary of DrawingImage entries with geometries, pens,
 * brushes, transforms and path figures, onto plain objects that XmlSerializer reads and writes.
 * Types nest the way the markup does. A property element such as GeometryDrawing.Pen or Pen.Brush
 * becomes a wrapper class whose member holds the actual Pen or brush element. Members that accept
 * several element kinds are typed object, and the element name is chosen from the runtime type of
 * the value. Most values, points included, stay as strings, while every double and enum attribute
 * has a ...Specified flag that must be true for the value to be written.
 */
namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlTranslateTransform {
        
        /// <summary>
        /// Offsets stay as strings, so they are neither converted nor validated. A null one is left
        /// out of the markup.
        /// </summary>
        private string xField;
        
        private string yField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlRadialGradientBrush : XamlGradientStopCollection {
        
        /// <summary>
        /// Property elements nested inside the brush, kept in document order. The two element names
        /// map to different types, so the runtime type of each entry decides whether it is written
        /// as RadialGradientBrush.GradientStops or RadialGradientBrush.Transform. An entry of any
        /// other type makes serialization fail.
        /// </summary>
        private object[] items1Field;
        
        /// <summary>
        /// Center, the radii and GradientOrigin are kept as text, for example 0.5,0.5. How they are
        /// read depends on MappingMode, and nothing here converts them.
        /// </summary>
        private string centerField;
        
        private string radiusXField;
        
        private string radiusYField;
        
        private string gradientOriginField;
        
        /// <summary>
        /// Written only when MappingModeSpecified is true. On reading, an absent attribute leaves
        /// the flag false and this field at the enum's default value.
        /// </summary>
        private XamlGradientMappingMode mappingModeField;
        
        private bool mappingModeFieldSpecified;
        
        /// <summary>
        /// Attribute form of the brush transform, held as text. The element form goes through
        /// Items1 instead.
        /// </summary>
        private string transformField;

        [System.Xml.Serialization.XmlElementAttribute("RadialGradientBrush.GradientStops", typeof(XamlGradientStopCollection), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("RadialGradientBrush.Transform", typeof(XamlTransformGroup), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] Items1 {
            get {
                return this.items1Field;
            }
            set {
                this.items1Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Center {
            get {
                return this.centerField;
            }
            set {
                this.centerField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RadiusX {
            get {
                return this.radiusXField;
            }
            set {
                this.radiusXField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RadiusY {
            get {
                return this.radiusYField;
            }
            set {
                this.radiusYField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GradientOrigin {
            get {
                return this.gradientOriginField;
            }
            set {
                this.gradientOriginField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public XamlGradientMappingMode MappingMode {
            get {
                return this.mappingModeField;
            }
            set {
                this.mappingModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MappingModeSpecified {
            get {
                return this.mappingModeFieldSpecified;
            }
            set {
                this.mappingModeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Transform {
            get {
                return this.transformField;
            }
            set {
                this.transformField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlSolidColorBrush {
        
        /// <summary>
        /// Color text, such as #FF0000 or a named color, passed through as written.
        /// </summary>
        private string colorField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlBrushProperty {
        
        /// <summary>
        /// Holds one brush, and its runtime type picks the element name among LinearGradientBrush,
        /// RadialGradientBrush and SolidColorBrush. When it is null, the enclosing property element
        /// is written with no child.
        /// </summary>
        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("LinearGradientBrush", typeof(XamlLinearGradientBrush), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("RadialGradientBrush", typeof(XamlRadialGradientBrush), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("SolidColorBrush", typeof(XamlSolidColorBrush), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlPen {
        
        /// <summary>
        /// Element form of the pen's brush: a Pen.Brush element wrapping one brush element. Brush
        /// below is the attribute form and carries only text, such as a color.
        /// </summary>
        private XamlBrushProperty penBrushField;
        
        /// <summary>
        /// Written as a Pen.DashStyle property element when non-null and left out when null.
        /// </summary>
        private XamlDashStyleProperty penDashStyleField;
        
        private string brushField;
        
        /// <summary>
        /// Each cap, join, thickness and miter limit is written only when its Specified flag is
        /// set. A pen read without Thickness therefore reports ThicknessSpecified as false rather
        /// than a real thickness of 0.
        /// </summary>
        private XamlPenLineCap startLineCapField;
        
        private bool startLineCapFieldSpecified;
        
        private XamlPenLineCap endLineCapField;
        
        private bool endLineCapFieldSpecified;
        
        private XamlPenLineJoin lineJoinField;
        
        private bool lineJoinFieldSpecified;
        
        /// <summary>
        /// A bare number with no unit text, which is why it is a double here and not a string like
        /// the point values.
        /// </summary>
        private double thicknessField;
        
        private bool thicknessFieldSpecified;
        
        private double miterLimitField;
        
        private bool miterLimitFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("Pen.Brush", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XamlBrushProperty PenBrush {
            get {
                return this.penBrushField;
            }
            set {
                this.penBrushField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Pen.DashStyle", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XamlDashStyleProperty PenDashStyle {
            get {
                return this.penDashStyleField;
            }
            set {
                this.penDashStyleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Brush {
            get {
                return this.brushField;
            }
            set {
                this.brushField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public XamlPenLineCap StartLineCap {
            get {
                return this.startLineCapField;
            }
            set {
                this.startLineCapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartLineCapSpecified {
            get {
                return this.startLineCapFieldSpecified;
            }
            set {
                this.startLineCapFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public XamlPenLineCap EndLineCap {
            get {
                return this.endLineCapField;
            }
            set {
                this.endLineCapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndLineCapSpecified {
            get {
                return this.endLineCapFieldSpecified;
            }
            set {
                this.endLineCapFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public XamlPenLineJoin LineJoin {
            get {
                return this.lineJoinField;
            }
            set {
                this.lineJoinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LineJoinSpecified {
            get {
                return this.lineJoinFieldSpecified;
            }
            set {
                this.lineJoinFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Thickness {
            get {
                return this.thicknessField;
            }
            set {
                this.thicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThicknessSpecified {
            get {
                return this.thicknessFieldSpecified;
            }
            set {
                this.thicknessFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MiterLimit {
            get {
                return this.miterLimitField;
            }
            set {
                this.miterLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MiterLimitSpecified {
            get {
                return this.miterLimitFieldSpecified;
            }
            set {
                this.miterLimitFieldSpecified = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlPenProperty {
        
        /// <summary>
        /// The serializer names this element Pen after the property. The wrapper supplies the
        /// nesting XAML uses, where GeometryDrawing.Pen contains a Pen child element rather than
        /// pen attributes.
        /// </summary>
        private XamlPen penField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XamlPen Pen {
            get {
                return this.penField;
            }
            set {
                this.penField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlGeometryDrawing {
        
        /// <summary>
        /// The brush and the geometry can each be given as a property element here or as the Brush
        /// or Geometry attribute below, while the pen has only the element form. The serializer
        /// writes every non-null member, so setting both forms of one value writes both.
        /// </summary>
        private XamlPenProperty geometryDrawingPenField;
        
        private XamlBrushProperty geometryDrawingBrushField;
        
        private XamlGeometryProperty geometryDrawingGeometryField;
        
        /// <summary>
        /// Read and written as a child element named CircularGradient.GradientStops.
        /// </summary>
        private XamlGradientStopCollection circularGradientGradientStopsField;
        
        private string brushField;
        
        /// <summary>
        /// Geometry as text, such as path markup M0,0 L10,0 L10,10 Z, kept unparsed.
        /// </summary>
        private string geometryField;

        [System.Xml.Serialization.XmlElementAttribute("GeometryDrawing.Pen", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XamlPenProperty GeometryDrawingPen {
            get {
                return this.geometryDrawingPenField;
            }
            set {
                this.geometryDrawingPenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("GeometryDrawing.Brush", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XamlBrushProperty GeometryDrawingBrush {
            get {
                return this.geometryDrawingBrushField;
            }
            set {
                this.geometryDrawingBrushField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("GeometryDrawing.Geometry", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XamlGeometryProperty GeometryDrawingGeometry {
            get {
                return this.geometryDrawingGeometryField;
            }
            set {
                this.geometryDrawingGeometryField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CircularGradient.GradientStops", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XamlGradientStopCollection CircularGradientGradientStops {
            get {
                return this.circularGradientGradientStopsField;
            }
            set {
                this.circularGradientGradientStopsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Brush {
            get {
                return this.brushField;
            }
            set {
                this.brushField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Geometry {
            get {
                return this.geometryField;
            }
            set {
                this.geometryField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlTransform {
        
        /// <summary>
        /// Holds one transform, and the runtime type picks which of the six element names is used.
        /// Assigning an object of any other type makes serialization fail.
        /// </summary>
        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("MatrixTransform", typeof(XamlMatrixTransform), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("RotateTransform", typeof(XamlRotateTransform), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("ScaleTransform", typeof(XamlScaleTransform), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("SkewTransform", typeof(XamlSkewTransform), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("TransformGroup", typeof(XamlTransformGroup), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("TranslateTransform", typeof(XamlTranslateTransform), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlLineGeometry {
        
        /// <summary>
        /// Endpoints are held as point text, such as 0,0 and 10,10.
        /// </summary>
        private string startPointField;
        
        private string endPointField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StartPoint {
            get {
                return this.startPointField;
            }
            set {
                this.startPointField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EndPoint {
            get {
                return this.endPointField;
            }
            set {
                this.endPointField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlEllipseGeometry {
        
        /// <summary>
        /// RadiusX and RadiusY are numbers that are written only when their Specified flags are
        /// set, while Center stays text. An ellipse with only Center set writes no radii at all.
        /// </summary>
        private double radiusXField;
        
        private bool radiusXFieldSpecified;
        
        private double radiusYField;
        
        private bool radiusYFieldSpecified;
        
        private string centerField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RadiusX {
            get {
                return this.radiusXField;
            }
            set {
                this.radiusXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RadiusXSpecified {
            get {
                return this.radiusXFieldSpecified;
            }
            set {
                this.radiusXFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RadiusY {
            get {
                return this.radiusYField;
            }
            set {
                this.radiusYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RadiusYSpecified {
            get {
                return this.radiusYFieldSpecified;
            }
            set {
                this.radiusYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Center {
            get {
                return this.centerField;
            }
            set {
                this.centerField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlBezierSegment {
        
        /// <summary>
        /// In XAML, Point1 and Point2 are the control points and Point3 the end point of a cubic
        /// curve. The curve starts where the previous segment ended, or at the figure's StartPoint.
        /// </summary>
        private string point1Field;
        
        private string point2Field;
        
        private string point3Field;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Point1 {
            get {
                return this.point1Field;
            }
            set {
                this.point1Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Point2 {
            get {
                return this.point2Field;
            }
            set {
                this.point2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Point3 {
            get {
                return this.point3Field;
            }
            set {
                this.point3Field = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlLineSegment {
        
        /// <summary>
        /// The line runs from the current point to this point, given as point text.
        /// </summary>
        private string pointField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlPathFigure {
        
        /// <summary>
        /// Segments in drawing order. An entry written as PathFigure.Segments is itself a
        /// XamlPathFigure, so that property element is modelled with this same class and its Items
        /// hold the nested segments. Each of the three element names has its own type, so the
        /// runtime type alone selects the name.
        /// </summary>
        private object[] itemsField;
        
        private string startPointField;
        
        /// <summary>
        /// IsClosed is a string, so text such as True passes through unchanged instead of going
        /// through XML Schema boolean parsing, which accepts only true, false, 1 and 0.
        /// </summary>
        private string isClosedField;

        [System.Xml.Serialization.XmlElementAttribute("BezierSegment", typeof(XamlBezierSegment), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("LineSegment", typeof(XamlLineSegment), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("PathFigure.Segments", typeof(XamlPathFigure), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StartPoint {
            get {
                return this.startPointField;
            }
            set {
                this.startPointField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IsClosed {
            get {
                return this.isClosedField;
            }
            set {
                this.isClosedField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlPathGeometryFigures {
        
        private XamlPathFigure pathFigureField;

        /// <summary>
        /// The serializer names this element PathFigure after the property. The member holds a
        /// single figure, so the class has no place for more than one.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XamlPathFigure PathFigure {
            get {
                return this.pathFigureField;
            }
            set {
                this.pathFigureField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class XamlPathGeometry {
        
        private XamlPathGeometryFigures pathGeometryFiguresField;
        
        /// <summary>
        /// Attribute form of the figures as path markup text. PathGeometryFigures is the element
        /// form, and both are written if both are set.
        /// </summary>
        private string figuresField;

        [System.Xml.Serialization.XmlElementAttribute("PathGeometry.Figures", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XamlPathGeometryFigures PathGeometryFigures {
            get {
                return this.pathGeometryFiguresField;
            }
            set {
                this.pathGeometryFiguresField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Figures {
            get {
                return this.figuresField;
            }
            set {
                this.figuresField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("ResourceDictionary", Namespace="", IsNullable=false)]
    public partial class XamlResourceDictionary {
        
        /// <summary>
        /// XmlRoot with an empty namespace makes the serializer expect and write a
        /// ResourceDictionary root element in no namespace. Each DrawingImage is a direct child
        /// with no wrapper element. Reading collects every DrawingImage child in order, and a null
        /// array writes an empty dictionary.
        /// </summary>
        private XamlDrawingImage[] itemsField;

        [System.Xml.Serialization.XmlElementAttribute("DrawingImage", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XamlDrawingImage[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
