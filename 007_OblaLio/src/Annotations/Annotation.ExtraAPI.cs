/*
 * Declares the public contracts for several annotation kinds, mostly as pairs of an evaluation
 * interface and a definition interface, with occurrence interfaces for some kinds. A definition
 * produces its evaluation through GetEvaluation with an IEvalContext, and the evaluation links
 * back through its Definition property, so callers can move from the stored definition to the
 * evaluated view and back. Occurrence interfaces expose Original and Master, both typed as the
 * evaluation interface. Most evaluation interfaces redeclare Moniker, GetTargetMoniker and
 * Definition with new, so callers get the specific type without casting. Only signatures live
 * here, and all behaviour sits in the implementing classes.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Fonts;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    #region IParentAttachment

    /// <summary>
    /// An attachment evaluation that adds a settable connection tag and three point and direction
    /// queries, and narrows the inherited moniker and definition members to the parent attachment
    /// types.
    /// </summary>
    public interface IParentAttachment : IAttachment, IHasMoniker<IParentAttachment>
    {
        new IMoniker<IParentAttachment> Moniker { get; }
        new IMoniker<IParentAttachment> GetTargetMoniker(IEvalContext sourceContext);
        new IParentAttachmentDef Definition { get; }

        /// <summary>
        /// Gets or sets an object that can be used to tag, or identify, this
        /// connection point.
        /// </summary>
        IAnnotationConnectPointTag ConnectTag { get; set; }

        /// <summary>
        /// These follow the Try pattern: the bool result tells the caller whether the out value can
        /// be used, so check it before reading the point or direction.
        /// </summary>
        bool TryEvaluateOuterPoint(out Point3D point);
        bool TryEvaluateInnerPoint(out Point3D point);
        bool TryEvaluateNormal(out Direction direction);
    }

    #endregion

    #region IParentAttachmentDef

    /// <summary>
    /// Definition side of IParentAttachment. Its GetEvaluation hides the base one, so evaluating in
    /// a context yields the parent attachment type directly, and ConnectTag is settable here as
    /// well as on the evaluation.
    /// </summary>
    public interface IParentAttachmentDef : IAttachmentDef
    {
        new IParentAttachment GetEvaluation(IEvalContext context);
        IAnnotationConnectPointTag ConnectTag { get; set; }
    }

    #endregion

    #region IParentTerminalLeaderPoint

    /// <summary>
    /// Leader point counterpart of IParentAttachment, with the same tag and Try queries, combining
    /// the terminal leader point and annotation leader point contracts.
    /// </summary>
    public interface IParentTerminalLeaderPoint : ITerminalLeaderPoint, IAnnotationLeaderPoint, IHasMoniker<IParentTerminalLeaderPoint>
    {
        new IMoniker<IParentTerminalLeaderPoint> Moniker { get; }
        new IMoniker<IParentTerminalLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);
        new IParentTerminalLeaderPointDef Definition { get; }

        /// <summary>
        /// Gets or sets an object that can be used to tag, or identify, this
        /// connection point.
        /// </summary>
        IAnnotationConnectPointTag ConnectTag { get; set; }

        bool TryEvaluateOuterPoint(out Point3D point);
        bool TryEvaluateInnerPoint(out Point3D point);
        bool TryEvaluateNormal(out Direction direction);
    }

    #endregion

    #region IParentTerminalLeaderPointDef

    public interface IParentTerminalLeaderPointDef : ITerminalLeaderPointDef, IAnnotationLeaderPointDef
    {
        new IParentTerminalLeaderPoint GetEvaluation(IEvalContext context);
        /// <summary>
        /// The three stored values are nullable, so null is a legal state and any reader must
        /// handle it before using the point or direction.
        /// </summary>
        Point3D? LastInnerPoint { get; set; }
        Point3D? LastOuterPoint { get; set; }
        Direction? LastDirection { get; set; }
        IAnnotationConnectPointTag ConnectTag { get; set; }
    }

    #endregion

    #region IPolylinesPMI

    public interface IPolylinesPMI : IEvaluation, IHasMoniker<IPolylinesPMI>, IAnnotation
    {
        new IMoniker<IPolylinesPMI> Moniker { get; }
        new IMoniker<IPolylinesPMI> GetTargetMoniker(IEvalContext sourceContext);
        new IPolylinesPMIDef Definition { get; }

        String Name { get; }
        /// <summary>
        /// Polylines holds lists of point lists, while CollectionOfPolylines adds one more level of
        /// nesting: each element of an inner list is a whole Point3D array rather than a single
        /// point.
        /// </summary>
        List<List<Point3D>> Polylines { get; }
        List<List<Point3D[]>> CollectionOfPolylines { get; }
        /// <summary>
        /// The property has no setter, yet its type is a mutable Dictionary with string keys and
        /// byte array values.
        /// </summary>
        Dictionary<String, Byte[]> SavedAttributes { get; }
    }

    #endregion

    #region IPolylinesPMIDef

    /// <summary>
    /// Polylines has a setter here but only a getter on the evaluation, so through these interfaces
    /// it can be replaced only on the definition; the definition does not declare
    /// CollectionOfPolylines.
    /// </summary>
    public interface IPolylinesPMIDef : IDefinition, IAnnotationDef, IEvaluationProvider<IPolylinesPMI>
    {
        new IPolylinesPMI GetEvaluation(IEvalContext context);

        String Name { get; }
        List<List<Point3D>> Polylines { get; set; }
        Dictionary<String, Byte[]> SavedAttributes { get; }
    }

    #endregion

    #region IPolylinesPMIOcc

    /// <summary>
    /// Occurrence of a polylines annotation, whose Original and Master are narrowed to
    /// IPolylinesPMI.
    /// </summary>
    public interface IPolylinesPMIOcc : IPolylinesPMI, IOccurrence<IPolylinesPMI>, IAnnotationOcc
    {
        new IPolylinesPMI Original { get; }
        new IPolylinesPMI Master { get; }
    }

    #endregion

    #region IQRCodeBarcodeProperties

    public interface IQRCodeBarcodeProperties : IBarcodeProperties
    {
        QRCodeErrorCorrectionLevel ErrorCorrectionLevel { get; }
        BarcodeCodePage Encoding { get; }
        /// <summary>
        /// Hides the base Copy so it returns the QR-specific type. Both parameters are nullable and
        /// default to null, so a caller may pass only the error correction level, only the code
        /// page, or neither.
        /// </summary>
        new IQRCodeBarcodeProperties Copy(QRCodeErrorCorrectionLevel? ecLevel = null,
                                          BarcodeCodePage? codePage = null);
    }

    #endregion

    #region IRectangularCoordinateOrigin

    /// <summary>
    /// The four double values have setters, while the four LineSegment lines and the two labels are
    /// get-only.
    /// </summary>
    public interface IRectangularCoordinateOrigin
    {
        double ExtX { get; set; }
        double ExtY { get; set; }
        double AxisX { get; set; }
        double AxisY { get; set; }
        IText LabelX { get; }
        IText LabelY { get; }
        LineSegment ExtXLine { get; }
        LineSegment ExtYLine { get; }
        LineSegment AxisXLine { get; }
        LineSegment AxisYLine { get; }
        void SetToRebuild();
        void SetDefaultDirections();
    }

    #endregion

    #region IReferenceLine

    /// <summary>
    /// Every member has only a getter, so this interface offers no way to change a reference line;
    /// the tail details are reached through Tail.
    /// </summary>
    public interface IReferenceLine
    {
        IWeld ArrowSide { get; }
        IWeld OtherSide { get; }
        IWeld NoSideSignificance { get; }
        bool IdentificationLine { get; }
        bool Symmetrical { get; }
        bool OtherSideAbove { get; }
        bool Spacer { get; }
        bool AllAround { get; }
        IFieldWeld Field { get; }
        IReferenceLineTail Tail { get; }
        Stagger Staggered { get; }
    }

    #endregion

    #region IReferenceLineTail

    /// <summary>
    /// Read-only tail data: a note string and two flags.
    /// </summary>
    public interface IReferenceLineTail
    {
        String Note { get; }
        bool Reference { get; }
        bool MayBeOmitted { get; }
    }

    #endregion

    #region IReferenceTextRun

    /// <summary>
    /// Extends a regular run with a settable local text and its font properties, a read-only text
    /// reference and a NeedsUpdate flag that callers can set; LocalTextString has no setter.
    /// </summary>
    public interface IReferenceTextRun : IRegularTextRun
    {
        IText LocalText { get; set; }
        ITextReference TextReference { get; }
        bool NeedsUpdate { get; set; }
        IFontProperties LocalTextProperties { get; set; }
        String LocalTextString { get; }
        double WidthFactor { get; set; }
        double Scale { get; set; }
    }

    #endregion

    #region IRegularTextRun

    public interface IRegularTextRun : ITextRun
    {
        Point3D Origin { get; set; }
        /// <summary>
        /// Each axis has a unit setting plus two settable offset values, one in those units and one
        /// in meters.
        /// </summary>
        RunOffsetUnits VerticalOffsetUnits { get; set; }
        RunOffsetUnits HorizontalOffsetUnits { get; set; }
        double VerticalOffset { get; set; }
        double HorizontalOffset { get; set; }
        double VerticalOffsetInMeters { get; set; }
        double HorizontalOffsetInMeters { get; set; }
        double Width { get; }
        double Height { get; }
        double Ascent { get; }
        double Descent { get; }
        double LineGap { get; }
        double IncX { get; }

        ITextRunProperties Properties { get; }
        String Text { get; set; }

        /// <summary>
        /// Glyph data is returned as plain arrays through getters, so the interface gives no setter
        /// to replace them.
        /// </summary>
        double[] OriginsX { get; }
        double[] GlyphsWidth { get; }
        BidiClass[] GlyphsBidiClass { get; }

        // editing methods
        void ChangeProperties(int startIndex, ITextRunProperties properties);
        /// <summary>
        /// This overload takes an explicit count; the other one takes only a start index and the
        /// properties.
        /// </summary>
        void ChangeProperties(int startIndex, int count, ITextRunProperties properties);
        /// <summary>
        /// InsertText and InsertRuns report their outcome as a bool, with the position given inside
        /// this run.
        /// </summary>
        bool InsertText(int posInRun, String textToInsert);
        bool InsertRuns(int posInRun, IList<ITextRun> runs);
        /// <summary>
        /// Returns the new IReferenceTextRun, so the caller can reach the inserted reference
        /// directly.
        /// </summary>
        IReferenceTextRun InsertReference(int posInRun, ITextReference reference, bool singleLine, bool uniformFontSize);

        GdtStandard GdtStandard { get; }


        #region Practice
        ICircularTextGlyph[] CircularTextGlyphs { get; }
        /// <summary>
        /// Takes the origin, radius, center, circular text properties and a justification angle,
        /// and returns startAngle and endAngle through out parameters.
        /// </summary>
        void MakeCircularTextGlyphs(Point3D origin, double radius, Point3D center, ICircularTextProperties circularTextProperties, double lineAngleJustification, out double startAngle, out double endAngle);
        #endregion
    }

    #endregion

    #region IRowTextBaseChild

    /// <summary>
    /// RowTextBaseChildParent has this same interface type, so a caller can step from child to
    /// parent along a chain; RowParent is typed only as Object.
    /// </summary>
    public interface IRowTextBaseChild
    {
        IRowTextBaseChild RowTextBaseChildParent { get; }
        Object RowParent { get; }
        IText GetTopText();
        IReferenceTextRun GetTopReferenceTextRun();
    }

    #endregion

    #region ISSNote

    /// <summary>
    /// A note that is also a unique datum annotation, with moniker and definition narrowed to the
    /// ISSNote types.
    /// </summary>
    public interface ISSNote : INote, IUniqueDatumAnnotation, IHasMoniker<ISSNote>
    {
        new IMoniker<ISSNote> Moniker { get; }
        new IMoniker<ISSNote> GetTargetMoniker(IEvalContext sourceContext);
        new ISSNoteDef Definition { get; }
    }

    #endregion

    #region ISSNoteDef

    /// <summary>
    /// Adds IHasTextsDef to the note definition and narrows GetEvaluation to return ISSNote.
    /// </summary>
    public interface ISSNoteDef : INoteDef, IHasTextsDef
    {
        new ISSNote GetEvaluation(IEvalContext context);
    }

    #endregion

    #region ISSNoteOcc

    /// <summary>
    /// Unlike the other occurrence interfaces in this namespace, this one also derives from
    /// ITransformOcc.
    /// </summary>
    public interface ISSNoteOcc : ISSNote, INoteOcc, IOccurrence<ISSNote>, ITransformOcc
    {
        new ISSNote Original { get; }
        new ISSNote Master { get; }
    }

    #endregion

    #region IShoulderLeaderPoint

    public interface IShoulderLeaderPoint : IAbstractJogLeaderPoint, IHasMoniker<IShoulderLeaderPoint>
    {
        new IMoniker<IShoulderLeaderPoint> Moniker { get; }
        new IMoniker<IShoulderLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);
        new IShoulderLeaderPointDef Definition { get; }

        /// <summary>
        /// OffsetFromOuterPoint is a nullable double, so null is allowed and is distinct from zero;
        /// both the evaluation and the definition declare it with a setter.
        /// </summary>
        double? OffsetFromOuterPoint { get; set; }
    }

    #endregion

    #region IShoulderLeaderPointDef

    public interface IShoulderLeaderPointDef : IAbstractJogLeaderPointDef
    {
        new IShoulderLeaderPoint GetEvaluation(IEvalContext context);

        double? OffsetFromOuterPoint { get; set; }
    }

    #endregion

    #region ISimilarlyShapedFeatures

    /// <summary>
    /// Read-only grouping of a label, a description and a list of hole table features.
    /// </summary>
    public interface ISimilarlyShapedFeatures
    {
        String Label { get; }
        String Description { get; }
        IList<IHoleTableFeature> HoleTableFeatures { get; }
    }

    #endregion

    #region IStandardFieldTextReference

    public interface IStandardFieldTextReference : IFieldTextReference
    {
        StandardFieldName FieldName { get; }
    }

    #endregion

    #region IStartDirectedJogLeaderPoint

    /// <summary>
    /// The Start directed jog, Start jog and Start shoulder leader point interfaces add no members
    /// beyond the narrowed moniker, definition and GetEvaluation types, so they differ from their
    /// bases only in type.
    /// </summary>
    public interface IStartDirectedJogLeaderPoint : IDirectedJogLeaderPoint, IHasMoniker<IStartDirectedJogLeaderPoint>
    {
        new IMoniker<IStartDirectedJogLeaderPoint> Moniker { get; }
        new IMoniker<IStartDirectedJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);
        new IStartDirectedJogLeaderPointDef Definition { get; }
    }

    #endregion

    #region IStartDirectedJogLeaderPointDef

    public interface IStartDirectedJogLeaderPointDef : IDirectedJogLeaderPointDef
    {
        new IStartDirectedJogLeaderPoint GetEvaluation(IEvalContext context);
    }

    #endregion

    #region IStartJogLeaderPoint

    public interface IStartJogLeaderPoint : IJogLeaderPoint, IHasMoniker<IStartJogLeaderPoint>
    {
        new IMoniker<IStartJogLeaderPoint> Moniker { get; }
        new IMoniker<IStartJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);
        new IStartJogLeaderPointDef Definition { get; }
    }

    #endregion

    #region IStartJogLeaderPointDef

    public interface IStartJogLeaderPointDef : IJogLeaderPointDef
    {
        new IStartJogLeaderPoint GetEvaluation(IEvalContext context);
    }

    #endregion

    #region IStartShoulderLeaderPoint

    public interface IStartShoulderLeaderPoint : IShoulderLeaderPoint, IHasMoniker<IStartShoulderLeaderPoint>
    {
        new IMoniker<IStartShoulderLeaderPoint> Moniker { get; }
        new IMoniker<IStartShoulderLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);
        new IStartShoulderLeaderPointDef Definition { get; }
    }

    #endregion

    #region IStartShoulderLeaderPointDef

    public interface IStartShoulderLeaderPointDef : IShoulderLeaderPointDef
    {
        new IStartShoulderLeaderPoint GetEvaluation(IEvalContext context);
    }

    #endregion

    #region IStringFieldFormat

    /// <summary>
    /// Adds a settable string format style to a field format.
    /// </summary>
    public interface IStringFieldFormat : IFieldFormat
    {
        StringFormatStyle Style { get; set; }
    }

    #endregion

    #region ISurfaceFinish

    public interface ISurfaceFinish : IAnnotation, IHasMoniker<ISurfaceFinish>
    {
        ISurfaceFinishTemplate Template { get; set; }
        /// <summary>
        /// Fields maps string keys to texts, and GetNote also takes a fieldType string;
        /// ISurfaceFinishNote implements IHasImplicitEvalIndex with the same string key type.
        /// </summary>
        IDictionary<string, IText> Fields { get; }
        SurfaceFinishMaterialRemovalAllowance MaterialRemovalAllowance { get; set; }
        bool AllAroundSymbol { get; set; }
        double FontSize { get; set; }
        ISurfaceFinishNote GetNote(string fieldType);
        /// <summary>
        /// The symbol geometry is exposed as a get-only collection of trimmed curves.
        /// </summary>
        ICollection<ITrimmedCurve> SymbolCurves { get; }

        new IMoniker<ISurfaceFinish> Moniker { get; }
        new IMoniker<ISurfaceFinish> GetTargetMoniker(IEvalContext sourceContext);
        new ISurfaceFinishDef Definition { get; }
    }

    #endregion

    #region ISurfaceFinishDef

    /// <summary>
    /// The definition exposes fields through GetFieldTypes, GetFieldValues and GetFieldValue rather
    /// than a dictionary, and it also derives from IDefinitionWithUpdate.
    /// </summary>
    public interface ISurfaceFinishDef : IAnnotationDef, IDefinitionWithUpdate, IHasTextsDef
    {
        ISurfaceFinishTemplate Template { get; set; }
        ICollection<string> GetFieldTypes();
        ICollection<IText> GetFieldValues();
        IText GetFieldValue(string fieldType);

        SurfaceFinishMaterialRemovalAllowance MaterialRemovalAllowance { get; set; }
        bool AllAroundSymbol { get; set; }
        double FontSize { get; set; }

        ISurfaceFinish GetEvaluation(IEvalContext context);
    }

    #endregion

    #region ISurfaceFinishNote

    public interface ISurfaceFinishNote : INote, IUniqueDatumAnnotation, IHasImplicitEvalIndex<string>
    {
        /// <summary>
        /// Parent links each surface finish note back to the surface finish it belongs to.
        /// </summary>
        ISurfaceFinish Parent { get; }
    }

    #endregion

    #region ISurfaceFinishNoteOcc

    public interface ISurfaceFinishNoteOcc : ISurfaceFinishNote, INoteOcc, IOccurrence<ISurfaceFinishNote>
    {
        new ISurfaceFinishNote Original { get; }
        new ISurfaceFinishNote Master { get; }
    }

    #endregion

    #region ISurfaceFinishOcc

    /// <summary>
    /// Occurrence of a surface finish, with Original and Master narrowed to ISurfaceFinish.
    /// </summary>
    public interface ISurfaceFinishOcc : ISurfaceFinish, IAnnotationOcc, IOccurrence<ISurfaceFinish>
    {
        new ISurfaceFinish Original { get; }
        new ISurfaceFinish Master { get; }
    }

    #endregion
}
