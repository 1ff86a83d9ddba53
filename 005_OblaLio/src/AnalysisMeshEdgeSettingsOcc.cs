using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
  /// <summary>
  /// Occurrence for AnalysisMeshEdgeSettings nominal type.
  /// </summary>
  public class AnalysisMeshEdgeSettingsOcc : ObjectWithFlexibleParametersOcc<AnalysisMeshSettingsParameterType>,IAnalysisMeshEdgeSettingsOcc
  {
    #region IOccurrence<IAnalysisMeshEdgeSettings>
    /// <summary>
    /// Creates a new occurrence for AnalysisMeshEdgeSettings
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="original"></param>
    public AnalysisMeshEdgeSettingsOcc(ITransformInstance instance, IAnalysisMeshEdgeSettings original)
      : base(instance, original)
    {
    }

    /// <summary>
    /// Occurrence original AnalysisMeshEdgeSettings object as IAnalysisMeshEdgeSettings
    /// </summary>
    public new IAnalysisMeshEdgeSettings Original
    {
      // Original is the nominal settings object this occurrence was created from; the cast relies
      // on the constructor having been given an IAnalysisMeshEdgeSettings, so an
      // InvalidCastException here means the base was handed another type.
      get =>(IAnalysisMeshEdgeSettings)base.Original;
    }

    /// <summary>
    /// Occurrence master AnalysisMeshEdgeSettings
    /// </summary>
    public new IAnalysisMeshEdgeSettings Master
    {
      // Master is cast the same way as Original; a master of any other type makes this getter
      // throw an InvalidCastException rather than return null.
      get =>  (IAnalysisMeshEdgeSettings) base.Master;
    }

    /// <summary>
    /// Adds a list of flexible properties to the settings, if they exist already they are replaced
    /// </summary>
    /// <param name="propertyList">values to apply</param>
    public void AddPropertyList(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList)
    {
      // The flexible-property map lives on the definition, so with no definition the list is
      // dropped silently and no error reaches the caller.
      if (Definition == null)
        return;
           
      // Entries whose keys already exist in the map are replaced, so passing the same parameter
      // twice leaves the later value in force.
      Definition.AddPropertyListToMap(propertyList);
    }

    /// <summary>
    /// Get a moniker for to an instance of AnalysisMeshEdgeSettings.
    /// </summary>
    /// <value>Moniker for to an instance of AnalysisMeshEdgeSettings.</value>
    public IMoniker<IAnalysisMeshEdgeSettings> GetTargetMoniker(IEvalContext sourceContext)
    {
      // The moniker is resolved against the caller's evaluation context, not this occurrence's own
      // Context, so two contexts can yield different monikers for the same settings.
      return GetMoniker<IAnalysisMeshEdgeSettings>(sourceContext);
    }

    /// <summary>
    /// Get a moniker to this instance of AnalysisMeshEdgeSettings.
    /// </summary>
    /// <value>Moniker to this instance of AnalysisMeshEdgeSettings.</value>
    public new IMoniker<IAnalysisMeshEdgeSettings> Moniker
    {
      // Unlike GetTargetMoniker, this always uses the occurrence's own Context.
      get { return GetMoniker<IAnalysisMeshEdgeSettings>(Context); }
    }

    /// <summary>
    /// Get the definition object that serves as the model for this occurrence.
    /// </summary>
    /// <value>The definition object that serves as the model for this occurrence.</value>
    public new IAnalysisMeshEdgeSettingsDef Definition
    {
      // The base definition is cast to the edge-settings definition type; AddPropertyList depends
      // on this returning null, not throwing, when there is no definition.
      get { return (IAnalysisMeshEdgeSettingsDef)base.Definition; }
    }

    /// <summary>
    /// Get or set the containing part.
    /// </summary>
    /// <value>The containing part.</value>
    public new IPart Parent
    {
      get { return base.Parent; }
      // An occurrence's parent follows from the instance it was placed through, so it cannot be
      // reassigned; any set throws.
      set { throw ErrorNotSupported; }
    }

    /// <summary>
    /// Creates a new AnalysisMeshEdgeSettings occurrence in a new instance
    /// </summary>
    /// <param name="instance"></param>
    /// <returns></returns>
    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      // The new occurrence wraps this occurrence, not the root nominal object, so occurrences nest
      // one level per instance; the cast throws if the instance is not an ITransformInstance.
      return new AnalysisMeshEdgeSettingsOcc((ITransformInstance)instance, this);
    }
    /// <summary>
    /// Determines whether or not the body is suppressed from the analysis mesh.
    /// If set to true, the body is suppressed from the analysis mesh.
    /// </summary>
    /// <value>true if body is suppressed; otherwise, false.</value>
    public bool IsSuppressed
    {
        get
        {
            // Suppression is not stored per occurrence: reads and writes go to the original, so
            // suppressing through one placed copy suppresses it for every copy of the same
            // original.
            return Original.IsSuppressed;
        }
        set 
        {
            Original.IsSuppressed = value;
        }
    }

        /// <summary>
        /// Determines whether or not this edge settings apply to the vertices of the bodies to which they are applied.
        /// If set to true, the settings will be applied to the vertices.
        /// Otherwise, the settings will be applied to individual edges of the bodies.
        /// </summary>
        /// <value>true if the edge settings apply to the vertices, false if individual edges.</value>
        public bool IsVertex
    {
        get
        {
            return Original.IsVertex;
        }
        set 
        {
            // As with IsSuppressed, the flag is shared by every occurrence of this original.
            Original.IsVertex = value;
        }
    }

        /// <summary>
        /// Gets the collection of edges to which these edge settings apply.
        /// </summary>
        /// <value>The collection of edges to which these edge settings apply.</value>
        public ICollection<INominalEdge> Edges
    {
        get
        {
            // The original's edges are mapped into this occurrence's instance, so callers get
            // placed edges, not nominal ones; a fresh mapped collection is built on each read.
            return GetOccurrences(Original.Edges);
        }
        set
        {
          // The edge list is derived from the original and cannot be replaced through an
          // occurrence; use AddEdges or the remove methods instead.
          throw Occurrence.ErrorNotSupported;
        }
    }

        /// <summary>
        /// Gets the collection of vertices to which these edge settings apply.
        /// </summary>
        /// <value>The collection of vertices to which these edge settings apply.</value>
        public ICollection<IEdgePoint> Vertices
    {
        get
        {
            // Vertices are mapped into this occurrence's instance in the same way as Edges.
            return GetOccurrences(Original.Vertices);
        }
        set
        {
          // Vertices can only be changed through AddVertices, ClearVertices or
          // RemoveVerticesFromSettings; a direct set throws.
          throw Occurrence.ErrorNotSupported;
        }
    }

        /// <summary>
        /// Adds edges for the edge settings to be applied to.
        /// </summary>
        /// <param name="nomEdges"></param>
        public void AddEdges(ICollection<INominalEdge> nomEdges)
        {
            // The edges are passed straight to the original without being mapped back from
            // occurrence to nominal, so callers must supply edges the original can accept.
            Original.AddEdges(nomEdges);
        }

        /// <summary>
        /// Add vertices for the edge settings to be applied to.
        /// </summary>
        /// <param name="edgePoints"></param>
        public void AddVertices(ICollection<IEdgePoint> edgePoints)
        {
            // Like AddEdges, the points reach the original unchanged and the change is seen by
            // every occurrence.
            Original.AddVertices(edgePoints);
        }

        /// <summary>
        /// Gets or sets the body diagonal of the body which the edge settings are applied to.
        /// </summary>
        /// <value>The body diagonal of the body which the edge settings are applied to.</value>
        public double BodyDiagonal
    {
        get
        {
            return Original.BodyDiagonal;
        }
        set 
        {
            // The body diagonal is stored on the original, so one value serves all placed copies
            // even when their instances differ.
            Original.BodyDiagonal = value;
        }
    }

        /// <summary>
        /// Gets the current value of this parameter
        /// </summary>
        /// <param name="parameterType">Type of parameter</param>
        /// <returns>Current value of this parameter</returns>
        public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType)
    {
            // Values come from the original, so every occurrence of the same settings reports the
            // same current value for a parameter.
            return Original.GetCurrentValue(parameterType);
        }

        /// <summary>
        /// Returns all combined parameters (Original defaults and custom settings of analysis model).
        /// </summary>
        /// <returns>combined parameters (Original defaults and custom settings of analysis model)</returns>
        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues()
    {
             // The combined map of defaults and user overrides is read from the original; no
             // per-occurrence overrides are merged in.
             return Original.GetAllCurrentValues();
        }

        /// <summary>
        /// Gets the default value of this parameter
        /// </summary>
        /// <param name="parameterType">Type of parameter</param>
        /// <returns>Default value of this parameter</returns>
        public IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType)
    {
            return Original.GetDefaultValue(parameterType);
        }

        /// <summary>
        /// Returns Default values for all flexible parameters in AnalysisMeshSettings
        /// </summary>
        /// <returns>collection of all default values</returns>
        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues()
        {
           return Original.GetAllDefaultValues();
        }

        /// <summary>
        /// Updates the current defaults, to be used internally by MELMEDEX OblaLio by the defaulting mechanism.
        /// </summary>
        /// <param name="newDefaults"></param>
        public void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults)
        {
            // New defaults replace those of the original and take effect for every occurrence at
            // once.
            Original.UpdateDefaults(newDefaults);
        }

        /// <summary>
        /// Updates the settings dictionary, to be used internally by MELMEDEX OblaLio.
        /// </summary>
        /// <param name="edges">edges to be updated</param>
        /// <param name="isImplicit">True if from Virtual and false if not</param>
        public void UpdateEdgeDictionary(ICollection<INominalEdge> edges, bool isImplicit)
    {
        // The isImplicit flag is forwarded as given; per its doc, true marks edges that come from
        // a virtual source.
        Original.UpdateEdgeDictionary(edges, isImplicit);
    }

        /// <summary>
        /// Clears vertices currently added to this settings object.
        /// </summary>
        public void ClearVertices()
        {
            // Clears the vertex list on the original, so Vertices then returns an empty collection
            // for every occurrence.
            Original.ClearVertices();
        }
        
        /// <summary>
        /// Determines if the edge is suppressed explicitly
        /// </summary>
        /// <param name="edge">nominal edge</param>
        /// <returns>True if edge is suppressed explicitly</returns>
        public bool IsEdgeExplicitSuppressed(INominalEdge edge)
    {
            // Answers for the original, so the edge passed in must be one the original recognises.
            return Original.IsEdgeExplicitSuppressed(edge);
        }

        /// <summary>
        /// Remove edges from the settings collection
        /// </summary> 
        /// <param name="edges">edges to be removed</param>
        public void RemoveFromEdgeDictionary(ICollection<INominalEdge> edges)
    {
        // Removal acts on the shared original; edges removed here disappear from Edges on every
        // occurrence.
        Original.RemoveFromEdgeDictionary (edges);
    }

        /// <summary>
        /// Checks whether a parameter value has been modified by the user.
        /// </summary>
        /// <param name="parameterType">parameter type to be checked</param>
        /// <returns>true, if a parameter value has been modified by the user</returns>
        public bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType)
    {
            // The modified-by-user flag belongs to the original, not to this placed copy.
            return Original.GetPropertyModifiedByUser(parameterType);
        }

        /// <summary>
        /// Gets the list of all the parameters modified by the user
        /// </summary>
        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser 
    {
             get 
        {
                return Original.ListOfPropertiesModifiedByUser ;
            }
        
    }

        /// <summary>
        /// Reverts the value for all properties modified by the user to their default vallues.
        /// </summary>
        public void RevertAllModifiedSettingsToDefaults()
    {
            // Reverting touches every user-modified property on the original, so after this call
            // ListOfPropertiesModifiedByUser reflects only the original's state.
            Original.RevertAllModifiedSettingsToDefaults();  
        }

        /// <summary>
        /// Returns the list of properties currently set to non-default parameters
        /// </summary>
        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset
    {
             get 
        {
                return Original.ListOfPropertiesForReset ;
            }
        }

        /// <summary>
        /// Removes the edges from the settings - to be used only internally by MELMEDEX OblaLio
        /// </summary>
        /// <param name="edges">The edges.</param>
        public void RemoveEdgesFromSettings(ICollection<INominalEdge> edges)
    {
        // Per its doc, this removal is meant only for use inside OblaLio and, like the other
        // removals, changes the shared original.
        Original.RemoveEdgesFromSettings(edges);
    }

        /// <summary>
        /// Removes the vertices from the settings - to be used only internally by MELMEDEX OblaLio
        /// </summary>
        /// <param name="points">The vertices.</param>
        public void RemoveVerticesFromSettings(ICollection<IEdgePoint> points)
    {
        Original.RemoveVerticesFromSettings(points);
    }

        /// <summary>
        /// Reverts the default values for the properties in the given list
        /// </summary>
        /// <param name="propertyList">List of properties which need to be reverted to default values</param>
        public void RevertPropertyListToTheirDefaults(ICollection<AnalysisMeshSettingsParameterType> propertyList)
    {
        // Only the listed properties return to their defaults; others keep their current values.
        Original.RevertPropertyListToTheirDefaults(propertyList);
    }

    /// <summary>
    /// Every mesh parameter below casts Original to IMelmedexMeshSettingsParameters and passes
    /// through; a null value means the parameter is not set, and writes affect every occurrence of
    /// the same original.
    /// </summary>
    public PhysicsType? Physics
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).Physics; }
      set { ((IMelmedexMeshSettingsParameters)Original).Physics = value; }
    }

    public bool? RetryOnMeshFailure
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).RetryOnMeshFailure; }
      set { ((IMelmedexMeshSettingsParameters)Original).RetryOnMeshFailure = value; }
    }

    public SizeFunctionType? SizeFunction
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).SizeFunction; }
      set { ((IMelmedexMeshSettingsParameters)Original).SizeFunction = value; }
    }

    public ElementShapeType? ElementShape
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).ElementShape; }
      set { ((IMelmedexMeshSettingsParameters)Original).ElementShape = value; }
    }

    public ElementShapeType? SolidElementShape
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).SolidElementShape; }
      set { ((IMelmedexMeshSettingsParameters)Original).SolidElementShape = value; }
    }

    public bool? UseFixedSizeFunctionForSheets
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).UseFixedSizeFunctionForSheets; }
      set { ((IMelmedexMeshSettingsParameters)Original).UseFixedSizeFunctionForSheets = value; }
    }

    public double? MinimumSize
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).MinimumSize; }
      set { ((IMelmedexMeshSettingsParameters)Original).MinimumSize = value; }
    }

    public double? ProximityMinimumSize
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).ProximityMinimumSize; }
      set { ((IMelmedexMeshSettingsParameters)Original).ProximityMinimumSize = value; }
    }

    public double? MaximumFaceSize
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).MaximumFaceSize; }
      set { ((IMelmedexMeshSettingsParameters)Original).MaximumFaceSize = value; }
    }

    public double? MaximumSize
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).MaximumSize; }
      set { ((IMelmedexMeshSettingsParameters)Original).MaximumSize = value; }
    }

    public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).ProximitySizeFunctionSources; }
      set { ((IMelmedexMeshSettingsParameters)Original).ProximitySizeFunctionSources = value; }
    }

    public ProximityDirectionType? ProximityDirection
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).ProximityDirection; }
      set { ((IMelmedexMeshSettingsParameters)Original).ProximityDirection = value; }
    }

    public double? GrowthRate
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).GrowthRate; }
      set { ((IMelmedexMeshSettingsParameters)Original).GrowthRate = value; }
    }

    public double? GrowthHeight
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).GrowthHeight; }
      set { ((IMelmedexMeshSettingsParameters)Original).GrowthHeight = value; }
    }

    public double? CurvatureNormalAngle
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).CurvatureNormalAngle; }
      set { ((IMelmedexMeshSettingsParameters)Original).CurvatureNormalAngle = value; }
    }

    /// <summary>
    /// Stored as an unsigned int, so negative counts cannot be represented.
    /// </summary>
    public uint? NumberOfCellsAcrossGap
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).NumberOfCellsAcrossGap; }
      set { ((IMelmedexMeshSettingsParameters)Original).NumberOfCellsAcrossGap = value; }
    }

    public SmoothingType? Smoothing
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).Smoothing; }
      set { ((IMelmedexMeshSettingsParameters)Original).Smoothing = value; }
    }

    public double? AdaptiveResolution
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).AdaptiveResolution; }
      set { ((IMelmedexMeshSettingsParameters)Original).AdaptiveResolution = value; }
    }

    public bool? AutomaticElementSize
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).AutomaticElementSize; }
      set { ((IMelmedexMeshSettingsParameters)Original).AutomaticElementSize = value; }
    }

    public double? ElementSeedSize
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).ElementSeedSize; }
      set { ((IMelmedexMeshSettingsParameters)Original).ElementSeedSize = value; }
    }

    public ShapeCheckingType? ShapeChecking
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).ShapeChecking; }
      set { ((IMelmedexMeshSettingsParameters)Original).ShapeChecking = value; }
    }

    public MidsideNodesType? SheetMidsideNodes
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).SheetMidsideNodes; }
      set { ((IMelmedexMeshSettingsParameters)Original).SheetMidsideNodes = value; }
    }

    public MidsideNodesType? MidsideNodes
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).MidsideNodes; }
      set { ((IMelmedexMeshSettingsParameters)Original).MidsideNodes = value; }
    }

    public bool? ForceStraightEdgeSides
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).ForceStraightEdgeSides; }
      set { ((IMelmedexMeshSettingsParameters)Original).ForceStraightEdgeSides = value; }
    }

    public PatchConformingTriangleSurfaceMesherType? PatchConformingTriangleSurfaceMesher
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).PatchConformingTriangleSurfaceMesher; }
      set { ((IMelmedexMeshSettingsParameters)Original).PatchConformingTriangleSurfaceMesher = value; }
    }

    public MeshBasedDefeaturingType? MeshBasedDefeaturing
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).MeshBasedDefeaturing; }
      set { ((IMelmedexMeshSettingsParameters)Original).MeshBasedDefeaturing = value; }
    }
    public CartesianSizeType? CartesianSizeType
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).CartesianSizeType; }
      set { ((IMelmedexMeshSettingsParameters)Original).CartesianSizeType = value; }
    }

    public double? DefeaturingTolerance
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).DefeaturingTolerance; }
      set { ((IMelmedexMeshSettingsParameters)Original).DefeaturingTolerance = value; }
    }

    public bool? RemoveSmallHoles
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).RemoveSmallHoles; }
      set { ((IMelmedexMeshSettingsParameters)Original).RemoveSmallHoles = value; }
    }

    public double? HoleRemovalTolerance
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).HoleRemovalTolerance; }
      set { ((IMelmedexMeshSettingsParameters)Original).HoleRemovalTolerance = value; }
    }

    public bool? UseAllProcessors
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).UseAllProcessors; }
      set { ((IMelmedexMeshSettingsParameters)Original).UseAllProcessors = value; }
    }

    /// <summary>
    /// Unsigned as well; how this limit relates to UseAllProcessors is decided by the original, not
    /// here.
    /// </summary>
    public uint? ProcessorLimit
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).ProcessorLimit; }
      set { ((IMelmedexMeshSettingsParameters)Original).ProcessorLimit = value; }
    }

    public BlockingDecompositionType? BlockingDecomposition
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).BlockingDecomposition; }
      set { ((IMelmedexMeshSettingsParameters)Original).BlockingDecomposition = value; }
    }
 
    public bool? CreateOGridInflation
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).CreateOGridInflation; }
      set { ((IMelmedexMeshSettingsParameters)Original).CreateOGridInflation = value; }
    }

    public double? ConnectTolerance
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).ConnectTolerance; }
      set { ((IMelmedexMeshSettingsParameters)Original).ConnectTolerance = value; }
    }

    public double? KeyPointTolerance
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).KeyPointTolerance; }
      set { ((IMelmedexMeshSettingsParameters)Original).KeyPointTolerance = value; }
    }

    public double? CartesianSize
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).CartesianSize; }
      set { ((IMelmedexMeshSettingsParameters)Original).CartesianSize = value; }
    }

    public CartesianGridSpacingType? CartesianGridSpacing
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).CartesianGridSpacing; }
      set { ((IMelmedexMeshSettingsParameters)Original).CartesianGridSpacing = value; }
    }

    public BlockMaterialOptionType? BlockMaterialOption
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).BlockMaterialOption; }
      set { ((IMelmedexMeshSettingsParameters)Original).BlockMaterialOption = value; }
    }

    public bool? ImproveAssociation
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).ImproveAssociation; }
      set { ((IMelmedexMeshSettingsParameters)Original).ImproveAssociation = value; }
    }

    public double? Thickness
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).Thickness; }
      set { ((IMelmedexMeshSettingsParameters)Original).Thickness = value; }
    }

    /// <summary>
    /// Unlike the other counts this one is a signed int, so a negative value can be passed through
    /// and reaches the original unchecked.
    /// </summary>
    public int? SweepNumDivisions
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).SweepNumDivisions; }
      set { ((IMelmedexMeshSettingsParameters)Original).SweepNumDivisions = value; }
    }

    public MeshMethod? MeshMethod
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).MeshMethod; }
      set { ((IMelmedexMeshSettingsParameters)Original).MeshMethod = value; }
    }

    public bool? AssociateInner
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).AssociateInner; }
      set { ((IMelmedexMeshSettingsParameters)Original).AssociateInner = value; }
    }

    public bool? NormalProjection
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).NormalProjection; }
      set { ((IMelmedexMeshSettingsParameters)Original).NormalProjection = value; }
    }

    public double? SplitAngle
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).SplitAngle; }
      set { ((IMelmedexMeshSettingsParameters)Original).SplitAngle = value; }
    }

    public double? CharacteristicLength
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).CharacteristicLength; }
      set { ((IMelmedexMeshSettingsParameters)Original).CharacteristicLength = value; }
    }

    public double? ElementQuality
    {
      get { return ((IMelmedexMeshSettingsParameters)Original).ElementQuality; }
      set { ((IMelmedexMeshSettingsParameters)Original).ElementQuality = value; }
    }
  }
  #endregion
}
