namespace OblaLio
{
  using Collections;
  using Numeric;
  using System;
  using System.Collections.Generic;
  using System.Drawing;


  // Declaring Delegates for Parameter Array Callback interface
  public delegate void EndSubparametersCallbackDelegate(IMaterialParameterHasParameters surfaceOrShader,
    bool inArray, bool lastArrayItem);
  public delegate void BeginSubparametersCallbackDelegate(IMaterialParameterHasParameters surfaceOrShader
    , bool inArray, bool lastArrayItem);

  /// <summary>
  /// Layer, locking, line style and line weight as seen on an evaluation; the layer may be read
  /// only.
  /// </summary>
  public interface IHasLayer : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility
  {
    bool IsLayerReadOnly { get; }
    ILayer Layer { get; set; }
    bool IsLocked { get; set; }
    ILineStyle LineStyle { get; set; }
    LineWeight LineWeight { get; set; }
  }
  /// <summary>
  /// Stored form of layer data: the layer and line style are held by id, and a null IsLocked means
  /// no lock value is set.
  /// </summary>
  public interface IHasLayerDef : IDefinition, ICloneable
  {
    ObjectId LayerId { get; set; }
    bool? IsLocked { get; set; }
    LineStyleId LineStyleId { get; set; }
    LineWeight LineWeight { get; set; }
  }

  /// <summary>
  /// Implemented by items that serves as part of an annotation, hence uses a caption to manage their name.
  /// </summary>
  public interface ICaption : IHasCaptionMethods, IHasMutableName, IHasName, IWrapper, IEvaluation, IDeleteStateProvider,
    IHasMoniker<IEvaluation>, IHasMoniker<IWrapper>, IHasMoniker<ICaption>
  {
    /// <summary>
    /// Hides the inherited moniker with one typed to ICaption.
    /// </summary>
    new IMoniker<ICaption> Moniker { get; }
    IMoniker<ICaption> GetTargetMoniker(IEvalContext sourceContext);
    ICaptionDef Definition { get; }
    IPresentation Parent { get; }

  }

  public interface ICaptionDef : IHasCaptionMethods, IHasMutableName, IHasName, IWrapperDef, IDefinition, ICloneable
  {
    ICaption GetEvaluation(IEvalContext context);
    IPresentationDef Parent { get; }

  }

  public interface ICustomLineStyle : ILineStyle, IHasName
    , IEquatable<ILineStyle>, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    , IHasMoniker<ICustomLineStyle>
  {
    new IMoniker<ICustomLineStyle> Moniker { get; }
    IMoniker<ICustomLineStyle> GetTargetMoniker(IEvalContext sourceContext);
    ICustomLineStyleDef Definition { get; }
    IPresentation Parent { get; }

  }
  public interface ICustomLineStyleDef : ILineStyle, IHasName, IEquatable<ILineStyle>, IDefinition, ICloneable
  {
    ICustomLineStyle GetEvaluation(IEvalContext context);
    IPresentationDef Parent { get; }

  }

  /// <summary>
  /// Attributes are keyed by evaluation; the definition keys them by instance path plus master
  /// object id.
  /// </summary>
  public interface IAttributeTable : IHasMoniker<IAttributeTable>, ISupportEmpty, IVersionedEvaluation
  {
    ICollection<IAttribute> this[IEvaluation key] { get; }

    IMoniker<IAttributeTable> Moniker { get; }
    IMoniker<IAttributeTable> GetTargetMoniker(IEvalContext sourceContext);

    IAttributeTableDef Definition { get; }

    IHasAttributeTable Parent { get; set; }

    /// <summary>
    /// Returns one attribute of type T for the key; the helpers treat a null result as "not
    /// present".
    /// </summary>
    T GetAttribute<T>(IEvaluation key) where T : IAttribute;

    ICollection<T> GetAttributes<TKey, T>(ICollection<TKey> keys, IList<IInstance> path) 
      where TKey : IEvaluation where T : IAttribute;

    void SetAttribute(IEvaluation key, IAttribute attribute);

    bool Remove(IEvaluation evaluation, IAttribute value);

    IDictionary<TFilter, T> GetAttributesForPath<TFilter, T>(IList<IInstance> key)
      where TFilter : class, IEvaluation where T : IAttribute;

    /// <summary>
    /// Yields each evaluation under eval, including eval, that carries a T, filtered to keys of
    /// type TFilter.
    /// </summary>
    IEnumerable<KeyValuePair<TFilter, T>> WalkAttributesOfEvalAndChildren<TFilter, T>(IEvaluation eval)
      where TFilter : class, IEvaluation where T : IAttribute;

    void CheckForDeletedPathsRequired();

    ICollection<IList<IInstance>> Paths { get; }

    /// <summary>
    /// Moves attributes stored under oldPath to newPath so they follow a restructured assembly.
    /// </summary>
    void ReplacePath(IList<IInstance> oldPath, IList<IInstance> newPath);
  }

  /// <summary>
  /// Table to store attributes (e.g. colors, materials...) per path and a (master) object id.
  /// </summary>
  public interface IAttributeTableDef : IDefinition, ICloneable, IVersionedDefinition
  {
    IAttributeTable GetEvaluation(IEvalContext context);
    IHasAttributeTableDef Parent { get; set; }

    /// <summary>
    /// A collection of all paths
    /// </summary>
    ICollection<InstanceMonikerList> Paths { get; }

    /// <summary>
    /// A collection of id keys in a path along with a table of related attributes (key type and attribute)
    /// </summary>
    IDictionary<ObjectId, Dictionary<Type, IAttribute>> GetObjectIdsForPath(InstanceMonikerList path);

    /// <summary>
    /// A collection of id keys in a path along with a table of related attributes (key type and attribute), 
    /// or null if the path was not found.
    /// </summary>
    IDictionary<ObjectId, Dictionary<Type, IAttribute>> GetObjectIdsForPathOrNull(InstanceMonikerList path);

    /// <summary>
    /// All attributes (etc. color, material) for a certain path and object identifier.
    /// </summary>
    ICollection<IAttribute> GetAttributes(InstanceMonikerList path, ObjectId masterObject);

    /// <summary>
    /// Finds the right attribute for a certain path and object identifier.
    /// </summary>
    T GetAttribute<T>(InstanceMonikerList path, ObjectId masterObject) where T : IAttribute;

    /// <summary>
    /// Sets the right attribute for a certain path and object identifier.
    /// </summary>
    void SetAttribute(InstanceMonikerList path, ObjectId masterObject, IAttribute attribute);

    /// <summary>
    /// Removes an attribute for a certain path and object identifier.
    /// </summary>
    void RemoveAttribute(InstanceMonikerList path, ObjectId masterObject, IAttribute attribute);

    /// <summary>
    /// Removes an object entry along with its attributes
    /// </summary>
    void RemoveObjectInPath(InstanceMonikerList path, ObjectId masterObject);

    /// <summary>
    /// Removes both path and its attributes
    /// </summary>
    void RemovePath(InstanceMonikerList path);

    // "NOT" instance
    ICollection<IAttribute> GetAttributes(string layerName);
    /// <summary>
    /// Layer-keyed access, separate from path and object id storage.
    /// </summary>
    T GetAttribute<T>(string layerName);

    void SetAttribute(string layerName, IAttribute attribute);
    void RemoveAttribute(string layerName, IAttribute attribute);
    void RemoveLayer(string layerName);
    // END "NOT" instance

    IEnumerable<KeyValuePair<IMoniker<IEvaluation>, T>> WalkOverrideAttributes<T>(IEvalContext context) where T : IAttribute;
    IEnumerable<KeyValuePair<Pair<InstanceMonikerList, ObjectId>, T>> WalkOverrideAttributesByObjectId<T>() where T : IAttribute;

    void CheckForDeletedPathsRequired();
    void ReplacePath(InstanceMonikerList oldPath, InstanceMonikerList newPath);
    /// <summary>
    /// Returns a count, presumably of removed entries; the meaning is set by implementers.
    /// </summary>
    int RemoveAttributesForDeletedComponents();
    void RemoveAttributesForDeletedIds();
  }

  public interface IHasAttributeTable : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
  {
    IAttributeTable AttributeTable { get; }
    /// <summary>
    /// Unlike AttributeTable, which may be null, this returns a table and creates one if needed.
    /// </summary>
    IAttributeTable DemandAttributeTable();
  }

  public interface IBip
  {
    /// <summary>
    /// indent and index are passed through to the produced text; their format is set by
    /// implementers.
    /// </summary>
    string ToBip(string indent, int index);
  }

  public enum BinaryArrayType { NotBinary, Integer, Float, Double, Color };

  // Explicit and All are the V16 and V17 scriptings' spellings of a name written into an object's
  // caption when it has no name of its own (their component renames): a name caption (Normal).
  public enum CaptionType { Mutable, Normal, Root, None, Feature, View, Informative, Name = Normal, Default = Mutable, Demand = Mutable, Temporary = Normal, Explicit = Normal, All = Normal }

  /// <summary>
  /// Values are fixed explicitly so stored numbers keep their meaning if members are reordered.
  /// </summary>
  public enum DashedLineEndType { Normal = 0, ShortDash = 1, LongDash = 2, FreeEnd = Normal, Closed = LongDash, EndsWithLineGap = 3, StartsAndEndsWithLineDash = LongDash, Recessed = 4, Auto = Normal, None = 5, NoEnd = None }

  /// <summary>
  /// Byte backed; Empty is the zero value, so an unset field reads as Empty.
  /// </summary>
  public enum FillStyle : byte { Translucent = 13, Empty = 0, Opaque = 1, OpaqueMetal = 2, Transparent = 3, Default = 4, Hollow = 5, FromLayer = 6, Normal = Default, Preview = 7, Shaded = Opaque, Clip = 8, Shrinkwrap = 9, NoShading = 10, Faceted = 11, Smooth = 12, Wireframe = Hollow, SurfaceColor = OpaqueMetal, Inherit = FromLayer, Solid = Opaque, FilledUnconditional = Opaque, ThinPatterned = Transparent, HiddenWireframe = 14, Ambient = 15, Surfaces = Opaque,
    // The creation fill style that applies none, as the unset value.
    Unfilled = Empty,
    // A force-cut tool body kept as a preview, drawn transparent (the pull code's transparent temp body).
    Feature = Transparent,
    // The "apply to" value that selects every object whatever its fill (SetStyleCommand treats Empty so).
    All = Empty,
    // The fill that takes the default color, as Default does.
    UseDefaultColor = Default,
    // A transparent fill that overrides the objects' own fill (the Transparent(Override) ribbon button).
    TransparentOverride = 16,
    // The fill style swatches' spellings: the metal fill, and the mixed (no single) fill as the unset value.
    Metal = OpaqueMetal,
    Indeterminate = Empty,
    // The analysis overlays' spellings (144 AnalysisDeviationTool, CaeVolumeHandler): the hidden-line-removed
    // wireframe, and the transparent fill under which the edges show.
    HiddenLineRemoved = HiddenWireframe,
    TransparentWithWireframe = Transparent,
    // The wrap tool's overlay spelling: a hidden fill is no fill.
    Hidden = Empty,
    // Faces drawn opaque in the colours the appearance overrides them with (the overlay of the faces a projection hits).
    SolidColor = Opaque,
    // The wind tunnel enclosure's fill: its volume drawn transparent, so its outline shows round the model.
    Outline = Transparent,
    // The fill of the standard (default) style, whose colour's alpha decides how transparent it shows (144 fill style commands).
    FromStandardStyle = Default,
    // The midsurface preview's fill (148 CustomMethods.CreateMidSurfacePreview): the sheet's both faces filled opaque.
    FrontBack = Opaque }

  /// <summary>
  /// Byte backed with Empty as the zero value, like FillStyle. The members stand in this order so that
  /// a value's name (ExtensibleEnum and settings write Enum.ToString) stays the first commit's under Mono.
  /// </summary>
  public enum FinishStyle : byte { Undefined = 0, NotSet = 0, Empty = 0, Medium = 3, Matte = 1, None = 0, Flat = 1, Lighten = 1, Plastic = 3, Metal = 4, Gloss = 4, Glossy = 4, Body = 0, LowGloss = 2, MediumGloss = 3, HighGloss = 4, Default = 5, Transparent = 6, Wire = 1, MatteWithHighlight = 2, Shiny = 4, MattePlastic = 2, FRF_NORM = 5 }

  public interface IHasMutableName : IHasName
  {
    /// <summary>
    /// IsMutable and IsNormal mirror the two CaptionType values.
    /// </summary>
    CaptionType Type { get; set; }
    bool IsMutable { get; }
    bool IsNormal { get; }
  }


  /// <summary>
  /// Delegate used to generate a new name based on a value of Type T
  /// </summary>
  /// <typeparam name="T">The type of object to name.</typeparam>
  /// <returns>The new name.</returns>
  public delegate string GenerateName<T>(T obj);

  /// <summary>
  /// Helper interface for objects that have the concept of a default name.
  /// </summary>
  public interface IDefaultName
  {
    /// <summary>
    /// Try to get the default name for the evaluation.
    /// </summary>
    bool TryGetDefaultName(IEvaluation eval, out string name, out string description);
  }

  public interface ICaptionSubjectWithUpdate : IDefinition, ICloneable
  {
    /// <summary>
    /// Returns whether the caption was updated from this definition.
    /// </summary>
    bool UpdateCaption(ICaptionDef captionDef);
  }

}
