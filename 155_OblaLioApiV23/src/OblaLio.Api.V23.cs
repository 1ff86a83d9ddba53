/*
 * Declares the scripting interfaces for document objects and the enums and constant keys their
 * members use. The document objects covered are sections, sheet-metal features, sketch
 * constraints, welds, symbols and tables. Each document-object interface redeclares Moniker,
 * Master, Original and three GetOccurrence overloads typed to itself, so a caller holding the
 * derived interface gets results of that type without a cast. Many enums give one value several
 * names, and those names compare equal and parse to the same number. ImageLock and
 * SelectionFilterType are bit flags meant to be combined. The Analysis namespace below holds the
 * mesh-sizing interfaces and the mesh enums.
 */
namespace OblaLio.Api.V23
{

/// <summary>
/// A section is assignable both to the Plane-typed surface-shape interface and to the plain one, so
/// code written against either accepts it.
/// </summary>
public interface ISection : IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable, OblaLio.Api.V23.Geometry.IHasSurfaceShape<OblaLio.Api.V23.Geometry.Plane>, OblaLio.Api.V23.Geometry.IHasSurfaceShape, OblaLio.Api.V23.IHasShape, OblaLio.Api.V23.Geometry.IBounded
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISection> Moniker { get; }
    OblaLio.Api.V23.Section Master { get; }
    OblaLio.Api.V23.ISection Original { get; }
    /// <summary>
    /// The three overloads take the route to the occurrence as an instance list, a single instance,
    /// or another document object; which one runs is fixed at compile time by the argument's
    /// declared type.
    /// </summary>
    OblaLio.Api.V23.ISection GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.ISection GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.ISection GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);
    OblaLio.Api.V23.IDesignBody Body { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.ISectionCurve> Curves { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.ISectionCurve> GetCurves(OblaLio.Api.V23.IDesignFace desFace);
}

/// <summary>
/// ISectionCurve extends IWireCurve, which declares its own Moniker, Master, Original and
/// GetOccurrence; the members here hide those, so the result type depends on whether the object is
/// held as ISectionCurve or IWireCurve, and an implementer must supply both sets, at least one
/// explicitly, since they differ only in return type.
/// </summary>
[ScriptFoundation.Source.ScriptIntellisenseUsageAttribute((ScriptFoundation.Source.UsageFilter)5)]
public interface ISectionCurve : OblaLio.Api.V23.IWireCurve, OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable, OblaLio.Api.V23.Geometry.IHasTrimmedCurve, OblaLio.Api.V23.Geometry.IHasTrimmedGeometry, OblaLio.Api.V23.IHasShape, OblaLio.Api.V23.Geometry.IHasCurveShape
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISectionCurve> Moniker { get; }
    OblaLio.Api.V23.SectionCurve Master { get; }
    OblaLio.Api.V23.ISectionCurve Original { get; }
    OblaLio.Api.V23.ISectionCurve GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.ISectionCurve GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.ISectionCurve GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);
    /// <summary>
    /// Parent is typed to ISection, whose Curves and GetCurves yield ISectionCurve, so the two
    /// interfaces navigate toward each other.
    /// </summary>
    OblaLio.Api.V23.ISection Parent { get; }
    OblaLio.Api.V23.IDesignFace Face { get; }
}

/// <summary>
/// The aspect is an IAspect of IPart rather than a document object, so it has none of the moniker
/// or occurrence members; it groups the part's sheet-metal features by kind.
/// </summary>
public interface ISheetMetalAspect : OblaLio.Api.V23.IAspect<OblaLio.Api.V23.IPart>
{
    /// <summary>
    /// GetFeature returns the base ISheetMetalFeature, so reaching members such as Relief or
    /// Profile needs a cast to ISheetMetalCorner or ISheetMetalForm.
    /// </summary>
    OblaLio.Api.V23.ISheetMetalFeature GetFeature(OblaLio.Api.V23.IDesignFace desFace);

    System.Collections.Generic.ICollection<OblaLio.Api.V23.IBend> Bends { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.ISheetMetalForm> Forms { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.IBead> Beads { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.IGusset> Gussets { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.IHemBend> Hems { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.IMarker> Markers { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.ICrossBreak> CrossBreaks { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.ISheetMetalCorner> Corners { get; }

    OblaLio.Api.V23.IDesignFace GetOppositeFace(OblaLio.Api.V23.IDesignFace desFace);
    /// <summary>
    /// Because substrate is an out parameter, any implementation that returns normally must assign
    /// it, on false as well as on true; the Lettering argument selects Cutout or Engraved.
    /// </summary>
    bool TryApplyNote(OblaLio.Api.V23.INote note, OblaLio.Api.V23.Lettering type, out OblaLio.Api.V23.IDesignFace substrate);

    System.Collections.Generic.ICollection<OblaLio.Api.V23.ILightweightNote> LightweightNotes { get; }
}

/// <summary>
/// The corner carries three interface levels of occurrence members (its own, ISheetMetalFeature's,
/// and those of IDocObject's other bases), each resolved by the reference type the caller holds.
/// </summary>
public interface ISheetMetalCorner : OblaLio.Api.V23.ISheetMetalFeature, OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISheetMetalCorner> Moniker { get; }
    OblaLio.Api.V23.SheetMetalCorner Master { get; }
    OblaLio.Api.V23.ISheetMetalCorner Original { get; }
    OblaLio.Api.V23.ISheetMetalCorner GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.ISheetMetalCorner GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.ISheetMetalCorner GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    /// <summary>
    /// Bends here holds IAxialBend, whereas the aspect's Bends holds IBend; Relief, Placement and
    /// Is2D are the only settable members.
    /// </summary>
    System.Collections.Generic.ICollection<OblaLio.Api.V23.IAxialBend> Bends { get; }
    OblaLio.Api.V23.CornerRelief Relief { get; set; }
    OblaLio.Api.V23.CornerReliefPlacement Placement { get; set; }
    bool Is2D { get; set; }
}

/// <summary>
/// Base of ISheetMetalCorner, ISheetMetalForm and, through ISheetMetalForm, IThreadPunchForm;
/// Parent and Faces are inherited unchanged by all of them.
/// </summary>
public interface ISheetMetalFeature : OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISheetMetalFeature> Moniker { get; }
    OblaLio.Api.V23.SheetMetalFeature Master { get; }
    OblaLio.Api.V23.ISheetMetalFeature Original { get; }
    OblaLio.Api.V23.ISheetMetalFeature GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.ISheetMetalFeature GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.ISheetMetalFeature GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    OblaLio.Api.V23.IPart Parent { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.IDesignFace> Faces { get; }
}

public interface ISheetMetalForm : OblaLio.Api.V23.ISheetMetalFeature, OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISheetMetalForm> Moniker { get; }
    OblaLio.Api.V23.SheetMetalForm Master { get; }
    OblaLio.Api.V23.ISheetMetalForm Original { get; }
    OblaLio.Api.V23.ISheetMetalForm GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.ISheetMetalForm GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.ISheetMetalForm GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    /// <summary>
    /// Copy takes a substrate face and a frame and returns the base form type; IThreadPunchForm
    /// redeclares Copy with its own return type, so calling it through that interface yields an
    /// IThreadPunchForm.
    /// </summary>
    OblaLio.Api.V23.ISheetMetalForm Copy(OblaLio.Api.V23.IDesignFace substrate, OblaLio.Api.V23.Geometry.Frame frame);

    OblaLio.Api.V23.IDesignFace Substrate { get; }
    OblaLio.Api.V23.Geometry.Profile Profile { get; }
}

/// <summary>
/// Parent is a datum plane; Value is a single double whatever Type holds, and the interface has no
/// member saying whether the current Type uses it.
/// </summary>
[ScriptFoundation.Source.ScriptIntellisenseUsageAttribute((ScriptFoundation.Source.UsageFilter)5)]
public interface ISketchConstraint : OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISketchConstraint> Moniker { get; }
    OblaLio.Api.V23.SketchConstraint Master { get; }
    OblaLio.Api.V23.ISketchConstraint Original { get; }
    OblaLio.Api.V23.ISketchConstraint GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.ISketchConstraint GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.ISketchConstraint GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    OblaLio.Api.V23.IDatumPlane Parent { get; }
    OblaLio.Api.V23.SketchConstraintType Type { get; }
    double Value { get; }

    /// <summary>
    /// Curves and CurvePoints are separate collections, so a constraint can reference whole design
    /// curves and points on curves at once.
    /// </summary>
    System.Collections.Generic.ICollection<OblaLio.Api.V23.IDesignCurve> Curves { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.ICurvePoint> CurvePoints { get; }
}

/// <summary>
/// Besides the document-object bases, the joint also implements visibility and suppress state; its
/// faces and its spot welds are kept in two separate collections.
/// </summary>
public interface ISpotWeldJoint : OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable, OblaLio.Api.V23.IHasVisibility, OblaLio.Api.V23.IHasSuppressState
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISpotWeldJoint> Moniker { get; }
    OblaLio.Api.V23.SpotWeldJoint Master { get; }
    OblaLio.Api.V23.ISpotWeldJoint Original { get; }
    OblaLio.Api.V23.ISpotWeldJoint GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.ISpotWeldJoint GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.ISpotWeldJoint GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    OblaLio.Api.V23.IPart Parent { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.IDesignFace> DesignFaces { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.SpotWeld> SpotWelds { get; }
}

public interface ISurfaceFinish : OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISurfaceFinish> Moniker { get; }
    OblaLio.Api.V23.SurfaceFinish Master { get; }
    OblaLio.Api.V23.ISurfaceFinish Original { get; }
    OblaLio.Api.V23.ISurfaceFinish GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.ISurfaceFinish GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.ISurfaceFinish GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    /// <summary>
    /// Parent is typed to IAnnotationParent, which ISymbol implements, so the type allows a surface
    /// finish to sit inside a symbol.
    /// </summary>
    OblaLio.Api.V23.IAnnotationParent Parent { get; }
    OblaLio.Api.V23.SurfaceFinishType Type { get; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.SurfaceFinishParameter> Parameters { get; }
}

/// <summary>
/// ISymbol and ISymbolInsert point at each other: a symbol's Parent is an insert, an insert's
/// Content is a symbol, and an insert's Parent is an IAnnotationParent, which ISymbol is, so the
/// types allow inserts nested inside symbols.
/// </summary>
public interface ISymbol : OblaLio.Api.V23.IAnnotationParent, OblaLio.Api.V23.IDesignCurveParent, OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable, OblaLio.Api.V23.Geometry.IHasSurfaceShape<OblaLio.Api.V23.Geometry.Plane>, OblaLio.Api.V23.Geometry.IHasSurfaceShape, OblaLio.Api.V23.IHasShape
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISymbol> Moniker { get; }
    OblaLio.Api.V23.Symbol Master { get; }
    OblaLio.Api.V23.ISymbol Original { get; }
    OblaLio.Api.V23.ISymbol GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.ISymbol GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.ISymbol GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    OblaLio.Api.V23.ISymbolInsert Parent { get; }
    OblaLio.Api.V23.AnnotationSpace AnnotationSpace { get; set; }
    double Height { get; }
}

public interface ISymbolInsert : OblaLio.Api.V23.IInstance, OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ISymbolInsert> Moniker { get; }
    OblaLio.Api.V23.SymbolInsert Master { get; }
    OblaLio.Api.V23.ISymbolInsert Original { get; }
    OblaLio.Api.V23.ISymbolInsert GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.ISymbolInsert GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.ISymbolInsert GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    OblaLio.Api.V23.IAnnotationParent Parent { get; }
    OblaLio.Api.V23.ISymbol Content { get; }
    OblaLio.Api.V23.AnnotationSpace AnnotationSpace { get; set; }
    bool UseSymbolStyle { get; set; }
    /// <summary>
    /// Location is a PointUV, a two-coordinate position; Location, Angle and IsReversed have
    /// setters, while Scale has none.
    /// </summary>
    OblaLio.Api.V23.Geometry.PointUV Location { get; set; }
    double Angle { get; set; }
    double Scale { get; }
    bool IsReversed { get; set; }
}

/// <summary>
/// Rows and Columns are ILists, so they are indexable; GetCell, InsertRow and InsertColumn take
/// integer indexes, and MergeCells reports its outcome as a bool.
/// </summary>
public interface ITable : OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable, OblaLio.Api.V23.IBlockAnnotation
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ITable> Moniker { get; }
    OblaLio.Api.V23.Table Master { get; }
    OblaLio.Api.V23.ITable Original { get; }
    OblaLio.Api.V23.ITable GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.ITable GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.ITable GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    OblaLio.Api.V23.IAnnotationParent Parent { get; }

    OblaLio.Api.V23.TableCell GetCell(int row, int column);
    System.Collections.Generic.IList<OblaLio.Api.V23.TableRow> Rows { get; }
    System.Collections.Generic.IList<OblaLio.Api.V23.TableColumn> Columns { get; }

    OblaLio.Api.V23.TableRow InsertRow(int index, double height);
    OblaLio.Api.V23.TableColumn InsertColumn(int index, double width);

    /// <summary>
    /// The merge is described by a starting cell, given by row and column, plus a span across and a
    /// span down from it.
    /// </summary>
    bool MergeCells(int row, int column, int spanAcross, int spanDown);
}

/// <summary>
/// A tangent condition is both a geometric condition and a mating condition, and its one own
/// member, Offset, is settable.
/// </summary>
public interface ITangentCondition : OblaLio.Api.V23.IGeometricCondition, OblaLio.Api.V23.IMatingCondition, OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.ITangentCondition> Moniker { get; }
    OblaLio.Api.V23.TangentCondition Master { get; }
    OblaLio.Api.V23.ITangentCondition Original { get; }
    OblaLio.Api.V23.ITangentCondition GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.ITangentCondition GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.ITangentCondition GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    double Offset { get; set; }
}

/// <summary>
/// Not a document object: a plain bag of settable formatting values, so any type can implement it.
/// </summary>
public interface ITextFormattingAttributes
{
    bool Bold { get; set; }
    bool Italic { get; set; }
    bool Strikethrough { get; set; }
    bool Underline { get; set; }
    double FontSize { get; set; }
    string FontName { get; set; }
}

/// <summary>
/// IThreadPunchForm sits below ISheetMetalForm and ISheetMetalFeature, and each of the three
/// interfaces declares its own Moniker, Master, Original, GetOccurrence set, so an implementer
/// supplies one of each per interface.
/// </summary>
public interface IThreadPunchForm : OblaLio.Api.V23.ISheetMetalForm, OblaLio.Api.V23.ISheetMetalFeature, OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IThreadPunchForm> Moniker { get; }
    OblaLio.Api.V23.ThreadPunchForm Master { get; }
    OblaLio.Api.V23.IThreadPunchForm Original { get; }
    OblaLio.Api.V23.IThreadPunchForm GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.IThreadPunchForm GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.IThreadPunchForm GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    OblaLio.Api.V23.IThreadPunchForm Copy(OblaLio.Api.V23.IDesignFace substrate, OblaLio.Api.V23.Geometry.Frame frame);

    string ThreadSize { get; }
}

public interface ITransformable
{
    /// <summary>
    /// The single member takes a Matrix, so moving, rotating or scaling goes through one call.
    /// </summary>
    void Transform(OblaLio.Api.V23.Geometry.Matrix trans);
}

public interface IWeld : OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IWeld> Moniker { get; }
    OblaLio.Api.V23.Weld Master { get; }
    OblaLio.Api.V23.IWeld Original { get; }
    OblaLio.Api.V23.IWeld GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.IWeld GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.IWeld GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    OblaLio.Api.V23.IPart Parent { get; }

    /// <summary>
    /// Geometry is a list of lists of trimmed curves, so a weld's curves are grouped rather than
    /// flat, and a caller walks both levels.
    /// </summary>
    System.Collections.Generic.IList<System.Collections.Generic.IList<OblaLio.Api.V23.Geometry.ITrimmedCurve>> Geometry { get; }

    /// <summary>
    /// Every member from here down is read-only; Size1 and Size2 are two separate doubles, and the
    /// interface declares no units for any of these values.
    /// </summary>
    int SequenceId { get; }
    string DisplayName { get; }
    double Size1 { get; }
    double Size2 { get; }
    double Length { get; }
    double Volume { get; }
    double Mass { get; }
    double Time { get; }
    double RodLength { get; }

    bool IsIntermittent { get; }
    OblaLio.Api.V23.WeldIntermittentParameters IntermittentParameters { get; }
}

/// <summary>
/// Base interface of ISectionCurve; its members are the ones ISectionCurve hides with
/// section-curve-typed versions.
/// </summary>
[ScriptFoundation.Source.ScriptIntellisenseUsageAttribute((ScriptFoundation.Source.UsageFilter)5)]
public interface IWireCurve : OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable, OblaLio.Api.V23.Geometry.IHasTrimmedCurve, OblaLio.Api.V23.Geometry.IHasTrimmedGeometry, OblaLio.Api.V23.IHasShape, OblaLio.Api.V23.Geometry.IHasCurveShape
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IWireCurve> Moniker { get; }
    OblaLio.Api.V23.WireCurve Master { get; }
    OblaLio.Api.V23.IWireCurve Original { get; }
    OblaLio.Api.V23.IWireCurve GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.IWireCurve GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.IWireCurve GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);
}

/// <summary>
/// All is -1, which sets every bit, so it covers Size and Location and any bit added later.
/// HasFlag(None) is always true because None is zero. With Flags, ToString of Size|Location (3)
/// prints "Size, Location", and of -1 prints "All".
/// </summary>
[System.Flags]
public enum ImageLock : int
{
    None = 0,
    Size = 1,
    Location = 2,
    All = -1,
}

/// <summary>
/// Where several names share a value, Enum.ToString may return any one of them, so anything that
/// writes names out must not depend on which spelling comes back; Enum.Parse accepts each name.
/// </summary>
public enum ImperialLengthUnit : int
{
    Feet = 0,
    Inches = 1,
    FeetAndInches = 2,
    Mils = 3,
    Miles = 4,
    // A thousandth of an inch, as the simulation add-in spells it: the mil.
    Thou = Mils,
    // The Melmedex connector's spellings: a mile and an inch are the units above; a microinch is
    // a unit of its own, numbered after Miles.
    Mile = Miles,
    Inch = Inches,
    /// <summary>
    /// The explicit 5 is needed because an implicit value would follow Inch (1) and become 2, the
    /// same as FeetAndInches; the numbers also do not follow size, for example Microinch (5) is
    /// greater than Miles (4).
    /// </summary>
    Microinch = 5,
}

public enum ImperialMassUnit : int
{
    Pounds = 0,
    Ounces = 1,
    // The Melmedex connector's spelling of the pound (mass).
    PoundMass = Pounds,
}

public enum ImportCompleteness : int
{
    Structure = 0,
    StructureAndRendering = 1,
    StructureAndRenderingWithBackup = 2,
    Everything = 3,
}

public enum ImprintInstanceType : int
{
    IgnoreInstances = 0,
    ImprintAcrossInstances = 1,
    ImprintAndBreakInstances = 2,
    // The scripting default: one general search over every body, instances included as they stand.
    All = IgnoreInstances,
    // Instances share their imprints (FixImprint runs its per-instance pass).
    Shared = ImprintAcrossInstances,
}

/// <summary>
/// Surface and Auto carry explicit numbers because an implicit value after Design (0) would be 1,
/// which is Section.
/// </summary>
public enum InteractionMode : int
{
    Sketch = 0,
    Section = 1,
    Solid = 2,
    // The scripts' spellings: Design is the sketch (designer) mode; Surface (the section shown as a
    // surface) and Auto (the window chooses the mode) take the next numbers.
    Design = Sketch,
    Surface = 3,
    Auto = 4,
}

public enum LayoutGridDisplay : int
{
    OneAxis = 0,
    TwoAxes = 1,
}

/// <summary>
/// EditorBrowsable(Never) only hides the enum from editor completion lists; code can still name and
/// use it.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public enum LengthScale : int
{
    Small = 0,
    Standard = 1,
    Large = 2,
}

/// <summary>
/// This is the type of the lettering argument to ISheetMetalAspect.TryApplyNote.
/// </summary>
public enum Lettering : int
{
    Cutout = 0,
    Engraved = 1,
}

public enum LineStyle : int
{
    Solid = 0,
    Hidden = 1,
    Dashed = 2,
    Dotted = 3,
    Chained = 4,
    Phantom = 5,
}

public enum LineWeightType : int
{
    Numeric = 0,
    Thick = 1,
    Thin = 2,
    ThickThinThick = 3,
    ThickMissingThick = 4,
}

public enum LocationPoint : int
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
    /// <summary>
    /// MidRight is a second name for RightSide (2) and TopLeft for TopLeftCorner (4), so each pair
    /// compares equal.
    /// </summary>
    MidRight = RightSide,
    TopLeft = TopLeftCorner,
}

/// <summary>
/// Both constants equal RemoteObject.UseThread.Main; being const, the value is copied into every
/// expression that names them when that code is compiled.
/// </summary>
internal static class MainThread
{
    public const OblaLio.Api.V23.RemoteObject.UseThread UserSettings = OblaLio.Api.V23.RemoteObject.UseThread.Main;

    public const OblaLio.Api.V23.RemoteObject.UseThread NoteText = OblaLio.Api.V23.RemoteObject.UseThread.Main;
}

/// <summary>
/// The delegate returns the same type it receives, so mappers can be chained, each one's output
/// feeding the next along with the same root evaluation.
/// </summary>
internal delegate TEvaluation Mapper<TEvaluation>(TEvaluation obj, OblaLio.IEvaluation root);

/// <summary>
/// The three values are the material condition modifiers of geometric dimensioning and tolerancing:
/// maximum material condition, least material condition, and regardless of feature size.
/// </summary>
public enum MaterialCondition : int
{
    MMC = 0,
    LMC = 1,
    RFS = 2,
}

/// <summary>
/// These are public const strings, so their text is compiled into every assembly that uses them,
/// and a changed key reaches those callers only when they are rebuilt.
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

public enum MetricLengthUnit : int
{
    Meters = 0,
    Centimeters = 1,
    Millimeters = 2,
    Micrometers = 3,
    Nanometers = 4,
    /// <summary>
    /// Kilometers is 5, above Nanometers (4), so comparing these values does not order the units by
    /// length.
    /// </summary>
    Kilometers = 5,
    // The Melmedex connector's spellings of the units above.
    Meter = Meters,
    Centimeter = Centimeters,
    Millimeter = Millimeters,
    Micrometer = Micrometers,
    Nanometer = Nanometers,
}

public enum MetricMassUnit : int
{
    Kilograms = 0,
    Grams = 1,
    // The Melmedex connector's spelling of the kilogram.
    Kilogram = Kilograms,
}

public enum MidSurfaceOffsetType : int
{
    Middle = 0,
    Top = 1,
    Bottom = 2,
    Variable = 3,
    Custom = 4,
    // The scripting default: the offset calculated midway between the faces.
    Calculated = Middle,
    /// <summary>
    /// FaceCenter is a third name for Middle (0), so Middle, Calculated and FaceCenter all compare
    /// equal.
    /// </summary>
    FaceCenter = Middle,
}

/// <summary>
/// This is not a flags enum: SolidsAndSurfaces is 4, while Solids | Surfaces is 3, which is Lines.
/// Combinations must be chosen by member, never built with OR.
/// </summary>
public enum MixedImportResolution : int
{
    None = 0,
    Solids = 1,
    Surfaces = 2,
    Lines = 3,
    SolidsAndSurfaces = 4,
    SolidsAndLines = 5,
    SurfacesAndLines = 6,
    SolidsSurfacesAndLines = 7,
    // The Melmedex connector's spellings (what is kept of a mixed import) of the members above.
    NoneMixed = None,
    KeepSolids = Solids,
    KeepSurfaces = Surfaces,
    KeepLines = Lines,
    KeepSolidsAndSurfaces = SolidsAndSurfaces,
    KeepSolidsAndLines = SolidsAndLines,
    KeepSurfacesAndLines = SurfacesAndLines,
    KeepSolidsSurfacesAndLines = SolidsSurfacesAndLines,
}

public enum NativeCommand : int
{
    Delete = 0,
    ShowAll = 1,
}

public enum OptionsPageSection : int
{
    Default = 0,
    FileOptions = 1,
}

public enum Panel : int
{
    Structure = 0,
    Selection = 1,
    Layers = 2,
    Groups = 3,
    Views = 4,
    Options = 5,
    Properties = 6,
    Appearance = 7,
    ReplayEditor = 8,
    ScriptEditor = 9,
}

/// <summary>
/// The members are declared newest first, but Enum.GetValues returns them sorted by value, so V12
/// comes first; each value equals its version number, so an int cast yields that number.
/// </summary>
public enum ParasolidVersion : int
{
    V34 = 34,
    V33 = 33,
    V32 = 32,
    V31 = 31,
    V30 = 30,
    V29 = 29,
    V28 = 28,
    V27 = 27,
    V26 = 26,
    V25 = 25,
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

public enum PartExportFormat : int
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
    // The Melmedex connector's spellings of the ACIS formats, after their file extensions.
    SAT = AcisText,
    Sab = AcisBinary,
    Rhino = 11,
    PdfGeometry = 12,
    PdfFacets = 13,
    SketchUp = 14,
}

public enum PartType : int
{
    Normal = 0,
    SheetMetal = 1,
    FlatPattern = 2,
    BeamProfile = 3,
    Bolt = 4,
    Markup = 5,
    // Kinds the simulation add-in (SyreNor) tells apart and skips, each a kind of its own, the next
    // numbers: a drawing sheet's part (no bodies to send), a part whose document could not be
    // loaded, a block diagram's part.
    Sheet = 6,
    Unresolved = 7,
    BlockDiagram = 8,
    // The kind the Melmedex connector skips when it collects an assembly's parts (a part left by
    // an assembly rename), a kind of its own, the next number.
    AsmRename = 9,
}

public enum PartWindowExportFormat : int
{
    Vrml = 0,
    Xaml = 1,
    Stl = 2,
    Obj = 3,
    Bip = 4,
}

/// <summary>
/// Default is 2, not 0, so an uninitialised field of this type holds Single.
/// </summary>
public enum PickboxObjectType : int
{
    Single = 0,
    Mixed = 1,
    Default = 2,
}

public enum PixelDepth : int
{
    Depth16 = 0,
    Depth24 = 1,
    Depth32 = 2,
}

/// <summary>
/// None is 4, so default(PointType) is StartPoint, not None.
/// </summary>
public enum PointType : int
{
    StartPoint = 0,
    EndPoint = 1,
    MidPoint = 2,
    Center = 3,
    None = 4,
}

/// <summary>
/// These are the four error-correction levels of the QR code standard, in increasing order of
/// recoverable damage.
/// </summary>
public enum QRCodeErrorCorrectionLevel : int
{
    Low = 0,
    Medium = 1,
    Quartil = 2,
    High = 3,
}

public enum RollDirection : int
{
    Undo = 0,
    Redo = 1,
}

public enum RollEventType : int
{
    Temporary = 0,
    Committed = 1,
}

public enum SaveDocumentOriginator : int
{
    User = 0,
    AutomaticBackup = 1,
}

public enum SectionAnchor : int
{
    Centroid = 0,
    ShearCenter = 1,
    Location = 2,
    // The add-ins' spellings of the same anchors.
    Center = Centroid,
    CustomPoint = Location,
    /// <summary>
    /// Location has three names: Location, CustomPoint and Coordinate all equal 2.
    /// </summary>
    Coordinate = Location,
}

[System.Flags]
public enum SelectionFilterType : int
{
    /// <summary>
    /// Smart is zero, so HasFlag(Smart) is always true and Smart | Faces equals Faces; test for
    /// Smart with equality.
    /// </summary>
    Smart = 0,
    Faces = 1,
    Edges = 2,
    SketchCurves = 4,
    Planes = 8,
    Axes = 16,
    Points = 32,
    Images = 64,
    FacetedBodies = 128,
    LightweightComponents = 256,
    Vertices = 512,
    Bodies = 1024,
    Notes = 65536,
    Dimensions = 131072,
    OtherAnnotations = 262144,
    /// <summary>
    /// AllAnnotations is Notes | Dimensions | OtherAnnotations: 65536 + 131072 + 262144 = 458752.
    /// </summary>
    AllAnnotations = 458752,
    /// <summary>
    /// All adds the eleven geometry bits to AllAnnotations: 1 + 2 + … + 1024 = 2047, and 458752 +
    /// 2047 = 460799, so All is every named bit and no bit from 2048 to 32768.
    /// </summary>
    All = 460799,
}

public enum SelectionOrder : int
{
    ForceTop = 0,
    ByDistance = 1,
}

public enum ShareTopologyType : int
{
    None = 0,
    Share = 1,
    Merge = 2,
    /// <summary>
    /// Groups is 3 and stands alone; this enum has no Flags attribute, so it is not Share | Merge.
    /// </summary>
    Groups = 3,
    // The simulation add-in's (SyreNor) spellings of sharing and merging the shared topology.
    Auto_Share_Topology = Share,
    Merge_Share_Topology = Merge,
}

public enum SheetMetalBendToolMode : int
{
    Bend = 0,
    Joggle = 1,
    Bead = 2,
    CrossBreak = 3,
}

public enum SketchConstraintType : int
{
    EqualLength = 0,
    Length = 1,
    Horizontal = 2,
    Vertical = 3,
    Fixed = 4,
    /// <summary>
    /// Unknown is 5, in the middle of the list, so default(SketchConstraintType) is EqualLength;
    /// values run from 0 to 37 with no gaps.
    /// </summary>
    Unknown = 5,
    Distance = 6,
    Angle = 7,
    Concentric = 8,
    Radius = 9,
    Parallel = 10,
    Perpendicular = 11,
    Coincident = 12,
    Tangent = 13,
    Identical = 14,
    Symmetric = 15,
    MajorRadius = 16,
    MinorRadius = 17,
    EqualRadius = 18,
    EqualDistance = 19,
    Midpoint = 20,
    Dependence = 21,
    Patterned = 22,
    EqualParameter = 23,
    Normal = 24,
    EqualDirection = 25,
    EqualCurvature = 26,
    EqualFirstDerivative = 27,
    EqualSecondDerivative = 28,
    Offset = 29,
    SimpleDependence = 30,
    CurveLength = 31,
    Patterned2D = 32,
    PatternValue = 33,
    Pattern2DValue1 = 34,
    Pattern2DValue2 = 35,
    EqualRelativeTransform = 36,
    ArcLength = 37,
}

public enum StatusMessageType : int
{
    Error = 0,
    Warning = 1,
    Information = 2,
}

public enum StlExportFormat : int
{
    Text = 0,
    Binary = 1,
}

public enum StlFileGranularity : int
{
    SingleFile = 0,
    FilePerPart = 1,
    FilePerBody = 2,
}

public enum StlImportType : int
{
    ConnectedFaceted = 0,
    SimpleFaceted = 1,
    SolidOrSurface = 2,
    SolidOrSurfaceMergeFaces = 3,
}

public enum SurfaceFinishParameterType : int
{
    /// <summary>
    /// Here Unknown is 0, so an unset value reads as Unknown.
    /// </summary>
    Unknown = 0,
    RoughnessValue = 1,
    MinimumRoughnessValue = 2,
    MinimumMaterialRemoval = 3,
    ProductionMethod = 4,
    AlternateRoughnessValue = 5,
    AlternateRoughnessValue2 = 6,
    AlternateRoughnessValue3 = 7,
    DirectionOfLay = 8,
}

public enum SurfaceFinishType : int
{
    MaterialRemovalUndefined = 0,
    MaterialRemovalRequired = 1,
    MaterialRemovalProhibited = 2,
}

public enum SymbolSizeType : int
{
    Scale = 0,
    Height = 1,
}

/// <summary>
/// The name matches System.Threading.Tasks.Task, so code that imports both namespaces must qualify
/// it. It has the same shape as System.Action, yet the two delegate types do not convert to each
/// other, so an Action has to be wrapped to be passed as a Task.
/// </summary>
public delegate void Task();

public enum TextFit : int
{
    None = 0,
    Wrap = 1,
    Scale = 2,
    Stretch = 3,
}

public enum ToleranceFormat : int
{
    None = 0,
    Basic = 1,
    StackedLimits = 2,
    StackedTolerances = 3,
    PlusMinus = 4,
    Minimum = 5,
    Maximum = 6,
}

public enum ToolGuidePosition : int
{
    Right = 0,
    Left = 1,
    Top = 2,
    Bottom = 3,
    NotShown = 4,
}

public enum ToolOperation : int
{
    Set = 0,
    Push = 1,
    Pop = 2,
    Toggle = 3,
}

internal enum UnitType : int
{
    Length = 0,
    Area = 1,
    Volume = 2,
    Angle = 3,
    Mass = 4,
    System = 5,
}

public enum UnitsSystemType : int
{
    Metric = 0,
    Imperial = 1,
}

public enum UpdateFrequency : int
{
    Always = 0,
    AsNeeded = 1,
}

/// <summary>
/// Inside this namespace the simple name ValueType binds to this enum, so System.ValueType has to
/// be written in full there.
/// </summary>
public enum ValueType : int
{
    Absolute = 0,
    Relative = 1,
    // The Melmedex connector's spelling of a value given as it is (not relative to another).
    Fixed = Absolute,
}

public enum VerticalAlignment : int
{
    Top = 0,
    Center = 1,
    Bottom = 2,
}

public enum VideoCapture : int
{
    Window = 0,
    Application = 1,
    Screen = 2,
}

public enum WindowExportFormat : int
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
    Anf = 9,
    Amm = 10,
    IcepakModel = 11,
    QIF = 12,
    MSH = 13,
    INP = 14,
    TGF = 15,
    TIN = 16,
    STL = 17,
    FMD = 18,
    DISCO = 19,
    // The Melmedex connector's spellings of the formats above; the Fluent (.fic) and mechanical
    // model (.mechmod) formats it exports to are formats of their own, the next numbers.
    ANF = Anf,
    Stl = STL,
    Tgf = TGF,
    Inp = INP,
    /// <summary>
    /// Fic and mechmod need explicit numbers because an implicit value after Inp (14) would be 15,
    /// which is TGF; the case-only pairs such as Stl and STL share one value, so both parse to 17.
    /// </summary>
    Fic = 20,
    mechmod = 21,
}

public enum WorldOrientation : int
{
    UpIsZ = 0,
    UpIsY = 1,
    UpIsX = 2,
}

}

namespace OblaLio.Api.V23.Analysis
{

public enum BiasOption : int
{
    BiasFactor = 0,
    SmoothTransition = 1,
}

public enum BiasType : int
{
    Right = 0,
    Left = 1,
    Out = 2,
    In = 3,
    /// <summary>
    /// None is 4, so default(BiasType) is Right, not None.
    /// </summary>
    None = 4,
    Edge = 5,
}

public enum BlockingDecomposition : int
{
    Automatic = 0,    
    Standard = 1,     
    Aggressive = 2,   
    Free = 3,         
    BoundingBox = 4,  
    Load = 5,         
    /// <summary>
    /// None is 6, so default(BlockingDecomposition) is Automatic.
    /// </summary>
    None = 6,         
    CartSweep = 7,         
    ThinSweep = 8,         
}

public enum ElementShape : int
{
    QuadDominant = 0,
    Triangle = 1,
    AllQuad = 2,
    Tetrahedral = 3,
    Hexahedral = 4,
    TriPrime = 5,
    QuadPrime = 6,
}

public enum ElementType : int
{
    /// <summary>
    /// General (-2) and All (-1) sit below zero, so loops that start at 0 skip them.
    /// </summary>
    General = -2,
    All = -1,
    Tet10 = 0,
    Hex20 = 1,
    Wedge15 = 2,
    Pyramid13 = 3,
    Tri6 = 4,
    TriShell6 = 5,
    Quad8 = 6,
    QuadShell8 = 7,
    Line3 = 8,
    Point1 = 9,
    Tet4 = 10,
    Hex8 = 11,
    Wedge6 = 12,
    Pyramid5 = 13,
    Tri3 = 14,
    TriShell3 = 15,
    Quad4 = 16,
    QuadShell4 = 17,
    Line2 = 18,
    /// <summary>
    /// NumElementTypes (19) counts Tet10 to Line2 (values 0 to 18), so an array sized by it has no
    /// slot for Unknown (20) or anything after.
    /// </summary>
    NumElementTypes = 19,
    Unknown = 20,
    EMagLine = 21,
    EMagArc = 22,
    EMagCircle = 23,
    Surface3 = 24,
    Surface4 = 25,
    Surface6 = 26,
    Surface8 = 27,
    Edge2 = 28,
    Edge3 = 29,
    Beam3 = 30,
    Beam4 = 31,
    GeneralPlaceholder = 32,
    Polygon = 33,
    /// <summary>
    /// ActualNumElementTypes (34) counts every value from Tet10 (0) to Polygon (33).
    /// </summary>
    ActualNumElementTypes = 34,
}

public interface IEdgeSizeControl : OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.Analysis.IEdgeSizeControl> Moniker { get; }
    OblaLio.Api.V23.Analysis.EdgeSizeControl Master { get; }
    OblaLio.Api.V23.Analysis.IEdgeSizeControl Original { get; }
    OblaLio.Api.V23.Analysis.IEdgeSizeControl GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.Analysis.IEdgeSizeControl GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.Analysis.IEdgeSizeControl GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    OblaLio.Api.V23.IPart Parent { get; }

    /// <summary>
    /// ElementSize and ElementCount are nullable independently; BiasType and BiasOption are plain
    /// enums that always hold a value, while BiasFactor and BiasGrowthRate are nullable.
    /// </summary>
    double? ElementSize { get; set; }
    int? ElementCount { get; set; }
    OblaLio.Api.V23.Analysis.BiasType BiasType { get; set; }
    OblaLio.Api.V23.Analysis.BiasOption BiasOption { get; set; }
    double? BiasFactor { get; set; }
    double? BiasGrowthRate { get; set; }

    System.Collections.Generic.ICollection<OblaLio.Api.V23.IDesignEdge> Edges { get; }
}

public interface IFaceSizeControl : OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.Analysis.IFaceSizeControl> Moniker { get; }
    OblaLio.Api.V23.Analysis.FaceSizeControl Master { get; }
    OblaLio.Api.V23.Analysis.IFaceSizeControl Original { get; }
    OblaLio.Api.V23.Analysis.IFaceSizeControl GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.Analysis.IFaceSizeControl GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.Analysis.IFaceSizeControl GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    OblaLio.Api.V23.IPart Parent { get; }

    double? ElementSize { get; set; }
    System.Collections.Generic.ICollection<OblaLio.Api.V23.IDesignFace> Faces { get; }
}

public interface IMeshBodySettings : OblaLio.Api.V23.IDocObject, OblaLio.Api.V23.IKeepAliveObject, OblaLio.Api.V23.IHasDocument, OblaLio.Api.V23.IDeletable
{
    OblaLio.Api.V23.Moniker<OblaLio.Api.V23.Analysis.IMeshBodySettings> Moniker { get; }
    OblaLio.Api.V23.Analysis.MeshBodySettings Master { get; }
    OblaLio.Api.V23.Analysis.IMeshBodySettings Original { get; }
    OblaLio.Api.V23.Analysis.IMeshBodySettings GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> pathToMaster);
    OblaLio.Api.V23.Analysis.IMeshBodySettings GetOccurrence(OblaLio.Api.V23.Instance instance);
    OblaLio.Api.V23.Analysis.IMeshBodySettings GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc);

    OblaLio.Api.V23.IPart Parent { get; }

    /// <summary>
    /// Most settings are nullable, so each can be left without a value, while the enum-typed
    /// settings from ProximitySizeFunctionSources to BlockingDecomposition always hold one.
    /// </summary>
    System.Nullable<OblaLio.Api.V23.Analysis.ElementShape> FaceElementShape { get; set; }
    System.Nullable<OblaLio.Api.V23.Analysis.ElementShape> SolidElementShape { get; set; }
    System.Nullable<double> ElementSize { get; set; }
    System.Nullable<double> DefeaturingTolerance { get; set; }
    System.Nullable<double> GrowthRate { get; set; }
    System.Nullable<OblaLio.Api.V23.Analysis.SizeFunction> SizeFunction { get; set; }
    System.Nullable<double> CurvatureMinimumSize { get; set; }
    System.Nullable<double> CurvatureNormalAngle { get; set; }
    System.Nullable<double> ProximityMinimumSize { get; set; }
    System.Nullable<bool> RemoveSmallHoles { get; set; }
    System.Nullable<double> HoleRemovalTolerance { get; set; }
    System.Nullable<bool> ForceStraightEdgeSides { get; set; }
    OblaLio.Api.V23.Analysis.ProximitySizeFunctionSources ProximitySizeFunctionSources { get; set; }
    OblaLio.Api.V23.Analysis.ProximityDirection ProximityDirection { get; set; }
    OblaLio.Api.V23.Analysis.MeshBasedDefeaturing MeshBasedDefeaturing { get; set; }
    OblaLio.Api.V23.Analysis.MidsideNodes MidsideNodes { get; set; }
    OblaLio.Api.V23.Analysis.PatchConformingTriangleSurfaceMesher PatchConformingTriangleSurfaceMesher { get; set; }
    OblaLio.Api.V23.Analysis.BlockingDecomposition BlockingDecomposition { get; set; }
    /// <summary>
    /// The uint makes a negative cell count impossible to express.
    /// </summary>
    System.Nullable<uint> NumberOfCellsAcrossGap { get; set; }
    System.Nullable<double> ConnectTolerance { get; set; }

    System.Collections.Generic.ICollection<OblaLio.Api.V23.IDesignBody> Bodies { get; }

    void Apply();

    System.Collections.Generic.ICollection<OblaLio.Api.V23.IDesignFace> SweepSourceFaces { get; }

    /// <summary>
    /// The setter takes a collection of IDocObject while SweepSourceFaces returns a collection of
    /// IDesignFace; ICollection is not covariant, so the getter's result must be copied into a
    /// collection of IDocObject before it can be passed back.
    /// </summary>
    void SetSweepSourceFaces(System.Collections.Generic.ICollection<OblaLio.Api.V23.IDocObject> selectedFaces);
}

/// <summary>
/// Id, NodeCount and NumNodes are all typed as object, so a caller must cast them.
/// </summary>
public interface IRegionMeshInfo
{
    object Id { get; }
    object NodeCount { get; }
    object NumNodes();
}

/// <summary>
/// The new members hide the object-typed ones, so an implementer supplies both, and when T is a
/// value type, reading through the non-generic interface boxes the value.
/// </summary>
public interface IRegionMeshInfo<T> : OblaLio.Api.V23.Analysis.IRegionMeshInfo
{
    new T Id { get; }
    new T NodeCount { get; }
    new T NumNodes();
}

public enum MeshBasedDefeaturing : int
{
    AutomaticallyDetermined = 0,
    UserDefined = 1,
    Off = 2,
}

public enum MidsideNodes : int
{
    Dropped = 0,
    Kept = 1,
    BasedOnPhysics = 2,
}

}
