namespace OblaLio
{
  using PresentationStandard;
  using OblaLio.Annotations;

  using OblaLio.Collections;

  using OblaLio.Numeric;

  using System;
  using System.Collections.Generic;
  using System.Drawing;

  public interface IEvaluationWithUnits : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasUnits
  {
    /// <summary>
    /// Alternate units sit alongside the primary units from IHasUnits.
    /// </summary>
    IUnits AlternateUnits { get; }

    IUnits AlternateUnitsSecondary { get; }
  }

  public interface IFolder : IHasName, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    , IHasMoniker<IFolder>
  {
    new IMoniker<IFolder> Moniker { get; }
    IMoniker<IFolder> GetTargetMoniker(IEvalContext sourceContext);
    IFolderDef Definition { get; }
    IPresentation Parent { get; }

    /// <summary>
    /// The members of this folder. The <c>IEvaluation</c> objects can be <see cref="ICustomLineStyle"/>,
    /// <see cref="ICaption"/> or <see cref="IFolder"/> objects.
    /// </summary>
    /// <value>The members.</value>
    ICollection<IEvaluation> Members { get; }
  }

  public interface IFolderDef : IHasName, IDefinition, ICloneable
  {
    IFolder GetEvaluation(IEvalContext context);

    IPresentationDef Parent { get; }

    /// <summary>
    /// The monikers of objects in this folder. The objects can be
    /// <see cref="ICustomLineStyle"/>, <see cref="ICaption"/> or <see cref="IFolder"/> 
    /// objects.
    /// </summary>
    /// <value>The members.</value>
    ICollection<IMoniker<IEvaluation>> Members { get; }
  }

  public interface IHasAutoUpdateState
  {
    /// <summary>
    /// Read by the auto update helper; false blocks every get, set and remove there.
    /// </summary>
    bool CanAutoUpdate { get; }
  }

  /// <summary>
  /// Interface for Captions that allows the user to set and get a specific description for this group
  /// </summary>
  public interface IHasCaptionMethods : IHasMutableName, IHasName
  {
    string Description { get; set; }

    /// <summary>
    /// Returns both values in one call so they are read together.
    /// </summary>
    void GetNameAndDescription(out string name, out string description);
  }

  /// <summary>
  /// Interface that allows an evaluation to provide DetailSettings data generically.
  /// </summary>
  public interface IHasDetailSettings : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    IDetailSettings DetailSettings { get; }
  }

  /// <summary>
  /// Interface that provides accessors to DetailSettings on an evaluation. The evaluation will return null
  /// when using <see cref="DetailSettings"/> if the parent component does not have any DetailSettings. To return a
  /// valid DetailSettings always, use <see cref="DemandSettings"/>.
  /// </summary>
  /// <typeparam name="TDetailSettings">The type of the DetailSettings returned by the instance that implements this
  /// interface. To use a more derived type the structured interface must be used.</typeparam>
  public interface IHasDetailSettings<TDetailSettings> : IHasDetailSettings, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    where TDetailSettings : class, IObjectDetailSettings
  {
    TDetailSettings DetailSettings { get; }

    /// <summary>
    /// Gets a IDetailSettings that is ready for writing to. This method will find the current IDetailSettings
    /// or create a new one if the evaluation doesn't have a current one.
    /// </summary>
    TDetailSettings DemandSettings { get; }
  }

  /// <summary>
  /// Provides access to document detail settings. This interface is implemented by IDocumentSettings.
  /// </summary>
  public interface IHasDocumentDetailSettings : IHasDetailSettings<IDocumentDetailSettings>, IHasDetailSettings
    , IHasObjectDetailSettings
  {
    new IDocumentDetailSettings DetailSettings { get; }

    /// <summary>
    /// Gets a IDocumentDetailSettings that is ready for writing to. This method will find the current 
    /// IDocumentDetailSettings or create a new one if the document doesn't have a current one.
    /// </summary>
    new IDocumentDetailSettings DemandSettings { get; }
  }

  public interface IHasEvaluationWithUnits : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    /// <summary>
    /// Base form returns object units; the generic form narrows the type and adds a demand
    /// accessor.
    /// </summary>
    IObjectUnits GetUnitsEval { get; }
  }

  public interface IHasEvaluationWithUnits<TEvaluationWithUnits> : IHasEvaluationWithUnits, IEvaluation, IDeleteStateProvider
    , IHasMoniker<IEvaluation>
    where TEvaluationWithUnits : class, IObjectUnits
  {
    new TEvaluationWithUnits GetUnitsEval { get; }
    /// <summary>
    /// Creates the units evaluation when none exists, unlike GetUnitsEval.
    /// </summary>
    new TEvaluationWithUnits DemandUnitsEval { get; }
  }

  /// <summary>
  /// Places an override on the Fill Style of any subject that contains a Material Graphomate component.
  /// </summary>
  public interface IHasFillStyle : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    /// <summary>
    /// Gets or sets the Override Fill Style. If no override is present, the subject will have its default behavior.
    /// Getting returns Null if no override is present.
    /// </summary>
    FillStyle? OverrideFillStyle { get; set; }
  }

  public interface IHasFillStyleDef : IDefinition, ICloneable
  {
    /// <summary>
    /// Null means no override, matching the evaluation side.
    /// </summary>
    FillStyle? OverrideFillStyle { get; set; }
  }

  /// <summary>
  /// The subset of the data exposed for TriLevelColor
  /// </summary>
  public interface IHasMasterColor : IHasColor, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    /// <summary>
    /// Null means no master color override is set.
    /// </summary>
    System.Drawing.Color? MasterOverrideColor { get; set; }
  }

  public interface IHasMasterColorDef : IDefinition, ICloneable
  {
    System.Drawing.Color? MasterOverrideColor { get; set; }
  }

  /// <summary>
  /// The subset of the data exposed for master visibility on a subject.
  /// </summary>
  public interface IHasMasterVisibility : IHasVisibility, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    /// <summary>
    /// Null means no master visibility override; this view is read only and the modifiable
    /// interface adds the setter.
    /// </summary>
    bool? MasterOverrideVisibility { get; }
  }

  public interface IHasMasterVisibilityDef : IHasVisibilityDef, IDefinition, ICloneable
  {
    bool? MasterOverrideVisibility { get; }
  }

  /// <summary>
  /// The subset of data exposed for a material on a subject.
  /// </summary>
  public interface IHasMaterial : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    /// <summary>
    /// The Material Override.
    /// </summary>
    IMaterial OverrideMaterial { get; set; }

    /// <summary>
    /// gets the Assigned material. This will return an equivalent derived material if the evaluation is suppressed
    /// or has no material assigned, or if the assigned material is suppressed or deleted. Will return null if none of
    /// these situations produce a non-null, non-suppressed, non-deleted material.
    /// </summary>
    IMaterial EffectiveMaterial { get; }
  }

  public interface IHasMaterialDef : IDefinition, ICloneable
  {
    /// <summary>
    /// The stored side refers to the material by id, not by reference.
    /// </summary>
    ObjectId MaterialId { get; set; }
  }

  public interface IHasModifiableMasterVisibility : IHasMasterVisibility, IHasVisibility, IEvaluation, IDeleteStateProvider
    , IHasMoniker<IEvaluation>
  {
    /// <summary>
    /// Redeclared with a setter over the read-only base member.
    /// </summary>
    new bool? MasterOverrideVisibility { get; set; }
  }

  /// <summary>
  /// The subset of data exposed for Master Visibility Override
  /// </summary>
  public interface IHasModifiableMasterVisibilityDef : IHasMasterVisibilityDef, IHasVisibilityDef, IDefinition, ICloneable
  {
    new bool? MasterOverrideVisibility { get; set; }
  }

  public interface IHasModifiableViewScale : IHasViewScale, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    /// <summary>
    /// Gets or sets the scale format.
    /// </summary>
    /// <value>The scale format.</value>
    IScaleFormat ScaleFormat { get; set; }

    /// <summary>
    /// Gets or sets the scale text.
    /// </summary>
    /// <value>The scale text.</value>
    string ScaleText { get; set; }

    /// <summary>
    /// Gets or sets the scale.
    /// </summary>
    /// <value>The scale.</value>
    double Scale { get; set; }

    /// <summary>
    /// If ScaleNeverSet is true, then the scale is arbitrary and could possibly be adapted to local conditions.
    /// </summary>
    /// <value><c>true</c> if [scale never set]; otherwise, <c>false</c>.</value>
    bool ScaleNeverSet { get; set; }

    /// <summary>
    /// A list of the most recent user-entered scales (including unitless scales).
    /// </summary>
    IList<Pair<double, IScaleFormat>> RecentScales { get; }

    /// <summary>
    /// Purge unitless scales from the Recent Scale list (if any).
    /// </summary>
    void PurgeRecentScales();
  }

  public interface IHasModifiableViewScaleDef : IDefinition, ICloneable
  {
    /// <summary>
    /// Gets or sets the scale.
    /// </summary>
    /// <value>The scale.</value>
    double Scale { get; set; }

    /// <summary>
    /// Gets or sets the scale format.
    /// </summary>
    /// <value>The scale format.</value>
    IScaleFormat ScaleFormat { get; set; }

    /// <summary>
    /// A list of the most recent user-entered scales (including unitless scales).
    /// </summary>
    IList<Pair<double, IScaleFormat>> RecentScales { get; }

    /// <summary>
    /// Purge unitless scales from the Recent Scale list (if any).
    /// </summary>
    void PurgeRecentScales();
  }

  /// <summary>
  /// This was created after release, so it could not simply be added to the IHasOccurrenceVisibility interface.
  /// </summary>
  public interface IHasOccurrenceVisibilityThatWasMissingAfterR4 : IHasOccurrenceVisibility, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    , IHasVisibility, IUsesVisualOverrides, IHasModifiableMasterVisibility, IHasMasterVisibility
  {
    /// <summary>
    /// Reports whether a visibility value is stored on this occurrence itself.
    /// </summary>
    bool HasOccurrenceVisibility { get; }

    /// <summary>
    /// Gets the Visual Override status of this evaluation.
    /// </summary>
    bool UsedVisualOverrides { get; }
  }

  public interface IHasOverrideDetailSettings : IHasDetailSettings<IOverrideDetailSettings>, IHasDetailSettings
    , IHasObjectDetailSettings
  {
    new IOverrideDetailSettings DetailSettings { get; }

    /// <summary>
    /// Note: this method should not normally be called outside of implementing the IHasDetailSettings interface by
    /// a new evaluation type.
    /// </summary>
    new IOverrideDetailSettings DemandSettings { get; }
  }

  /// <summary>
  /// Keeps track of the parameters of an IMaterial.
  /// </summary>
  public interface IHasParameters
  {
    MaterialParameters Parameters { get; }
  }

  // read-only override for IHasColor
  public interface IHasParentColorOverride : IHasColor, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    IHasColor Parent { get; }
    bool CanOverrideColor { get; }
    /// <summary>
    /// Returns null when no override color applies for the given visual override.
    /// </summary>
    Color? GetOverrideColor(IHasVisualOverride hasVisualOverride);
    void UpdateOverrideColor(Color faceColor, Color bodyColor, IHasVisualOverride hasVisualOverride);
  }

  public interface IHasLinkedColor : IHasColor, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    IHasColor ColorDeterminant { get; }

    /// <summary>
    /// When true, a set color goes to ColorDeterminant instead of this evaluation.
    /// </summary>
    bool SetColorOnDeterminant { get; }
  }

  public interface IHasLinkedVisibility : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility
  {
    VisibilityLinkageType LinkedVisibilityType { get; }
    bool HasSpecialVisibilityParent { get; }
    /// <summary>
    /// Only meaningful when HasSpecialVisibilityParent is true.
    /// </summary>
    IHasVisibility SpecialVisibilityParent { get; }
  }

  public interface IHasLineStyle : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    ILineStyle OverrideLineStyle { get; set; }

    /// <summary>
    /// The override when set, otherwise the inherited style; writes should be skipped when
    /// IsReadOnly is true.
    /// </summary>
    ILineStyle EffectiveLineStyle { get; }

    bool IsReadOnly { get; }
  }

  public interface IHasLineStyleDef : IDefinition, ICloneable
  {
    /// <summary>
    /// Stored by id; the evaluation side resolves it to an ILineStyle.
    /// </summary>
    LineStyleId OverrideLineStyle { get; set; }
  }

  public interface IHasLineWeight : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    LineWeight OverrideLineWeight { get; set; }

    /// <summary>
    /// Override if present, otherwise the inherited weight.
    /// </summary>
    LineWeight EffectiveLineWeight { get; }

    bool IsReadOnly { get; }
  }

  public interface IHasLineWeightDef : IDefinition, ICloneable
  {
    LineWeight OverrideLineWeight { get; set; }
  }

  /// <summary>
  /// The subset of the interface available to non-specified objects.
  /// </summary>
  public interface IHasLocking : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    /// <summary>
    /// Null means no override, so EffectiveLocking comes from elsewhere.
    /// </summary>
    bool? OverrideLocking { get; set; }
    /// <summary>
    /// Never null: the resolved lock state after overrides.
    /// </summary>
    bool EffectiveLocking { get; }
  }

  public interface IHasLockingDef : IDefinition, ICloneable
  {
    bool? OverrideLocking { get; set; }
  }
}
