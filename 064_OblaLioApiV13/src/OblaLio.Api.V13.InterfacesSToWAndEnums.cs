/*
 * Declares the public contract of the V13 API layer as interfaces, enums, constants and delegates,
 * with no method bodies. The document-object interfaces share one shape: a Moniker typed to the
 * interface itself, a Master returning a concrete class, an Original, and three GetOccurrence
 * overloads. Derived interfaces redeclare these members, and the Shape and Geometry members, with
 * narrower types. An implementing class therefore supplies several same-named members that differ
 * only in return type, at least one set of them explicitly. The Flags enums combine with bitwise
 * OR, and each plain enum pins explicit numeric values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
namespace OblaLio.Api.V13
{
    /// <summary>
    /// Extends IWireCurve and redeclares Moniker, Master, Original and GetOccurrence with
    /// ISectionCurve types. These differ from the IWireCurve members only by return type, so an
    /// implementing class must implement one of the two sets explicitly. Callers holding an
    /// IWireCurve reference get the wire-curve-typed results, and callers holding an ISectionCurve
    /// reference get the section-typed ones. The repeated base list is redundant for the compiler,
    /// because interface inheritance is transitive. Listing the bases again changes nothing about
    /// what an implementer must supply.
    /// </summary>
    public interface ISectionCurve : IWireCurve, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V13.Geometry.IHasTrimmedCurve, OblaLio.Api.V13.Geometry.IHasTrimmedGeometry, IHasShape, OblaLio.Api.V13.Geometry.IHasCurveShape
    {
        Moniker<ISectionCurve> Moniker
        {
            get;
        }
        #region Topology
        SectionCurve Master
        {
            get;
        }
        ISectionCurve Original
        {
            get;
        }
        /// <summary>
        /// The three overloads take the same query in three forms: a list of Instance objects, one
        /// Instance, or another document object. Overload resolution picks one by the argument's
        /// static type at compile time. A bare null argument is ambiguous between the list and
        /// Instance forms and needs a cast to compile.
        /// </summary>
        ISectionCurve GetOccurrence(IList<Instance> pathToMaster);
        ISectionCurve GetOccurrence(Instance instance);
        ISectionCurve GetOccurrence(IDocObject companionOcc);
        #endregion
        /// <summary>
        /// Parent and Face give two upward links from the curve: to its ISection and to an
        /// IDesignFace.
        /// </summary>
        ISection Parent
        {
            get;
        }
        IDesignFace Face
        {
            get;
        }
    }
#pragma warning restore 1591
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// Groups the sheet-metal views of one IPart, as the IAspect&lt;IPart&gt; base fixes. It
    /// exposes one collection per feature kind, and GetFeature maps a single design face back to
    /// the ISheetMetalFeature it belongs to.
    /// </summary>
    public interface ISheetMetalAspect : IAspect<IPart>
    {
        #region Features
        ISheetMetalFeature GetFeature(IDesignFace desFace);
        ICollection<IBend> Bends
        {
            get;
        }
        ICollection<ISheetMetalForm> Forms
        {
            get;
        }
        ICollection<IBead> Beads
        {
            get;
        }
        ICollection<IGusset> Gussets
        {
            get;
        }
        ICollection<IHemBend> Hems
        {
            get;
        }
        ICollection<IMarker> Markers
        {
            get;
        }
        ICollection<ICrossBreak> CrossBreaks
        {
            get;
        }
        ICollection<ISheetMetalCorner> Corners
        {
            get;
        }
        #endregion
        /// <summary>
        /// Takes one design face and returns another IDesignFace, so callers can move from one face
        /// to its paired face without searching the part themselves.
        /// </summary>
        IDesignFace GetOppositeFace(IDesignFace desFace);
        /// <summary>
        /// Follows the Try pattern. The bool reports whether the note was applied with the chosen
        /// Lettering (Cutout or Engraved). Callers should read substrate only after a true result,
        /// because the contract says nothing about its value on false.
        /// </summary>
        bool TryApplyNote(INote note, Lettering type, out IDesignFace substrate);
        ICollection<ILightweightNote> LightweightNotes
        {
            get;
        }
    }
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// A sheet-metal feature that ties axial bends together. Relief and Placement are the only
    /// settable members, so they are the knobs callers change, while Bends is read-only and typed
    /// as IAxialBend rather than the aspect's IBend.
    /// </summary>
    public interface ISheetMetalCorner : ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ISheetMetalCorner> Moniker
        {
            get;
        }
        #region Topology
        SheetMetalCorner Master
        {
            get;
        }
        ISheetMetalCorner Original
        {
            get;
        }
        ISheetMetalCorner GetOccurrence(IList<Instance> pathToMaster);
        ISheetMetalCorner GetOccurrence(Instance instance);
        ISheetMetalCorner GetOccurrence(IDocObject companionOcc);
        #endregion
        ICollection<IAxialBend> Bends
        {
            get;
        }
        CornerRelief Relief
        {
            get;
            set;
        }
        CornerReliefPlacement Placement
        {
            get;
            set;
        }
    }
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// Base interface for the sheet-metal feature kinds: ISheetMetalCorner and ISheetMetalForm
    /// extend it directly, and IThreadPunchForm extends it through ISheetMetalForm. Parent ties
    /// each feature to one IPart, and Faces lists the design faces the feature occupies.
    /// </summary>
    public interface ISheetMetalFeature : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ISheetMetalFeature> Moniker
        {
            get;
        }
        #region Topology
        SheetMetalFeature Master
        {
            get;
        }
        ISheetMetalFeature Original
        {
            get;
        }
        ISheetMetalFeature GetOccurrence(IList<Instance> pathToMaster);
        ISheetMetalFeature GetOccurrence(Instance instance);
        ISheetMetalFeature GetOccurrence(IDocObject companionOcc);
        #endregion
        IPart Parent
        {
            get;
        }
        ICollection<IDesignFace> Faces
        {
            get;
        }
    }
}
namespace OblaLio.Api.V13
{
    public interface ISheetMetalForm : ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ISheetMetalForm> Moniker
        {
            get;
        }
        #region Topology
        SheetMetalForm Master
        {
            get;
        }
        ISheetMetalForm Original
        {
            get;
        }
        ISheetMetalForm GetOccurrence(IList<Instance> pathToMaster);
        ISheetMetalForm GetOccurrence(Instance instance);
        ISheetMetalForm GetOccurrence(IDocObject companionOcc);
        #endregion
        /// <summary>
        /// Takes a target substrate face and a placement Frame and returns a new ISheetMetalForm.
        /// IThreadPunchForm redeclares this method with a narrower return type, so which one binds
        /// depends on the static type of the reference used.
        /// </summary>
        ISheetMetalForm Copy(IDesignFace substrate, OblaLio.Api.V13.Geometry.Frame frame);
        IDesignFace Substrate
        {
            get;
        }
        OblaLio.Api.V13.Geometry.Profile Profile
        {
            get;
        }
    }
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// Groups spot welds with the design faces they join. DesignFaces and SpotWelds are separate
    /// collections, and nothing in this contract pairs a weld with a particular face. The
    /// IHasVisibility base lets the whole joint be shown or hidden as one object.
    /// </summary>
    public interface ISpotWeldJoint : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasVisibility
    {
        Moniker<ISpotWeldJoint> Moniker
        {
            get;
        }
        #region Topology
        SpotWeldJoint Master
        {
            get;
        }
        ISpotWeldJoint Original
        {
            get;
        }
        ISpotWeldJoint GetOccurrence(IList<Instance> pathToMaster);
        ISpotWeldJoint GetOccurrence(Instance instance);
        ISpotWeldJoint GetOccurrence(IDocObject companionOcc);
        #endregion
        IPart Parent
        {
            get;
        }
        ICollection<IDesignFace> DesignFaces
        {
            get;
        }
        ICollection<SpotWeld> SpotWelds
        {
            get;
        }
    }
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// A symbol definition drawn on a plane, as its IHasSurfaceShape&lt;Plane&gt; base fixes.
    /// Parent points to the ISymbolInsert that places it, while ISymbolInsert.Content points back
    /// here, giving two-way navigation. Height is read-only here.
    /// </summary>
    public interface ISymbol : IAnnotationParent, IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V13.Geometry.IHasSurfaceShape<OblaLio.Api.V13.Geometry.Plane>, OblaLio.Api.V13.Geometry.IHasSurfaceShape, IHasShape
    {
        Moniker<ISymbol> Moniker
        {
            get;
        }
        #region Resolution
        Symbol Master
        {
            get;
        }
        ISymbol Original
        {
            get;
        }
        ISymbol GetOccurrence(IList<Instance> pathToMaster);
        ISymbol GetOccurrence(Instance instance);
        ISymbol GetOccurrence(IDocObject companionOcc);
        #endregion
        ISymbolInsert Parent
        {
            get;
        }
        AnnotationSpace AnnotationSpace
        {
            get;
            set;
        }
        double Height
        {
            get;
        }
    }
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// Places an ISymbol inside an IAnnotationParent. Location is a PointUV, so it is expressed in
    /// the parent plane's 2D parameters rather than as a 3D point. Angle and IsReversed can be set,
    /// but Scale is read-only through this contract.
    /// </summary>
    public interface ISymbolInsert : IInstance, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ISymbolInsert> Moniker
        {
            get;
        }
        #region Resolution
        SymbolInsert Master
        {
            get;
        }
        ISymbolInsert Original
        {
            get;
        }
        ISymbolInsert GetOccurrence(IList<Instance> pathToMaster);
        ISymbolInsert GetOccurrence(Instance instance);
        ISymbolInsert GetOccurrence(IDocObject companionOcc);
        #endregion
        IAnnotationParent Parent
        {
            get;
        }
        ISymbol Content
        {
            get;
        }
        AnnotationSpace AnnotationSpace
        {
            get;
            set;
        }
        bool UseSymbolStyle
        {
            get;
            set;
        }
        OblaLio.Api.V13.Geometry.PointUV Location
        {
            get;
            set;
        }
        double Angle
        {
            get;
            set;
        }
        double Scale
        {
            get;
        }
        bool IsReversed
        {
            get;
            set;
        }
    }
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// A table annotation addressed by row and column indices. Rows and Columns are exposed as
    /// IList, so code that holds an index from them should expect InsertRow or InsertColumn to
    /// shift later entries.
    /// </summary>
    public interface ITable : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IBlockAnnotation
    {
        Moniker<ITable> Moniker
        {
            get;
        }
        #region Topology
        Table Master
        {
            get;
        }
        ITable Original
        {
            get;
        }
        ITable GetOccurrence(IList<Instance> pathToMaster);
        ITable GetOccurrence(Instance instance);
        ITable GetOccurrence(IDocObject companionOcc);
        #endregion
        IAnnotationParent Parent
        {
            get;
        }
        #region Cells
        TableCell GetCell(int row, int column);
        IList<TableRow> Rows
        {
            get;
        }
        IList<TableColumn> Columns
        {
            get;
        }
        #endregion
        #region Rows and Columns
        /// <summary>
        /// Each insert takes the position and the initial size (a height for a row, a width for a
        /// column) and returns the created TableRow or TableColumn, so callers need not look the
        /// new row or column up again by index.
        /// </summary>
        TableRow InsertRow(int index, double height);
        TableColumn InsertColumn(int index, double width);
        #endregion
        /// <summary>
        /// Merges a block starting at (row, column) that spans spanAcross columns and spanDown
        /// rows. The bool result reports whether the merge happened, so callers must check it
        /// rather than assume the cells were joined.
        /// </summary>
        bool MergeCells(int row, int column, int spanAcross, int spanDown);
    }
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// A mating condition with one settable scalar, Offset. Its Moniker, Master, Original and
    /// GetOccurrence members follow the same typed-redeclaration pattern as the other document
    /// objects here.
    /// </summary>
    public interface ITangentCondition : IGeometricCondition, IMatingCondition, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ITangentCondition> Moniker
        {
            get;
        }
        #region Topology
        TangentCondition Master
        {
            get;
        }
        ITangentCondition Original
        {
            get;
        }
        ITangentCondition GetOccurrence(IList<Instance> pathToMaster);
        ITangentCondition GetOccurrence(Instance instance);
        ITangentCondition GetOccurrence(IDocObject companionOcc);
        #endregion
        double Offset
        {
            get;
            set;
        }
    }
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// Narrows ISheetMetalForm to thread punch forms. Copy is redeclared so that copying through an
    /// IThreadPunchForm reference yields an IThreadPunchForm with no cast. ThreadSize is a
    /// read-only string.
    /// </summary>
    public interface IThreadPunchForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IThreadPunchForm> Moniker
        {
            get;
        }
        #region Topology
        ThreadPunchForm Master
        {
            get;
        }
        IThreadPunchForm Original
        {
            get;
        }
        IThreadPunchForm GetOccurrence(IList<Instance> pathToMaster);
        IThreadPunchForm GetOccurrence(Instance instance);
        IThreadPunchForm GetOccurrence(IDocObject companionOcc);
        #endregion
        IThreadPunchForm Copy(IDesignFace substrate, OblaLio.Api.V13.Geometry.Frame frame);
        string ThreadSize
        {
            get;
        }
    }
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// The single operation applies a geometric Matrix to the object in place, since it returns
    /// void. IPenStroke implements this interface.
    /// </summary>
    public interface ITransformable
    {
        void Transform(OblaLio.Api.V13.Geometry.Matrix trans);
    }
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// Base curve document object that ISectionCurve extends. It exposes its trimmed curve shape
    /// through the IHasTrimmedCurve and IHasCurveShape bases.
    /// </summary>
    public interface IWireCurve : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V13.Geometry.IHasTrimmedCurve, OblaLio.Api.V13.Geometry.IHasTrimmedGeometry, IHasShape, OblaLio.Api.V13.Geometry.IHasCurveShape
    {
        Moniker<IWireCurve> Moniker
        {
            get;
        }
        #region Topology
        WireCurve Master
        {
            get;
        }
        IWireCurve Original
        {
            get;
        }
        IWireCurve GetOccurrence(IList<Instance> pathToMaster);
        IWireCurve GetOccurrence(Instance instance);
        IWireCurve GetOccurrence(IDocObject companionOcc);
        #endregion
    }
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// A Flags enum. All = ~0 sets every bit, so its value is -1 and it contains Size (1), Location
    /// (2) and any bit added later. Size | Location equals 3, which is not equal to All. Callers
    /// should therefore test a lock with HasFlag or with masking, not with equality to All.
    /// </summary>
    [Flags]
    public enum ImageLock
    {
        None = 0,
        Size = 1,
        Location = 2,
        All = ~0,
    }
    public enum ImperialLengthUnit
    {
        Feet = 0,
        Inches = 1,
        FeetAndInches = 2,
    }
    public enum ImperialMassUnit
    {
        Pounds = 0,
        Ounces = 1,
    }
    public enum ImportCompleteness
    {
        Structure = 0,
        StructureAndRendering = 1,
        StructureAndRenderingWithBackup = 2,
        Everything = 3,
    }
    public enum InteractionMode
    {
        Sketch = 0,
        Section = 1,
        Solid = 2,
    }
    public enum LayoutGridDisplay
    {
        OneAxis = 0,
        TwoAxes = 1,
    }
    /// <summary>
    /// Picks how TryApplyNote places note text on a face: Cutout (0) or Engraved (1). Cutout is the
    /// default value.
    /// </summary>
    public enum Lettering
    {
        Cutout = 0,
        Engraved = 1,
    }
    public enum LineStyle
    {
        Solid = 0,
        Hidden = 1,
        Dashed = 2,
        Dotted = 3,
        Chained = 4,
        Phantom = 5,
    }
    public enum LineWeightType
    {
        Numeric = 0,
        Thick = 1,
        Thin = 2,
        ThickThinThick = 3,
        ThickMissingThick = 4,
    }
    /// <summary>
    /// The values split by number: 0 to 3 are sides, 4 to 7 are corners and 8 is the center. A
    /// default-initialized LocationPoint is LeftSide.
    /// </summary>
    public enum LocationPoint
    {
        LeftSide = 0,
        TopSide = 1,
        RightSide = 2,
        BottomSide = 3,
        TopLeftCorner = 4,
        TopRightCorner = 5,
        BottomLeftCorner = 6,
        BottomRightCorner = 7,
        Center = 8,
    }
#pragma warning restore 1591
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// Both constants resolve to RemoteObject.UseThread.Main. Because they are const, their value
    /// is compiled into each use site, so changing one requires recompiling the code that uses it.
    /// </summary>
    internal static class MainThread
    {
        public const RemoteObject.UseThread UserSettings = RemoteObject.UseThread.Main;
        public const RemoteObject.UseThread NoteText = RemoteObject.UseThread.Main;
    }
}
namespace OblaLio.Api.V13
{
    /// <summary>
    /// Maps an evaluation object to one of the same type, given the root IEvaluation it belongs to.
    /// Because input and output share the type parameter, chained mappers can be applied in
    /// sequence.
    /// </summary>
    internal delegate TEvaluation Mapper<TEvaluation>(TEvaluation obj, IEvaluation root);
#pragma warning disable 1591
    public enum MaterialCondition
    {
        MMC = 0,
        LMC = 1,
        RFS = 2,
    }
    /// <summary>
    /// Dotted string keys for material properties. They are const, so callers embed the literal
    /// text at compile time. Editing a key here therefore does not reach assemblies built against
    /// the old text until they are rebuilt.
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
    public enum MetricLengthUnit
    {
        Meters = 0,
        Centimeters = 1,
        Millimeters = 2,
    }
    public enum MetricMassUnit
    {
        Kilograms = 0,
        Grams = 1,
    }
    public enum NativeCommand
    {
        Delete = 0,
        ShowAll = 1,
    }
    public enum Panel
    {
        Structure = 0,
        Selection = 1,
        Layers = 2,
        Groups = 3,
        Views = 4,
        Options = 5,
        Properties = 6,
        Appearance = 7,
    }
    /// <summary>
    /// Each member's value equals its version number, for example V24 = 24, so casting to int
    /// yields the version directly. No member has value 0, which means default(ParasolidVersion) is
    /// not a named version.
    /// </summary>
    public enum ParasolidVersion
    {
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
        V12 = 12,
    }
    /// <summary>
    /// Values are pinned explicitly from 0 to 14. Any stored or transmitted integer form stays
    /// stable only as long as these numbers are not reordered or reused.
    /// </summary>
    public enum PartExportFormat
    {
        CatiaV5Part = 0,
        CatiaV5Assembly = 1,
        CatiaV5Graphics = 2,
        Iges = 3,
        Step = 4,
        Vda = 5,
        JtOpen = 6,
        ParasolidText = 7,
        ParasolidBinary = 8,
        AcisText = 9,
        AcisBinary = 10,
        Rhino = 11,
        PdfGeometry = 12,
        PdfFacets = 13,
        SketchUp = 14,
    }
    public enum PartWindowExportFormat
    {
        Vrml = 0,
        Xaml = 1,
        Stl = 2,
        Obj = 3,
        Bip = 4,
    }
    /// <summary>
    /// Values are ordinals, not bit counts. Depth32 casts to 2, not 32, so code that needs the
    /// actual depth must map each member itself.
    /// </summary>
    public enum PixelDepth
    {
        Depth16 = 0,
        Depth24 = 1,
        Depth32 = 2,
    }
    /// <summary>
    /// None is 4 rather than 0. A default-initialized PointType is therefore StartPoint, not None,
    /// and callers wanting "no point" must set None explicitly.
    /// </summary>
    public enum PointType
    {
        StartPoint = 0,
        EndPoint = 1,
        MidPoint = 2,
        Center = 3,
        None = 4,
    }
    public enum SectionAnchor
    {
        Centroid = 0,
        ShearCenter = 1,
        Location = 2,
    }
    public enum ShareTopology
    {
        None = 0,
        Share = 1,
        Merge = 2,
    }
    public enum StatusMessageType
    {
        Error = 0,
        Warning = 1,
        Information = 2,
    }
    public enum StlExportFormat
    {
        Text = 0,
        Binary = 1,
    }
    public enum StlFileGranularity
    {
        SingleFile = 0,
        FilePerPart = 1,
        FilePerBody = 2,
    }
    public enum SymbolSizeType
    {
        Scale = 0,
        Height = 1,
    }
    /// <summary>
    /// A parameterless void delegate declared in this namespace. Code that also imports
    /// System.Threading.Tasks must qualify the name Task to choose between the two.
    /// </summary>
    public delegate void Task();
    public enum TextFit
    {
        None = 0,
        Wrap = 1,
        Scale = 2,
        Stretch = 3,
    }
    public enum ToleranceFormat
    {
        None = 0,
        Basic = 1,
        StackedLimits = 2,
        StackedTolerances = 3,
        PlusMinus = 4,
        Minimum = 5,
        Maximum = 6,
    }
    public enum ToolGuidePosition
    {
        Right = 0,
        Left = 1,
        Top = 2,
        Bottom = 3,
        NotShown = 4,
    }
    /// <summary>
    /// Internal unit categories. System (5) sits alongside the physical quantities, so a switch
    /// over this enum has six cases to cover.
    /// </summary>
    internal enum UnitType
    {
        Length = 0,
        Area = 1,
        Volume = 2,
        Angle = 3,
        Mass = 4,
        System = 5,
    }
    public enum UnitsSystemType
    {
        Metric = 0,
        Imperial = 1,
    }
    /// <summary>
    /// Declaring ValueType here means that, inside OblaLio.Api.V13, the simple name ValueType
    /// refers to this enum rather than System.ValueType. Namespace members take precedence over
    /// types brought in by using directives.
    /// </summary>
    public enum ValueType
    {
        Absolute = 0,
        Relative = 1,
    }
    /// <summary>
    /// System.Windows is imported at the top of the file, but inside this namespace the simple name
    /// VerticalAlignment resolves to this enum. Code that needs the WPF type must fully qualify it.
    /// </summary>
    public enum VerticalAlignment
    {
        Top = 0,
        Center = 1,
        Bottom = 2,
    }
    public enum VideoCapture
    {
        Window = 0,
        Application = 1,
        Screen = 2,
    }
    public enum WindowExportFormat
    {
        AutoCadDwg = 0,
        AutoCadDxf = 1,
        Bmp = 2,
        Jpeg = 3,
        Png = 4,
        Tiff = 5,
        Gif = 6,
        Amf = 7,
        Pov = 8,
    }
    public enum WorldOrientation
    {
        UpIsZ = 0,
        UpIsY = 1,
    }
#pragma warning restore 1591
}
namespace OblaLio.Api.V13.Display
{
    /// <summary>
    /// Not a Flags enum: one value from 0 to 4 selects a single edge display mode, and values are
    /// not meant to be combined.
    /// </summary>
    public enum MeshEdgeDisplay
    {
        None = 0,
        MeshJunctions = 1,
        MeshJunctionsUnlessSmooth = 2,
        ExteriorBoundary = 3,
        Polygons = 4,
    }
    /// <summary>
    /// Selected is PrimarySelected | SecondarySelected = 3, and Preselected is 4, so Preselected |
    /// Selected = 7. HasFlag(Selected) is true only when both selection bits are set, while (value
    /// &amp; Selected) != 0 is true when either is set.
    /// </summary>
    [Flags]
    public enum ShowWhen
    {
        None = 0,
        PrimarySelected = 1,
        SecondarySelected = 2,
        Preselected = 4,
        Selected = PrimarySelected | SecondarySelected,
    }
#pragma warning restore 1591
}
namespace OblaLio.Api.V13.Extensibility
{
    /// <summary>
    /// The single Initialize method is the whole contract for an extension object of this kind.
    /// </summary>
    public interface ICommandExtensibility
    {
        void Initialize();
    }
    /// <summary>
    /// Internal callbacks for custom object types. CustomTypes lists the type names handled, and
    /// every per-object member receives the CustomObject to act on. The Try members report through
    /// their bool result whether frame, transformations or origin were produced. Transform carries
    /// a final flag alongside the Matrix. Validate takes a property name and value and returns
    /// whether that value is accepted.
    /// </summary>
    internal interface ICustomObjectSupport
    {
        ICollection<string> CustomTypes
        {
            get;
        }
        bool IsAlive(CustomObject custom);
        ICollection<IDocObject> GetDeterminants(CustomObject custom);
        void UpdateAsync(CustomObject custom, RemoteCancellationToken token);
        bool Update(CustomObject custom);
        void UpdateWrapperData(CustomObject custom);
        bool TryGetTransformFrame(CustomObject custom, out OblaLio.Api.V13.Geometry.Frame frame, out OblaLio.Api.V13.Geometry.Transformations transformations);
        bool TryGetPositionOrigin(CustomObject custom, out OblaLio.Api.V13.Geometry.Point origin);
        void Transform(CustomObject custom, OblaLio.Api.V13.Geometry.Matrix trans, bool final);
        IDictionary<string, object> GetValidationData(CustomObject custom);
        bool Validate(CustomObject custom, string name, object value);
        CustomObject Copy(CustomObject custom);
        /// <summary>
        /// Keyed by the custom type name rather than by an object. It returns a string paired with
        /// an array of MemoryStreams, which the caller receives as one Tuple.
        /// </summary>
        Tuple<string, MemoryStream[]> GetDecoration(string customType);
    }
    /// <summary>
    /// Connect returns a bool that tells the caller whether the connection succeeded. Disconnect
    /// returns nothing.
    /// </summary>
    public interface IExtensibility
    {
        bool Connect();
        void Disconnect();
    }
    public interface IRibbonExtensibility
    {
        string GetCustomUI();
    }
}
namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// Ordered None (0), Touch (1), Intersect (2). GetCollision on ITrimmedSpace returns one of
    /// these three values.
    /// </summary>
    public enum Collision
    {
        None = 0,
        Touch = 1,
        Intersect = 2,
    }
    public enum FitMethod
    {
        Lines = 0,
        Arcs = 1,
        Splines = 2,
        LinesAndArcs = 3,
        LinesAndSplines = 4,
    }
    /// <summary>
    /// A polygon-based profile whose head and shaft dimensions and Overlap are exposed as read-only
    /// doubles. The long base list repeats interfaces already inherited through IPolygon and
    /// IProfile.
    /// </summary>
    public interface IArrow : IPolygon, IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>
    {
        double HeadLength
        {
            get;
        }
        double HeadWidth
        {
            get;
        }
        double ShaftLength
        {
            get;
        }
        double ShaftWidth
        {
            get;
        }
        double Overlap
        {
            get;
        }
    }
    /// <summary>
    /// The two GetBoundingBox overloads differ only by the tight flag. GetExtremePoint takes three
    /// directions, which the caller passes in order as dirA, dirB and dirC.
    /// </summary>
    public interface IBounded
    {
        Box GetBoundingBox(Matrix trans);
        Box GetBoundingBox(Matrix trans, bool tight);
        Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC);
    }
    public interface ICircle : IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>
    {
        double Radius
        {
            get;
        }
    }
    public interface ICurveShape : IShape
    {
        Curve Geometry
        {
            get;
        }
    }
    /// <summary>
    /// The new Geometry property hides ICurveShape.Geometry with the narrower TCurve type. A class
    /// implementing both must implement at least one explicitly, because the two properties differ
    /// only in return type.
    /// </summary>
    public interface ICurveShape<TCurve> : ICurveShape, IShape where TCurve : Curve
    {
        new TCurve Geometry
        {
            get;
        }
    }
    public interface IHasArea
    {
        double Area
        {
            get;
        }
        double Perimeter
        {
            get;
        }
    }
    public interface IHasAxis
    {
        Line Axis
        {
            get;
        }
    }
    /// <summary>
    /// Exposes collision data, and IHasSeparationData exposes separation data, through properties
    /// both named TransformedData. A class implementing both interfaces must implement at least one
    /// explicitly, because the type arguments differ.
    /// </summary>
    internal interface IHasCollisionData
    {
        OblaLio.Api.V13.TransformedData<OblaLio.Modeler.ISolidBody> TransformedData
        {
            get;
        }
    }
    public interface IHasCurveShape : IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        ICurveShape Shape
        {
            get;
        }
    }
    public interface IHasCurveShape<TCurve> : IHasCurveShape, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable where TCurve : Curve
    {
        new ICurveShape<TCurve> Shape
        {
            get;
        }
    }
    public interface IHasFrame
    {
        Frame Frame
        {
            get;
        }
    }
    public interface IHasPlanarPlacement
    {
        PointUV Location
        {
            get;
        }
        double Angle
        {
            get;
        }
    }
    public interface IHasPlane
    {
        Plane Plane
        {
            get;
        }
    }
    public interface IHasPosition
    {
        Point Position
        {
            get;
        }
    }
    public interface IHasRotationalSymmetry
    {
        int Order
        {
            get;
        }
    }
    internal interface IHasSeparationData
    {
        OblaLio.Api.V13.TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> TransformedData
        {
            get;
        }
    }
    public interface IHasSurfaceShape : IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        ISurfaceShape Shape
        {
            get;
        }
    }
    public interface IHasSurfaceShape<TSurface> : IHasSurfaceShape, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable where TSurface : Surface
    {
        new ISurfaceShape<TSurface> Shape
        {
            get;
        }
    }
    /// <summary>
    /// Redeclares Shape as ITrimmedCurve. ITrimmedCurve derives from both ITrimmedGeometry and
    /// ICurveShape, so one object can satisfy every inherited Shape member, each through its own
    /// declared type.
    /// </summary>
    public interface IHasTrimmedCurve : IHasTrimmedGeometry, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasCurveShape
    {
        new ITrimmedCurve Shape
        {
            get;
        }
    }
    public interface IHasTrimmedCurve<TCurve> : IHasTrimmedCurve, IHasTrimmedGeometry, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasCurveShape, IHasCurveShape<TCurve> where TCurve : Curve
    {
        new ITrimmedCurve<TCurve> Shape
        {
            get;
        }
    }
    public interface IHasTrimmedGeometry : IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        ITrimmedGeometry Shape
        {
            get;
        }
    }
    public interface IHasTrimmedSpace : IHasTrimmedGeometry, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        new ITrimmedSpace Shape
        {
            get;
        }
    }
    public interface IHasTrimmedSurface : IHasTrimmedGeometry, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasSurfaceShape
    {
        new ITrimmedSurface Shape
        {
            get;
        }
    }
    public interface IHasTrimmedSurface<TSurface> : IHasTrimmedSurface, IHasTrimmedGeometry, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasSurfaceShape, IHasSurfaceShape<TSurface> where TSurface : Surface
    {
        new ITrimmedSurface<TSurface> Shape
        {
            get;
        }
    }
    public interface IOblong : IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>
    {
        double Width
        {
            get;
        }
        double Height
        {
            get;
        }
    }
    public interface IPolygon : IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>
    {
        IList<Point> Points
        {
            get;
        }
        IList<PointUV> PointsUV
        {
            get;
        }
    }
    public interface IProfile : IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>
    {
        IList<ITrimmedCurve> Boundary
        {
            get;
        }
    }
    public interface IRectangle : IPolygon, IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>
    {
        double Width
        {
            get;
        }
        double Height
        {
            get;
        }
    }
    /// <summary>
    /// Adds rotational symmetry, an int Order, to a polygon profile, along with inner radius, outer
    /// radius and side length. IStar shares the radii and the Order but has no Side.
    /// </summary>
    public interface IRegularPolygon : IPolygon, IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>, IHasRotationalSymmetry
    {
        double InnerRadius
        {
            get;
        }
        double OuterRadius
        {
            get;
        }
        double Side
        {
            get;
        }
    }
    public interface IShape
    {
        Geometry Geometry
        {
            get;
        }
        /// <summary>
        /// Generic accessor constrained to Geometry subtypes. The caller names the expected
        /// geometry type as TFilter and receives it typed that way.
        /// </summary>
        TFilter GetGeometry<TFilter>() where TFilter : Geometry;
        bool IsReversed
        {
            get;
        }
    }
    public interface ISpaceShape : IShape
    {
        Space Geometry
        {
            get;
        }
    }
    public interface ISpatial
    {
        Point ProjectPoint(Point point);
        bool ContainsPoint(Point point);
    }
    public interface IStar : IPolygon, IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>, IHasRotationalSymmetry
    {
        double InnerRadius
        {
            get;
        }
        double OuterRadius
        {
            get;
        }
    }
    public interface ISurfaceShape : IShape
    {
        Surface Geometry
        {
            get;
        }
    }
    public interface ISurfaceShape<TSurface> : ISurfaceShape, IShape where TSurface : Surface
    {
        new TSurface Geometry
        {
            get;
        }
    }
    /// <summary>
    /// ProjectPoint here returns a CurveEvaluation, while ISpatial.ProjectPoint takes the same
    /// Point parameter but returns a Point. An implementing class must therefore implement one of
    /// the two explicitly.
    /// </summary>
    public interface ITrimmedCurve : ITrimmedGeometry, IShape, IBounded, ISpatial, ICurveShape
    {
        CurveEvaluation ProjectPoint(Point point);
        Interval Bounds
        {
            get;
        }
        double Length
        {
            get;
        }
        Point StartPoint
        {
            get;
        }
        Point EndPoint
        {
            get;
        }
        ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment);
        /// <summary>
        /// Each offset comes in two forms: one takes a signed distance, the other takes a
        /// CurveParam. The chain variants also take the other curves of the chain and an
        /// OffsetCornerType that controls the joins. All variants return a collection, because an
        /// offset may produce several pieces.
        /// </summary>
        ICollection<ITrimmedCurve> Offset(Plane plane, double distance);
        ICollection<ITrimmedCurve> Offset(Plane plane, CurveParam helpPoint);
        ICollection<ITrimmedCurve> OffsetChain(Plane plane, double distance, ICollection<ITrimmedCurve> others, OffsetCornerType cornerType);
        ICollection<ITrimmedCurve> OffsetChain(Plane plane, CurveParam helpPoint, ICollection<ITrimmedCurve> others, OffsetCornerType cornerType);
        IList<ITrimmedCurve> ApproximateChain(double tolerance, ICollection<ITrimmedCurve> others, FitMethod method);
        SelectFragmentResult SelectFragment(double param, ICollection<ITrimmedCurve> cuts);
        IList<Point> GetPolyline(PolylineOptions options);
        bool IsCoincident(ITrimmedCurve other);
        ITrimmedCurve ProjectToPlane(Plane plane);
    }
    public interface ITrimmedGeometry : IShape, IBounded, ISpatial
    {
        Separation GetClosestSeparation(ITrimmedGeometry other);
    }
    public interface ITrimmedSpace : ITrimmedGeometry, IShape, IBounded, ISpatial, ISpaceShape
    {
        double Volume
        {
            get;
        }
        double SurfaceArea
        {
            get;
        }
        Collision GetCollision(ITrimmedSpace other);
    }
    public interface ITrimmedSurface : ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea
    {
        /// <summary>
        /// Same situation as ITrimmedCurve: this ProjectPoint returns a SurfaceEvaluation while
        /// ISpatial's returns a Point. Implementers must provide both, at least one explicitly.
        /// </summary>
        SurfaceEvaluation ProjectPoint(Point point);
        new BoxUV BoxUV
        {
            get;
        }
        bool ContainsParam(PointUV param);
        ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment);
    }
    public enum OffsetCornerType
    {
        Round = 0,
        LinearExtension = 1,
        NaturalExtension = 2,
    }
    public enum ParamForm
    {
        Open = 0,
        Closed = 1,
        Periodic = 2,
    }
    /// <summary>
    /// Flags for rigid-motion components. TranslateX | RotateZ = 1 | 32 = 33. All = ~0 = -1, so it
    /// contains every defined bit plus any added later.
    /// </summary>
    [Flags]
    public enum Transformations
    {
        None = 0,
        TranslateX = 1,
        TranslateY = 2,
        TranslateZ = 4,
        RotateX = 8,
        RotateY = 16,
        RotateZ = 32,
        All = ~0,
    }
#pragma warning restore 1591
}
namespace OblaLio.Api.V13.Internal
{
    /// <summary>
    /// AllowRemoteManagement is the one readable and writable setting.
    /// </summary>
    public interface ISessionManagerSettings
    {
        bool AllowRemoteManagement
        {
            get;
            set;
        }
    }
}
namespace OblaLio.Api.V13.Modeler
{
    public enum BodySaveFormat
    {
        Text = 0,
        Binary = 1,
    }
    public enum ProjectionExtent
    {
        ClosestFaces = 0,
        AllFaces = 1,
    }
    public enum RepairAction
    {
        None = 0,
        GrowSurrounding = 1,
        CapAcross = 2,
    }
    /// <summary>
    /// Outer (0) is the default value for ShellType.
    /// </summary>
    public enum ShellType
    {
        Outer = 0,
        Inner = 1,
        General = 2,
    }
#pragma warning restore 1591
}
namespace OblaLio.Api.V13.Unsupported
{
    /// <summary>
    /// A pen stroke that can be transformed, scaled and hidden, through its ITransformable,
    /// IScalable and IHasVisibility bases. Its geometry is a plain ordered list of 3D points under
    /// an IDesignCurveParent.
    /// </summary>
    public interface IPenStroke : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, IScalable, IHasVisibility
    {
        Moniker<IPenStroke> Moniker
        {
            get;
        }
        #region Topology
        PenStroke Master
        {
            get;
        }
        IPenStroke Original
        {
            get;
        }
        IPenStroke GetOccurrence(IList<Instance> pathToMaster);
        IPenStroke GetOccurrence(Instance instance);
        IPenStroke GetOccurrence(IDocObject companionOcc);
        #endregion
        IDesignCurveParent Parent
        {
            get;
        }
        IList<OblaLio.Api.V13.Geometry.Point> Points
        {
            get;
        }
    }
#pragma warning restore 1591
}
