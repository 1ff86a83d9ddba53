using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Evaluated dimension presentation, produced from an IDimensionPresentationDef in a given
  /// evaluation context. It combines layer, visibility, locking, color, line weight, view
  /// references and detail settings. Nullable settings such as EnforceDimensionLine,
  /// OneLeaderTerminator, DecimalPlaces and the extension line offsets take a null value to mean no
  /// local override, in which case the settings value applies. Each ArrowN pair has a nullable
  /// override and a non-null effective value, so readers needing a number to draw with should use
  /// the Effective members. Jog vectors are addressed by an isStart flag and an index: true selects
  /// the start extension line array, false the end array. The R2 extension offsets are stored next
  /// to the R1 offsets and do not replace them. Setting Foreshortened to false clears the
  /// foreshortened center, and SetForeshortenedCenter(null) removes the foreshortening.
  /// </summary>
  public interface IDimensionPresentation : IHasLayer, IHasModifiableMasterVisibility, IHasLocking, IHasColor, IHasLineWeight, IHasMoniker<IDimensionPresentation>, IEvaluationWithDimensionCurve, IAnnotationBase, IViewRelatedAnnotation, IHasDrawingViewReferences, IHasScaledDetailSettings, IHasObjectDetailSettings, IHasDimensionProxy, IPlanarEvaluation {
    #region Properties

    /// <summary>
    /// Moniker of this IDimensionPresentation
    /// </summary>
    IMoniker<IDimensionPresentation> Moniker { get; }

    /// <summary>
    /// Get the target moniker to edit this.
    /// </summary>
    IMoniker<IDimensionPresentation> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// Gets the definition of this dimension
    /// </summary>
    IDimensionPresentationDef Definition { get; }

    /// <summary>
    /// Create an occurence of this 
    /// </summary>
    /// <param name="instance">The instance that will own the occurence</param>
    /// <returns>The created occurence</returns>
    new IOccurrence CreateOccurrence(OblaLio.IInstance instance);

    /// <summary>
    /// Gets the dimension's defintion plane,
    /// The planes origin is its location on the definition plane
    /// It's Direction represents the chosen normal
    /// </summary>
    IPlane DefinitionPlane { get; }

    /// <summary>
    /// Gets the dimension's definitionframe
    /// The frames Origin represents the dimension definition plane's origin
    /// It's Z axis is the dimension definition plane's normal 
    /// </summary>
    IFrame DefinitionFrame { get; }

    /// <summary>
    /// Gets the dimension's result plane,
    /// The planes origin is its location on the result plane
    /// It's Direction represents the calculated normal
    /// </summary>
    IPlane ResultPlane { get; }

    /// <summary>
    /// Gets the dimension's resultframe
    /// The frames Origin represents the dimension resultant plane's origin
    /// It's Z axis is the dimension resultant plane's normal 
    /// </summary>
    IFrame ResultFrame { get; }

    /// <summary>
    /// gets or sets the leader terminator position
    /// </summary>
    LeaderTerminatorPosition LeaderTerminatorPosition { get; set; }

    /// <summary>
    /// Gets or sets the enforce dimension line
    /// </summary>
    bool? EnforceDimensionLine { get; set; }

    /// <summary>
    /// Gets or sets the one leader terminator setting
    /// </summary>
    bool? OneLeaderTerminator { get; set; }

    /// <summary>
    /// Gets whether the user can drag the shoulder
    /// </summary>
    bool CanDragShoulder { get; }

    /// <summary>
    /// Gets or sets the start extension line offset
    /// </summary>
    double? StartExtensionLineOffset { get; set; }

    /// <summary>
    /// Gets or sets the end extension line offset
    /// </summary>
    double? EndExtensionLineOffset { get; set; }

    /// <summary>
    /// Gets or sets the start r2 extension line offset
    /// </summary>
    double? StartExtensionLineOffsetR2 { get; set; }

    /// <summary>
    /// Gets or sets the end r2 extension line offset
    /// </summary>
    double? EndExtensionLineOffsetR2 { get; set; }

    /// <summary>
    /// Gets the dimension graphics from the evaluation
    /// </summary>
    IDimensionGraphics DimensionGraphics { get; }

    /// <summary>
    /// Gets the dimension curve handle from the evaluation
    /// </summary>
    IDimensionCurveHandle DimensionCurveHandle { get; }

    /// <summary>
    /// Gets the note local data table
    /// </summary>
    IDictionary<INote, INoteLocalData> VersionedNoteDataTable { get; }

    /// <summary>
    /// Gets the  note local data table
    /// </summary>
    IDictionary<INote, INoteLocalData> UnversionedNoteDataTable { get; }
    #endregion

    #region Methods

    /// <summary>
    /// Moves notes which have no placement to the desired position.
    /// </summary>
    void PlaceDimensionNotes();

    /// <summary>
    /// Gets or sets the overriden arrow length
    /// </summary>
    double? Arrow1OverrideLength { get; set; }

    /// <summary>
    /// Gets the effective arrow length
    /// </summary>
    double Arrow1EffectiveLength { get; }

    /// <summary>
    /// Gets or sets the overriden arrow width
    /// </summary>
    double? Arrow1OverrideWidth { get; set; }

    /// <summary>
    /// Gets the effective arrow width
    /// </summary>
    double Arrow1EffectiveWidth { get; }

    /// <summary>
    /// Gets or sets the overriden arrow length
    /// </summary>
    double? Arrow2OverrideLength { get; set; }

    /// <summary>
    /// Gets the effective arrow length
    /// </summary>
    double Arrow2EffectiveLength { get; }

    /// <summary>
    /// Gets or sets the overriden arrow width
    /// </summary>
    double? Arrow2OverrideWidth { get; set; }

    /// <summary>
    /// Gets the effective arrow width
    /// </summary>
    double Arrow2EffectiveWidth { get; }

    /// <summary>
    /// Gets or sets the arrow fill style
    /// </summary>
    LeaderTerminatorFillStyle Arrow1FillStyle { get; set; }

    /// <summary>
    /// Gets or sets the shape
    /// </summary>
    LeaderTerminatorShape Arrow1Shape { get; set; }

    /// <summary>
    /// Gets or sets the arrow fill style
    /// </summary>
    LeaderTerminatorFillStyle Arrow2FillStyle { get; set; }

    /// <summary>
    /// Gets or sets the shape
    /// </summary>
    LeaderTerminatorShape Arrow2Shape { get; set; }

    /// <summary>
    /// Gets the effective arrow fill style
    /// </summary>
    LeaderTerminatorFillStyle Arrow1EffectiveFillStyle { get; }

    /// <summary>
    /// Gets the effective shape
    /// </summary>
    LeaderTerminatorShape Arrow1EffectiveShape { get; }

    /// <summary>
    /// Gets the effective arrow style
    /// </summary>
    LeaderTerminatorFillStyle Arrow2EffectiveFillStyle { get; }

    /// <summary>
    /// Gets the effecive shape
    /// </summary>
    LeaderTerminatorShape Arrow2EffectiveShape { get; }

    /// <summary>
    /// Gets the notes in this dimension
    /// </summary>
    new ICollection<OblaLio.Annotations.INote> Notes { get; }

    /// <summary>
    /// Gets or sets the note scale override
    /// </summary>
    double NoteScaleOverride { get; set; }

    /// <summary>
    /// Gets or sets the number of decimal places to display, if not set the value from the settings is used
    /// </summary>
    int? DecimalPlaces { get; set; }

    /// <summary>
    /// Gets or sets the largest denominator to display, if not set the value from the settings is used
    /// </summary>
    int? LargestDenominator { get; set; }

    /// <summary>
    /// Gets the implicit note for this dimension keyed by the note they represent.
    /// </summary>
    IDictionary<INote, IImplicitNote> CachedImplicitNotes { get; }

    /// <summary>
    /// There will be two certesian ordinate dimnesions for each ordinate dimension,
    /// the end points will be the result of each certesian ordinate as an extension to the end point list.
    /// </summary>
    /// <returns>The found end points.</returns>
    ICollection<Point3D> GetJogEndPointsFromOrdinates();

    /// <summary>
    /// Gets the arrow heads to draw if this is a connected ordinate dimension.
    /// null if this dimension has an arrow head at the connected base line.
    /// </summary>
    /// <returns>The arrowhead displays of both ends of the base line presentation.</returns>
    ICollection<ArrowHeadDisplay> TryGetCommonBaseLineArrowHeads();

    /// <summary>
    /// Determines if there is a master ordinate dimension whose base line has arrow heads to display (this dimension connects to this base line which has arrow
    /// heads to display, there is an arrow head where the base line connects to this dimension) .
    /// </summary>
    bool HideBaselineNote { get; }

    /// <summary>
    /// A ordinate dimension presentation's base line presentation (that is in the model) it is connected to (at the other end of the base line,
    /// no arrow head is drawn). Null if there is no other ordinate whose base line(that is in the model) is connected.
    /// 
    /// This property is not applicable to base line presentaion that is not in the model.
    /// </summary>
    IDimensionPresentation ConnectedBaseLinePresentation { get; }

    /// <summary>
    /// A ordinate dimension presentation's base line presentation (that is in the model) it is connected to (at the other end of the base line,
    /// no arrow head is drawn).  Null if there is no other ordinate whose base line(that is in the model) is connected. 
    /// </summary>
    IDimensionPresentation BaseLinePresentation { get; }

    /// <summary>
    /// Try to get other ordinate presenations that are connected to this base line presentation
    /// </summary>
    /// <returns>Other ordinate presenations that are connected to this base line presentation</returns>
    ICollection<IDimensionPresentation> TryGetOrdinatePresentations();

    /// <summary>
    /// Try to get other ordinate presenations that are connected to this base line presentation
    /// </summary>
    /// <param name="ignoreDetailSetting">Whether to ignore dimension detail setting.</param>
    /// <returns>Other ordinate presenations that are connected to this base line presentation</returns>
    ICollection<IDimensionPresentation> TryGetOrdinatePresentations(bool ignoreDetailSetting);

    /// <summary>
    /// Gets the start extension line jog vector array
    /// </summary>
    Vector[] StartExtensionLineJogArray { get; set; }

    /// <summary>
    /// Gets the end extension line jog vector array
    /// </summary>
    Vector[] EndExtensionLineJogArray { get; set; }

    /// <summary>
    /// Gets the position of an jog vector by index
    /// </summary>
    bool TryGetJogLocation(bool isStart, int index, out Point3D pt);

    /// <summary>
    /// Insert jog vector to the specific location
    /// </summary>
    void InsertJogVector(bool isStart, int index, Vector v);

    /// <summary>
    /// Change jog vector at the specific location
    /// </summary>
    void ChangeJogVector(bool isStart, int index, Vector v);

    /// <summary>
    /// Remove jog vector at the specific location
    /// </summary>
    void RemoveJogVectorAt(bool isStart, int index);

    /// <summary>
    /// Gets the linear jog positions of current dimension. The arrays will be populated even if there are no jog position.
    /// </summary>
    void GetLinearJogPositions(out Point3D[] startPositions, out Point3D[] endPositions);

    /// <summary>
    /// Gets or sets the arclength style
    /// </summary>
    ArcLengthDimensionDisplayType ArcLengthStyle { get; set; }

    /// <summary>
    /// Gets the effective chamfer dimension style value
    /// </summary>
    ChamferDimensionType EffectiveChamferDimensionStyle { get; }

    /// <summary>
    /// Gets the flip status of chamfer dimension. This tells if the chamfer dimension flipped ChamferDimensionLeader position from the same side
    /// as the arrows.
    /// </summary>
    bool FlipChamferDimension { get; set; }

    /// <summary>
    /// Gets the foreshortened radial jog positions. The array will be populated even if there are no jog position.
    /// </summary>
    void GetForeshortenedRadialJogPositions(out Point3D[] positions);

    /// <summary>
    /// Gets the foreshortened center of a dimension presentation.
    /// </summary>
    bool TryGetForeshortenedCenter(out Point3D foreshortenedCenter, out Vector v);

    /// <summary>
    /// Sets the foreshortened center of a dimension presentation. Setting it to null will remove the foreshortening.
    /// </summary>
    void SetForeshortenedCenter(Point3D? location);

    /// <summary>
    /// Gets or sets the foreshortened dimension presentation from radial to linear. When setting it to false, it will
    /// remove the foreshortened center and reset it to the midpoint of the points being measured by the radial dimension.
    /// </summary>
    bool Foreshortened { get; set; }

    /// <summary>
    /// Gets or sets the foreshortened presentation at the start of the foreshortened dimension presentation
    /// </summary>
    IDimensionPresentation StartForeshortenPresentation { get; set; }

    /// <summary>
    /// Gets or sets the foreshortened presentation at the end of the foreshortened dimension presentation
    /// </summary>
    IDimensionPresentation EndForeshortenPresentation { get; set; }

    /// <summary>
    /// This method currently only work on the radial ordinate dimension with no ordinate reference. It calculates the displacement
    /// between the measured center and the foreshortened center. This is the vector that will be used to position the dimension
    /// curve to display the foreshortened dimension in the drawing view.  
    /// </summary>
    /// <returns>Displacement between the locations of a radial ordinate center and its foreshortened center in 3D space.</returns>
    bool TryGetStartLinearForeshortenVector(out Vector v);

    /// <summary>
    /// This method currently only work on the radial ordinate dimension with no ordinate reference. It calculates the displacement
    /// between the measured center and the foreshortened center. This is the vector that will be used to position the dimension
    /// curve to display the foreshortened dimension in the drawing view.  
    /// </summary>
    /// <returns>Displacement between the locations of a radial ordinate center and its foreshortened center in 3D space.</returns>
    bool TryGetEndLinearForeshortenVector(out Vector v);

    /// <summary>
    /// Indicates whether the break line should be displayed.  This can be overriden in DetailSettings.
    /// </summary>
    bool ShowBreakLine { get; }
    #endregion


    #region Methods

    /// <summary>
    /// mark annotation as needing refresh
    /// </summary>
    void Invalidate();

    /// <summary>
    /// Swaps references 1 and 2
    /// </summary>
    void SwapReferences();

    /// <summary>
    /// Reverses the sense of this dimension
    /// </summary>
    void ReverseSense();

    /// <summary>
    /// sets text position
    /// </summary>
    void SetTextPosition(Point3D value, bool removeOverlappingJogPoints);

    /// <summary>
    /// Indicates if this dimension presentation is part of a locked group.
    /// </summary>
    bool IsInLockedGroup { get; set; }

    /// <summary>
    /// Adds the evaluation the pick refers to as an extra tracked reference of this dimension.
    /// True when the pick gives a reference that was not tracked yet and is now added.
    /// </summary>
    bool TryAddTrackedReference(DerivedGeometryPickResult pick);
    #endregion
  }
}
