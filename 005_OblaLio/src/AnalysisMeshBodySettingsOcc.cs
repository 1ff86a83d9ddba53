/*
 * Presents one placed occurrence of a part's analysis mesh body settings through the same
 * interface as the settings themselves. The constructor hands the transform instance and the
 * wrapped settings to the ObjectWithFlexibleParametersOcc base. The base then supplies Original,
 * Master, Definition, Context and the GetOccurrences and GetMoniker helpers used here. Nearly
 * every member reads or writes straight through to Original, so the occurrence keeps no mesh
 * values of its own and any change lands on the shared settings. Body and sweep source face
 * collections are mapped into this occurrence with GetOccurrences. Setters that would replace a
 * whole collection or the parent throw ErrorNotSupported.
 */
using System.Collections.Generic;

namespace OblaLio{
  /// <summary>
  /// The generic argument keys the flexible parameters by AnalysisMeshSettingsParameterType, the
  /// same key taken or returned by every current-value, default, modified-by-user and reset member
  /// below.
  /// </summary>
  public class AnalysisMeshBodySettingsOcc : ObjectWithFlexibleParametersOcc<AnalysisMeshSettingsParameterType>,
                                             IAnalysisMeshBodySettingsOcc {

    /// <summary>
    /// The constructor body is empty and the class declares no fields, so everything Original,
    /// Master, Definition, Parent and Context return comes from what the base constructor keeps.
    /// </summary>
    public AnalysisMeshBodySettingsOcc(ITransformInstance instance,
                                       IAnalysisMeshBodySettings original) : base(instance, original){
    }

    /// <summary>
    /// Re-types base.Original for the members below, which almost all forward through this getter;
    /// the direct cast throws InvalidCastException, rather than yielding null, if the base holds
    /// some other type.
    /// </summary>
    public new IAnalysisMeshBodySettings Original{
      get{ return (IAnalysisMeshBodySettings) base.Original; }
    }

    /// <summary>
    /// Same re-typing as Original, applied to base.Master; no member of this class reads it.
    /// </summary>
    public new IAnalysisMeshBodySettings Master{
      get{ return (IAnalysisMeshBodySettings) base.Master; }
    }

    /// <summary>
    /// Unlike the other mutators, which go to Original, this one writes the parameter pairs into
    /// the definition's map through AddPropertyListToMap. With no definition the call returns
    /// without error and the list is dropped, so the caller gets no sign that nothing was stored.
    /// </summary>
    public void AddPropertyList(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList){
      if (Definition == null){
        return;
      }
      Definition.AddPropertyListToMap(propertyList);
    }

    /// <summary>
    /// Builds the moniker against the caller's evaluation context, whereas Moniker below uses this
    /// occurrence's own Context; both call GetMoniker with the same type argument, so only the
    /// context differs.
    /// </summary>
    public IMoniker<IAnalysisMeshBodySettings> GetTargetMoniker(IEvalContext sourceContext){
      return GetMoniker<IAnalysisMeshBodySettings>(sourceContext);
    }

    public new IMoniker<IAnalysisMeshBodySettings> Moniker{
      get{ return GetMoniker<IAnalysisMeshBodySettings>(Context); }
    }

    /// <summary>
    /// Hides base.Definition behind the settings-specific definition type; a null base value stays
    /// null through the reference cast, which is the case AddPropertyList checks for.
    /// </summary>
    public new IAnalysisMeshBodySettingsDef Definition{
      get{ return (IAnalysisMeshBodySettingsDef) base.Definition; }
    }

    /// <summary>
    /// Reads pass through to the base, but any assignment throws ErrorNotSupported, so an
    /// occurrence cannot be moved to another part through this property.
    /// </summary>
    public new IPart Parent{
      get{ return base.Parent; }
      set{ throw ErrorNotSupported; }
    }

    /// <summary>
    /// Hands this occurrence, not its Original, to the new one as the settings it wraps, so the new
    /// occurrence's calls go through this one before reaching the shared settings. The instance
    /// must be an ITransformInstance or the cast throws InvalidCastException. Being sealed, the
    /// override keeps subclasses from changing which wrapper type is produced.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance){
      return new AnalysisMeshBodySettingsOcc((ITransformInstance) instance, this);
    }

    #region IAnalysisMeshBodySettingsOcc, IAnalysisMeshBodySettings Implementation

    /// <summary>
    /// Each read maps Original's bodies to their occurrences under this instance through
    /// GetOccurrences, so callers see placed bodies. The collection cannot be replaced as a whole;
    /// assigning throws ErrorNotSupported.
    /// </summary>
    public ICollection<INominalBody> Bodies{
      get{ return GetOccurrences<INominalBody>(Original.Bodies); }
      set{ throw ErrorNotSupported; }
    }

    /// <summary>
    /// Read and written exactly as stored on Original, with no adjustment for the instance
    /// transform, and a write changes the value seen by every occurrence that shares that Original.
    /// </summary>
    public double BodyDiagonal{
      get { return Original.BodyDiagonal; }
      set { Original.BodyDiagonal = value; }
    }

    /// <summary>
    /// This and the following value queries forward the same parameter type key to Original
    /// unchanged. Current, default and modified-by-user state is therefore shared by every
    /// occurrence of these settings, not kept per instance.
    /// </summary>
    public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType){
      return Original.GetCurrentValue(parameterType);
    }
    
    public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues(){
      return Original.GetAllCurrentValues();
    }
    
    public IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType){
      return Original.GetDefaultValue(parameterType);
    }
    
    public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues(){
      return Original.GetAllDefaultValues();
    }

    /// <summary>
    /// The new defaults go to Original as given; this class does not compare them with current or
    /// user-modified values itself.
    /// </summary>
    public void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults){
      Original.UpdateDefaults(newDefaults);
    }

    public bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType){
      return Original.GetPropertyModifiedByUser(parameterType);
    }
    
    public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser{
      get{ return Original.ListOfPropertiesModifiedByUser; }
    }

    /// <summary>
    /// Resetting here resets Original, so the reverted values show up through every other
    /// occurrence as well.
    /// </summary>
    public void RevertAllModifiedSettingsToDefaults(){
      Original.RevertAllModifiedSettingsToDefaults();
    }

    public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset{
      get{ return Original.ListOfPropertiesForReset; }
    }

    /// <summary>
    /// The bodies passed in go to Original as given; unlike the Bodies getter, nothing here
    /// converts them between occurrence bodies and the ones Original holds.
    /// </summary>
    public void RemoveBodiesFromSettings(ICollection<INominalBody> nomBodies){
      Original.RemoveBodiesFromSettings(nomBodies);
    }

    public void RevertPropertyListToTheirDefaults(ICollection<AnalysisMeshSettingsParameterType> propertyList){
      Original.RevertPropertyListToTheirDefaults(propertyList);
    }
    
    /// <summary>
    /// Forwards other to Original unchanged, so whatever the copy changes lands on the shared
    /// settings rather than on this occurrence alone.
    /// </summary>
    public void CopyAllSettings(IAnalysisMeshBodySettings other){
      Original.CopyAllSettings(other);
    }
    
    /// <summary>
    /// Mapped through GetOccurrences like Bodies, while AddSweepSourceFaces below hands its faces
    /// to Original without any conversion.
    /// </summary>
    public ICollection<INominalFace> SweepSourceFaces{
      get{ return GetOccurrences<INominalFace>(Original.SweepSourceFaces); }
      set{ throw ErrorNotSupported; }
    }

    public void AddSweepSourceFaces(ICollection<INominalFace> nomFaces){
      Original.AddSweepSourceFaces(nomFaces);
    }
    
    /// <summary>
    /// Unlike Bodies and SweepSourceFaces, this returns Original's collection directly, without
    /// GetOccurrences, so the edges are the ones Original stores rather than occurrences under this
    /// instance; ProtectedEdges works the same way.
    /// </summary>
    public ICollection<INominalEdge> SuppressedEdges{
      get{ return Original.SuppressedEdges; }
      set{ throw ErrorNotSupported; }
    }
    
    public void AddSuppressedEdges(ICollection<INominalEdge> nomEdges){
      Original.AddSuppressedEdges(nomEdges);
    }

    /// <summary>
    /// Suppressed and protected edges each have an add call and a remove call, and all four forward
    /// the given edges to Original unchanged.
    /// </summary>
    public void UnsuppressEdges(ICollection<INominalEdge> nomEdges){
      Original.UnsuppressEdges(nomEdges);
    }
    
    public ICollection<INominalEdge> ProtectedEdges{
      get{ return Original.ProtectedEdges; }
      set{ throw ErrorNotSupported; }
    }
    
    public void AddProtectedEdges(ICollection<INominalEdge> nomEdges){
      Original.AddProtectedEdges(nomEdges);
    }

    public void RemoveProtectedEdges(ICollection<INominalEdge> nomEdges){
      Original.RemoveProtectedEdges(nomEdges);
    }
    
    public PhysicsType? Physics{
      // The `as` cast reaches the Melmedex-specific settings on the same original object, so a value
      // set here changes the original and every other placed copy of that part. The original must
      // implement IMelmedexMeshSettingsParameters for this and every property below it.
      get { return (Original as IMelmedexMeshSettingsParameters).Physics; }
      set { (Original as IMelmedexMeshSettingsParameters).Physics = value; }
    }
    
    /// <summary>
    /// Every property from here to the end of the region follows the Physics pattern: a nullable
    /// value read from or written to the IMelmedexMeshSettingsParameters view of Original, with no
    /// checks in this class, so assigning null passes straight through.
    /// </summary>
    public bool? RetryOnMeshFailure{
      get { return (Original as IMelmedexMeshSettingsParameters).RetryOnMeshFailure; }
      set { (Original as IMelmedexMeshSettingsParameters).RetryOnMeshFailure = value; }
    }
    
    public SizeFunctionType? SizeFunction{
      get { return (Original as IMelmedexMeshSettingsParameters).SizeFunction; }
      set { (Original as IMelmedexMeshSettingsParameters).SizeFunction = value; }
    }
    
    public ElementShapeType? ElementShape{
      get { return (Original as IMelmedexMeshSettingsParameters).ElementShape; }
      set { (Original as IMelmedexMeshSettingsParameters).ElementShape = value; }
    }

    public ElementShapeType? SolidElementShape{
      get { return (Original as IMelmedexMeshSettingsParameters).SolidElementShape; }
      set { (Original as IMelmedexMeshSettingsParameters).SolidElementShape = value; }
    }

    public bool? UseFixedSizeFunctionForSheets{
      get { return (Original as IMelmedexMeshSettingsParameters).UseFixedSizeFunctionForSheets; }
      set { (Original as IMelmedexMeshSettingsParameters).UseFixedSizeFunctionForSheets = value; }
    }

    /// <summary>
    /// No relation among MinimumSize, ProximityMinimumSize, MaximumFaceSize and MaximumSize is
    /// enforced here; each setter stores its own value independently of the others.
    /// </summary>
    public double? MinimumSize{
      get { return (Original as IMelmedexMeshSettingsParameters).MinimumSize; }
      set { (Original as IMelmedexMeshSettingsParameters).MinimumSize = value; }
    }

    public double? ProximityMinimumSize{
      get { return (Original as IMelmedexMeshSettingsParameters).ProximityMinimumSize; }
      set { (Original as IMelmedexMeshSettingsParameters).ProximityMinimumSize = value; }
    }

    public double? MaximumFaceSize{
      get { return (Original as IMelmedexMeshSettingsParameters).MaximumFaceSize; }
      set { (Original as IMelmedexMeshSettingsParameters).MaximumFaceSize = value; }
    }

    public double? MaximumSize{
      get { return (Original as IMelmedexMeshSettingsParameters).MaximumSize; }
      set { (Original as IMelmedexMeshSettingsParameters).MaximumSize = value; }
    }

    public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources{
      get { return (Original as IMelmedexMeshSettingsParameters).ProximitySizeFunctionSources; }
      set { (Original as IMelmedexMeshSettingsParameters).ProximitySizeFunctionSources = value; }
    }

    public ProximityDirectionType? ProximityDirection{
      get { return (Original as IMelmedexMeshSettingsParameters).ProximityDirection; }
      set { (Original as IMelmedexMeshSettingsParameters).ProximityDirection = value; }
    }

    public double? GrowthRate{
      get { return (Original as IMelmedexMeshSettingsParameters).GrowthRate; }
      set { (Original as IMelmedexMeshSettingsParameters).GrowthRate = value; }
    }

    public double? GrowthHeight{
      get { return (Original as IMelmedexMeshSettingsParameters).GrowthHeight; }
      set { (Original as IMelmedexMeshSettingsParameters).GrowthHeight = value; }
    }

    public double? CurvatureNormalAngle{
      get { return (Original as IMelmedexMeshSettingsParameters).CurvatureNormalAngle; }
      set { (Original as IMelmedexMeshSettingsParameters).CurvatureNormalAngle = value; }
    }

    /// <summary>
    /// As a uint?, this property and ProcessorLimit rule out negative counts at compile time,
    /// whereas SweepNumDivisions below is an int? and accepts any signed value.
    /// </summary>
    public uint? NumberOfCellsAcrossGap{
      get { return (Original as IMelmedexMeshSettingsParameters).NumberOfCellsAcrossGap; }
      set { (Original as IMelmedexMeshSettingsParameters).NumberOfCellsAcrossGap = value; }
    }

    public SmoothingType? Smoothing{
      get { return (Original as IMelmedexMeshSettingsParameters).Smoothing; }
      set { (Original as IMelmedexMeshSettingsParameters).Smoothing = value; }
    }

    public double? AdaptiveResolution{
      get { return (Original as IMelmedexMeshSettingsParameters).AdaptiveResolution; }
      set { (Original as IMelmedexMeshSettingsParameters).AdaptiveResolution = value; }
    }

    public bool? AutomaticElementSize{
      get { return (Original as IMelmedexMeshSettingsParameters).AutomaticElementSize; }
      set { (Original as IMelmedexMeshSettingsParameters).AutomaticElementSize = value; }
    }

    public double? ElementSeedSize{
      get { return (Original as IMelmedexMeshSettingsParameters).ElementSeedSize; }
      set { (Original as IMelmedexMeshSettingsParameters).ElementSeedSize = value; }
    }

    public ShapeCheckingType? ShapeChecking{
      get { return (Original as IMelmedexMeshSettingsParameters).ShapeChecking; }
      set { (Original as IMelmedexMeshSettingsParameters).ShapeChecking = value; }
    }

    public MidsideNodesType? SheetMidsideNodes{
      get { return (Original as IMelmedexMeshSettingsParameters).SheetMidsideNodes; }
      set { (Original as IMelmedexMeshSettingsParameters).SheetMidsideNodes = value; }
    }

    public MidsideNodesType? MidsideNodes{
      get { return (Original as IMelmedexMeshSettingsParameters).MidsideNodes; }
      set { (Original as IMelmedexMeshSettingsParameters).MidsideNodes = value; }
    }

    public bool? ForceStraightEdgeSides{
      get { return (Original as IMelmedexMeshSettingsParameters).ForceStraightEdgeSides; }
      set { (Original as IMelmedexMeshSettingsParameters).ForceStraightEdgeSides = value; }
    }

    public PatchConformingTriangleSurfaceMesherType? PatchConformingTriangleSurfaceMesher{
      get { return (Original as IMelmedexMeshSettingsParameters).PatchConformingTriangleSurfaceMesher; }
      set { (Original as IMelmedexMeshSettingsParameters).PatchConformingTriangleSurfaceMesher = value; }
    }

    public MeshBasedDefeaturingType? MeshBasedDefeaturing{
      get { return (Original as IMelmedexMeshSettingsParameters).MeshBasedDefeaturing; }
      set { (Original as IMelmedexMeshSettingsParameters).MeshBasedDefeaturing = value; }
    }

    public CartesianSizeType? CartesianSizeType{
      get { return (Original as IMelmedexMeshSettingsParameters).CartesianSizeType; }
      set { (Original as IMelmedexMeshSettingsParameters).CartesianSizeType = value; }
    }

    public double? DefeaturingTolerance{
      get { return (Original as IMelmedexMeshSettingsParameters).DefeaturingTolerance; }
      set { (Original as IMelmedexMeshSettingsParameters).DefeaturingTolerance = value; }
    }

    public bool? RemoveSmallHoles{
      get { return (Original as IMelmedexMeshSettingsParameters).RemoveSmallHoles; }
      set { (Original as IMelmedexMeshSettingsParameters).RemoveSmallHoles = value; }
    }

    public double? HoleRemovalTolerance{
      get { return (Original as IMelmedexMeshSettingsParameters).HoleRemovalTolerance; }
      set { (Original as IMelmedexMeshSettingsParameters).HoleRemovalTolerance = value; }
    }

    /// <summary>
    /// UseAllProcessors and ProcessorLimit are stored separately; nothing in this class makes one
    /// of them override the other.
    /// </summary>
    public bool? UseAllProcessors{
      get { return (Original as IMelmedexMeshSettingsParameters).UseAllProcessors; }
      set { (Original as IMelmedexMeshSettingsParameters).UseAllProcessors = value; }
    }

    public uint? ProcessorLimit{
      get { return (Original as IMelmedexMeshSettingsParameters).ProcessorLimit; }
      set { (Original as IMelmedexMeshSettingsParameters).ProcessorLimit = value; }
    }

    public BlockingDecompositionType? BlockingDecomposition{
      get { return (Original as IMelmedexMeshSettingsParameters).BlockingDecomposition; }
      set { (Original as IMelmedexMeshSettingsParameters).BlockingDecomposition = value; }
    }

    public bool? CreateOGridInflation{
      get { return (Original as IMelmedexMeshSettingsParameters).CreateOGridInflation; }
      set { (Original as IMelmedexMeshSettingsParameters).CreateOGridInflation = value; }
    }

    public double? ConnectTolerance{
      get { return (Original as IMelmedexMeshSettingsParameters).ConnectTolerance; }
      set { (Original as IMelmedexMeshSettingsParameters).ConnectTolerance = value; }
    }

    public double? KeyPointTolerance{
      get { return (Original as IMelmedexMeshSettingsParameters).KeyPointTolerance; }
      set { (Original as IMelmedexMeshSettingsParameters).KeyPointTolerance = value; }
    }

    /// <summary>
    /// CartesianSize and the CartesianSizeType property are separate values on Original; setting
    /// one leaves the other as it was.
    /// </summary>
    public double? CartesianSize{
      get { return (Original as IMelmedexMeshSettingsParameters).CartesianSize; }
      set { (Original as IMelmedexMeshSettingsParameters).CartesianSize = value; }
    }

    public CartesianGridSpacingType? CartesianGridSpacing{
      get { return (Original as IMelmedexMeshSettingsParameters).CartesianGridSpacing; }
      set { (Original as IMelmedexMeshSettingsParameters).CartesianGridSpacing = value; }
    }

    public BlockMaterialOptionType? BlockMaterialOption{
      get { return (Original as IMelmedexMeshSettingsParameters).BlockMaterialOption; }
      set { (Original as IMelmedexMeshSettingsParameters).BlockMaterialOption = value; }
    }

    public bool? ImproveAssociation{
      get { return (Original as IMelmedexMeshSettingsParameters).ImproveAssociation; }
      set { (Original as IMelmedexMeshSettingsParameters).ImproveAssociation = value; }
    }

    public double? Thickness{
      get { return (Original as IMelmedexMeshSettingsParameters).Thickness; }
      set { (Original as IMelmedexMeshSettingsParameters).Thickness = value; }
    }

    public int? SweepNumDivisions{
      get { return (Original as IMelmedexMeshSettingsParameters).SweepNumDivisions; }
      set { (Original as IMelmedexMeshSettingsParameters).SweepNumDivisions = value; }
    }

    public MeshMethod? MeshMethod{
      get { return (Original as IMelmedexMeshSettingsParameters).MeshMethod; }
      set { (Original as IMelmedexMeshSettingsParameters).MeshMethod = value; }
    }

    public bool? AssociateInner{
      get { return (Original as IMelmedexMeshSettingsParameters).AssociateInner; }
      set { (Original as IMelmedexMeshSettingsParameters).AssociateInner = value; }
    }

    public bool? NormalProjection{
      get { return (Original as IMelmedexMeshSettingsParameters).NormalProjection; }
      set { (Original as IMelmedexMeshSettingsParameters).NormalProjection = value; }
    }

    public double? SplitAngle{
      get { return (Original as IMelmedexMeshSettingsParameters).SplitAngle; }
      set { (Original as IMelmedexMeshSettingsParameters).SplitAngle = value; }
    }

    public double? CharacteristicLength{
      get { return (Original as IMelmedexMeshSettingsParameters).CharacteristicLength; }
      set { (Original as IMelmedexMeshSettingsParameters).CharacteristicLength = value; }
    }

    /// <summary>
    /// Like every property in this region, reads and writes go straight to Original with no value
    /// of its own kept on this occurrence.
    /// </summary>
    public double? ElementQuality{
      get { return (Original as IMelmedexMeshSettingsParameters).ElementQuality; }
      set { (Original as IMelmedexMeshSettingsParameters).ElementQuality = value; }
    }
    #endregion IAnalysisMeshBodySettingsOcc, IAnalysisMeshBodySettings Implementation
  }
}
