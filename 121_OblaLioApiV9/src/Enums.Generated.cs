/*
 * Declares the option enums, two delegates and a set of material property key strings shared
 * across the V9 API namespace. These types carry no behavior; other API members take them to pick
 * modes, formats and styles. Where no explicit value is given, members are numbered from zero in
 * declaration order, so reordering or inserting members changes any integer a caller has cast or
 * stored.
 */
namespace OblaLio.Api.V9
{
    public enum ImportCompleteness
    {
        Structure,
        StructureAndRendering,
        StructureAndRenderingWithBackup,
        Everything
    }

    public enum InteractionMode
    {
        Sketch,
        Section,
        Solid
    }

    public enum LayoutGridDisplay
    {
        OneAxis,
        TwoAxes
    }

    public enum LineStyle
    {
        Solid,
        Hidden,
        Dashed,
        Dotted,
        Chained,
        Phantom
    }

    public enum LineWeightType
    {
        Numeric,
        Thick,
        Thin,
        ThickThinThick,
        ThickMissingThick
    }

    /// <summary>
    /// Returns a value of the same type it receives, so one mapper's result can be fed straight
    /// into the next.
    /// </summary>
    internal delegate TEvaluation Mapper<TEvaluation>(TEvaluation obj, IEvaluation root);

    /// <summary>
    /// The values are const, so each calling assembly gets its own compiled-in copy; a changed
    /// string reaches those callers only after they are rebuilt.
    /// </summary>
    public static class MaterialPropertyId
    {
        public const string Density = "General.Density.Mass";
        public const string TensileStrength = "Nonlinear.vonMises.Ultimate";
        public const string ElasticModulus = "Linear.Isotropic.Emodulus";
        public const string ShearModulus = "Linear.Isotropic.Gmodulus";
        public const string PoissonsRatio = "Linear.Isotropic.Poisson";
        public const string ThermalConductivity = "Heat.Iso.Conduction";
        public const string SpecificHeat = "Heat.Iso.Cp";
    }

    public enum Panel
    {
        Structure,
        Selection,
        Layers,
        Groups,
        Views,
        Options,
        Properties
    }

    public enum ParasolidVersion
    {
        /// <summary>
        /// Each value equals the number in its name, so (int)ParasolidVersion.V24 is 24, and the
        /// newest-first order does not change the values.
        /// </summary>
        V24 = 24,
        V23 = 23,
        V22 = 22,
        V21 = 21,
        V20 = 20,
        V19 = 19,
        V18 = 18,
        V17 = 17,
        V16 = 16,
        V15 = 15,
        V14 = 14,
        V13 = 13,
        V12 = 12
    }

    public enum PartExportFormat
    {
        CatiaV5Part,
        CatiaV5Assembly,
        CatiaV5Graphics,
        Iges,
        Step,
        Vda,
        JtOpen,
        ParasolidText,
        ParasolidBinary,
        AcisText,
        AcisBinary,
        Rhino,
        Pdf,
        SketchUp
    }

    public enum PixelDepth
    {
        Depth16,
        Depth24,
        Depth32
    }

    public enum PointType
    {
        StartPoint,
        EndPoint,
        MidPoint,
        Center,
        /// <summary>
        /// None is declared last, so its value is 4 and default(PointType) is StartPoint, not None.
        /// </summary>
        None
    }

    public enum SectionAnchor
    {
        Centroid,
        ShearCenter,
        Location
    }

    public enum StatusMessageType
    {
        Error,
        Warning,
        Information
    }

    public enum SymbolSizeType
    {
        Scale,
        Height
    }

    /// <summary>
    /// In code inside this namespace, the simple name Task binds to this parameterless void
    /// delegate before any type imported by a using directive outside the namespace.
    /// </summary>
    public delegate void Task();

    public enum TextAlignment
    {
        Left,
        Center,
        Right
    }

    public enum TextFit
    {
        None,
        Wrap,
        Scale,
        Stretch
    }

    public enum TextPoint
    {
        LeftSide,
        TopSide,
        RightSide,
        BottomSide,
        TopLeftCorner,
        TopRightCorner,
        BottomLeftCorner,
        BottomRightCorner,
        Center
    }

    public enum UnitsSystem
    {
        Metric,
        Imperial
    }

    /// <summary>
    /// As with Task, the simple name ValueType inside this namespace binds to this enum rather than
    /// System.ValueType.
    /// </summary>
    public enum ValueType
    {
        Absolute,
        Relative
    }

    public enum VideoCapture
    {
        Window,
        Application,
        Screen
    }

    public enum WindowExportFormat
    {
        AutoCadDwg,
        AutoCadDxf,
        Vrml,
        Xaml,
        Stl,
        Bmp,
        Jpeg,
        Png,
        Obj,
        Tiff,
        Gif,
        Bip
    }
}
