namespace OblaLio
{
  using Annotations;
  using Collections;
  using Numeric;
  using System;
  using System.Collections.Generic;

  public delegate string GetTranslatedString();

  /// <summary>
  /// Adds defaults that the user settings do not carry, such as the default font and leader
  /// terminator position.
  /// </summary>
  public interface IDetailSettings : IUserDetailSettings, IEquatable<IUserDetailSettings>
  {
    string DefaultFontName { get; }
    LeaderTerminatorPosition DefaultLeaderTerminatorPosition { get; }
    double ShoulderHandlesOffsetFactorHitRadius { get; }
  }

  public interface IDocumentDetailSettings : IObjectDetailSettings, IHasMoniker<IDocumentDetailSettings>
    , IHasDocumentDetailSettings
  {
    new IMoniker<IDocumentDetailSettings> Moniker { get; }
    IMoniker<IDocumentDetailSettings> GetTargetMoniker(IEvalContext sourceContext);
    IDocumentDetailSettingsDef Definition { get; }
    /// <summary>
    /// Narrows the parent to document settings, replacing the inherited member.
    /// </summary>
    new IDocumentSettings Parent { get; set; }
  }

  public interface IDocumentDetailSettingsDef : IObjectDetailSettingsDef, IDefinition, ICloneable
  {
    IDocumentDetailSettings GetEvaluation(IEvalContext context);
    IUserDetailSettings UserSettings { get; set; }
  }

  public interface IDocumentDetailSettingsOcc : IDocumentDetailSettings, IOccurrence<IDocumentDetailSettings>
    , IObjectDetailSettingsOcc
  {
    IDocumentDetailSettings Original { get; }
    IDocumentDetailSettings Master { get; }
  }

  /// <summary>
  /// This interface keeps track of information specific to a OblaLio document.
  /// </summary>
  public interface IDocumentSettings : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDocumentSettings>,
    IHasDocumentDetailSettings, IHasEvaluationWithUnits<IObjectUnits>, IHasEvaluationWithUnits<IDocumentUnits>
  {
    new IMoniker<IDocumentSettings> Moniker { get; }
    IMoniker<IDocumentSettings> GetTargetMoniker(IEvalContext sourceContext);
    IDocumentSettingsDef Definition { get; }

    IDocumentUnits DocumentUnits { get; }
    new IDocumentDetailSettings DocumentDetailSettings { get; }
    /// <summary>
    /// Unlike DocumentDetailSettings, which may be null, the demand form creates the settings when
    /// absent.
    /// </summary>
    new IDocumentDetailSettings DemandDocumentDetailSettings { get; }

    /// <summary>
    /// Exposes the library of materials that users can pick from when editing assemblies.
    /// </summary>
    ICollection<IMaterial> Materials { get; }

    /// <summary>
    /// Exposes the collection of Surface Finish templates, which contain customizations of SFTexture parameters that
    /// users can pick when editing faces.
    /// </summary>
    ICollection<ISurfaceFinishTemplate> SurfaceFinishTemplates { get; }

    /// <summary>
    /// Gets the Material Component that is the new default value for OblaLio's Default Material, if it has been
    /// explicitly set, or null if OblaLio should use its default behavior without regard to updates.
    /// </summary>
    IMaterial DefaultMaterial { get; }

    /// <summary>
    /// Gets the Top View Direction (used when adding new views) for this document.
    /// </summary>
    TopViewDirection TopViewDirection { get; }

    /// <summary>
    /// Built-in document properties are addressed by name; the value's accepted type depends on the
    /// property.
    /// </summary>
    void SetPropertyValue(DocumentPropertyName propName, object value);

    // ======================================================================================
    // the following methods should only be called on the root component of a part/assembly
    // ======================================================================================

    // Sets the value of the Custom Document Property.  This can be a String, Boolean, Integer, Double, or DateTime
    void SetCustomPropertyValue(CustomDocumentProperty property, object value);

    // Set the name of the dynamic property.  Does not Modify the Document
    void SetCustomPropertyName(CustomDocumentProperty property, string name);

    // Replaces an existing custom dynamic property 
    void ReplaceCustomProperty(CustomDocumentProperty oldProp, CustomDocumentProperty newProp);

    // Removes the property.
    bool RemoveCustomProperty(CustomDocumentProperty property);

    // Adds a deferred document property to the list of custom properties.
    void AddCustomProperty(CustomDocumentProperty property);

    // Returns the first custom property with the given name or false if none was found
    bool TryFindCustomPropertyByName(string propertyName, out CustomDocumentProperty property);

    // Determines whether an existing custom property of a given name exists and sets its value.
    // If the property is not present it will be created and added
    void SetCustomPropertyValue(string propertyName, object value);
  }

  public interface IDocumentSettingsDef : IDefinition, ICloneable
  {
    IDocumentSettings GetEvaluation(IEvalContext context);

    /// <summary>
    /// Needed when adding new views, so it is also kept on the stored definition.
    /// </summary>
    TopViewDirection TopViewDirection { get; }
  }

  public interface IDocumentSettingsOcc : IDocumentSettings, IOccurrence<IDocumentSettings>, IEvaluationOcc
  {
    IDocumentSettings Original { get; }
    IDocumentSettings Master { get; }
  }

  /// <summary>
  /// Contains source units for a document. User defines units here under File/Document Properties or File/New
  /// </summary>
  public interface IDocumentUnits : IObjectUnits, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectUnits>
    , IHasMoniker<IDocumentUnits>, IHasEvaluationWithUnits<IDocumentUnits>
  {
    new IMoniker<IDocumentUnits> Moniker { get; }
    IMoniker<IDocumentUnits> GetTargetMoniker(IEvalContext sourceContext);
    IDocumentUnitsDef Definition { get; }
    /// <summary>
    /// The parent is settable so units can be attached to a document settings object.
    /// </summary>
    new IDocumentSettings Parent { get; set; }
  }

  public interface IDocumentUnitsDef : IObjectUnitsDef, IDefinition, ICloneable
  {
    IDocumentUnits GetEvaluation(IEvalContext context);

    /// <summary>
    /// Gets the units, i.e. system of measure, in which this document was created.  User defines units here
    /// under File/Document Properties.
    /// Note: must be Linear units; can be a composite system of linear units, e.g. feet and inches.
    /// </summary>
    IUnits Units { get; set; }

    /// <summary>
    /// Gets the secondary units, i.e. system of measure, in which this document was created.  User defines
    /// secondary units here under File/Document Properties.
    /// Note: must be Linear unit; can be a composite system of acceptable units, e.g. feet and inches.
    /// </summary>
    IUnits UnitsSecondary { get; set; }

    /// <summary>
    /// The alternate units of the document.
    /// Note: must be Linear unit; can be a composite system of acceptable units, e.g. feet and inches.
    /// </summary>
    IUnits AlternateUnits { get; set; }

    /// <summary>
    /// The secondary alternate units of the document. This is the secondary units used with <see cref="AlternateUnits"/>
    /// in a dual display situation. This is not intended for display purposes but useful information to store
    /// on a document.
    /// Note: must be Linear unit; can be a composite system of acceptable units, e.g. feet and inches.
    /// </summary>
    IUnits AlternateUnitsSecondary { get; set; }
  }

  /// <summary>
  /// IDocumentUnitsOcc is for internal use only
  /// </summary>
  public interface IDocumentUnitsOcc : IDocumentUnits, IObjectUnitsOcc, IOccurrence<IDocumentUnits>
  {
    IDocumentUnits Original { get; }
    IDocumentUnits Master { get; }
  }
}
