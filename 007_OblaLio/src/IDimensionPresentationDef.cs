using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
    /// <summary>
    /// Stored definition of a dimension presentation; evaluations are obtained through
    /// GetEvaluation for a context. Here the arrow fill style and shape are nullable, unlike on the
    /// evaluation, where null means no override and the evaluation falls back to its effective
    /// value. Note local data is keyed by note moniker here, not by the note object, and is split
    /// into a versioned table and an unversioned table. An entry changed in the unversioned table
    /// only takes part in non-versioned operations. The Set...WithoutBackup methods write the same
    /// offsets as the matching properties but skip the backup step those setters take.
    /// IsR1StartExtensionOffsetActive and IsR1EndExtensionOffsetActive have no setter and become
    /// false on an R2 command.
    /// </summary>
    public interface IDimensionPresentationDef : IHasLayerDef, IHasModifiableMasterVisibilityDef, IHasLockingDef,
        IHasMasterColorDef, IHasLineWeightDef, IDefinitionWithTrackedReferences, IHasTextsDef {
    #region Methods

    /// <summary>
    /// Gets the dimension presentation evaluation for the dimension presentation definition.
    /// </summary>
    /// <param name="context">Context to evaluate within.</param>
    /// <returns>Evaluation of the dimension definition.</returns>
    new IDimensionPresentation GetEvaluation(IEvalContext context);

    /// <summary>
    /// Nullable, so null is a valid stored value; the evaluation exposes only
    /// EffectiveChamferDimensionStyle, which is never null.
    /// </summary>
    ChamferDimensionType? ChamferDimensionStyle { get; set; }

    /// <summary>
    /// Gets the moniker of dimension definition who owns this dimension presentation.
    /// </summary>
    IMoniker<IDimension> DimensionMoniker { get; }

    /// <summary>
    /// Gets or sets the dimension position instruction
    /// </summary>
    IDimensionPosition PositionInstruction { get; set; }

    /// <summary>
    /// Gets or sets start view moniker
    /// </summary>
    IMoniker<IAnnotationView> StartViewMoniker { get; set; }

    /// <summary>
    /// Gets or sets end view moniker
    /// </summary>
    IMoniker<IAnnotationView> EndViewMoniker { get; set; }

    /// <summary>
    /// gets or sets the leader terminator position
    /// </summary>
    LeaderTerminatorPosition LeaderTerminatorPosition { get; set; }

    /// <summary>
    /// gets or sets the EnforceDimensionLine
    /// </summary>
    bool? EnforceDimensionLine { get; set; }

    /// <summary>
    /// get or sets the one leader terminator setting
    /// </summary>
    bool? OneLeaderTerminator { get; set; }

    /// <summary>
    /// Gets or sets the start extension line offset
    /// </summary>
    double? StartExtensionLineOffset { get; set; }

    /// <summary>
    /// Gets or sets the end extension line offset
    /// </summary>
    double? EndExtensionLineOffset { get; set; }

    /// <summary>
    /// Gets or sets the start R2 extension line offset
    /// </summary>
    double? StartExtensionLineOffsetR2 { get; set; }

    /// <summary>
    /// Gets or sets the end R2 extension line offset
    /// </summary>
    double? EndExtensionLineOffsetR2 { get; set; }

    /// <summary>
    /// Gets or sets the arclength style
    /// </summary>
    ArcLengthDimensionDisplayType ArcLengthStyle { get; set; }

    /// <summary>
    /// Gets or sets the flip status of chamfer dimension
    /// </summary>
    bool FlipChamferDimension { get; set; }

    /// <summary>
    /// Sets the start extension line offset without backup
    /// </summary>
    void SetStartExtensionLineOffsetWithoutBackup(double? offset);

    /// <summary>
    /// Sets the end extension line offset without backup
    /// </summary>
    void SetEndExtensionLineOffsetWithoutBackup(double? offset);

    /// <summary>
    /// Sets the start extension line offset R2 without backup
    /// </summary>
    void SetStartExtensionLineOffsetR2WithoutBackup(double? offset);

    /// <summary>
    /// Sets the end extension line offset R2 without backup
    /// </summary>
    void SetEndExtensionLineOffsetR2WithoutBackup(double? offset);

    /// <summary>
    /// Gets the table of dimensions note's local data that can be updated as part of versioned changes.
    /// </summary>
    IDictionary<IMoniker<INote>, INoteLocalData> VersionedLocalDataTable { get; }

    /// <summary>
    /// Gets the table of dimensions note's local data that only updated as part of non-versioned operations.
    /// </summary>
    IDictionary<IMoniker<INote>, INoteLocalData> UnversionedLocalDataTable { get; }

    /// <summary>
    /// Gets or sets the overriden arrow length
    /// </summary>
    double? Arrow1OverrideLength { get; set; }

    /// <summary>
    /// Gets or sets the overriden arrow width
    /// </summary>
    double? Arrow1OverrideWidth { get; set; }

    /// <summary>
    /// Gets or sets the overriden arrow length
    /// </summary>
    double? Arrow2OverrideLength { get; set; }

    /// <summary>
    /// Gets or sets the overriden arrow width
    /// </summary>
    double? Arrow2OverrideWidth { get; set; }

    /// <summary>
    /// Gets or sets the overriden FillStyle
    /// </summary>
    LeaderTerminatorFillStyle? Arrow1FillStyle { get; set; }

    /// <summary>
    /// Gets or sets the overriden FillStyle
    /// </summary>
    LeaderTerminatorFillStyle? Arrow2FillStyle { get; set; }

    /// <summary>
    /// Gets or sets the overriden shape
    /// </summary>
    LeaderTerminatorShape? Arrow1Shape { get; set; }

    /// <summary>
    /// Gets or sets the overriden shape
    /// </summary>
    LeaderTerminatorShape? Arrow2Shape { get; set; }

    /// <summary>
    /// Gets or sets the note scale override ratio.
    /// </summary>
    double NoteScaleOverride { get; set; }

    /// <summary>
    /// Indicates if the R1 start extension line offset is active. Set to false on R2 command.
    /// </summary>
    bool IsR1StartExtensionOffsetActive { get; }

    /// <summary>
    /// Indicates if the R1 end extension line offset is active. Set to false on R2 command.
    /// </summary>
    bool IsR1EndExtensionOffsetActive { get; }

    /// <summary>
    /// Gets or sets the number of decimal places to display, if not set the value from the settings is used
    /// </summary>
    int? DecimalPlaces { get; set; }

    /// <summary>
    /// Gets or sets the largest denominator to display, if not set the value from the settings is used
    /// </summary>
    int? LargestDenominator { get; set; }

    /// <summary>
    /// Gets or sets the dimension curve jog vector array for the start extension line.
    /// </summary>
    Vector[] StartExtensionLineJogArray { get; set; }

    /// <summary>
    /// Gets or sets the dimension curve jog vector array for the end extension line.
    /// </summary>
    Vector[] EndExtensionLineJogArray { get; set; }

    /// <summary>
    /// Indicates whether the dimension curve is keeping above all the drawing view axis. It's always a permanent override.
    /// </summary>
    bool KeepDimensionCurveAboveAllReferences { get; set; }

    /// <summary>
    /// Indicates whether an ordinate will be followed by (update with) its base line when the base line is moved, default is null.
    /// </summary>
    bool? FollowBase { get; set; }

    /// <summary>
    /// Indicates whether the dimension is foreshortened.
    /// </summary>
    bool Foreshortened { get; set; }

    /// <summary>
    /// Gets or sets the foreshortened center of a dimension definition.
    /// </summary>
    Vector? ForeshortenedCenter { get; set; }

    /// <summary>
    /// Gets or sets the moniker to the dimension presentation corresponding to the foreshortened dimension at the start of the foreshortened dimension.
    /// </summary>
    IMoniker<IDimensionPresentation> StartForeshortenPresentationMoniker { get; set; }

    /// <summary>
    /// Gets or sets the moniker to the dimension presentation corresponding to the foreshortened dimension at the end of the foreshortened dimension.
    /// </summary>
    IMoniker<IDimensionPresentation> EndForeshortenPresentationMoniker { get; set; }

    /// <summary>
    /// Gets or sets the break line location.
    /// </summary>
    double BreakLineLocation { get; set; }
    #endregion

    /// <summary>
    /// Indicates if this dimension presentation is part of a locked group.
    /// </summary>
    bool IsInLockedGroup { get; set; }
  }
}
