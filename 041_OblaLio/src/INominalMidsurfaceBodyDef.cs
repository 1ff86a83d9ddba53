using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio
{
  /// <summary>
  /// A body definition whose body is created by offsetting the source body.
  /// </summary>
  public interface INominalMidsurfaceBodyDef : INominalBodyDef, IHasModificationLock
  {
    /// <summary>
    /// Returns the evaluation associated to this definition
    /// </summary>
    /// <param name="context">Context<see cref="IEvalContext"/></param>
    /// <returns>NominalMidsurfaceBody associated to the definition</returns>
    new INominalMidsurfaceBody GetEvaluation(IEvalContext context);

    /// <summary>
    /// Gets/Sets the offset value that is being applied to the source body. The value can only be set 
    /// before the body is created.
    /// </summary>
    double BodyThickness { get; set; }

    /// <summary>
    /// Gets/Sets the offset type that is being applied to the source body.
    /// </summary>
    MidSurfaceOffsetType BodyOffsetType { get; set; }

    /// <summary>
    /// Gets the offset value of the face being applied to the source body.
    /// </summary>
    bool TryGetFaceThickness(IMoniker<INominalFace> face, out double offset);

    /// <summary>
    /// Gets the override offset value of the face being applied to the source body.
    /// </summary>
    bool TryGetFaceOverrideThickness(IMoniker<INominalFace> face, out double offset);

    /// <summary>
    /// Sets the face thickness.
    /// </summary>
    void SetFaceThickness(IMoniker<INominalFace> face, double thickness);

    /// <summary>
    /// Clears the per face thickness map.
    /// </summary>
    void ClearFaceOverrideThickness();

    /// <summary>
    /// Clears the per face-pair association map.
    /// </summary>
    void CleareSourceFacePairs();

    /// <summary>
    /// Gets the face pair association data.
    /// </summary>
    bool TryGetSourceFaces(IMoniker<INominalFace> midsurfaceFace, out Pair<IMoniker<INominalFace>, ObjectId> firstSourceFace, out Pair<IMoniker<INominalFace>, ObjectId> secondSourceFace);

    /// <summary>
    /// Sets the face pair association data.
    /// </summary>
    void SetSourceFaces(IMoniker<INominalFace> face, IMoniker<INominalFace> face1, ObjectId updateState1, IMoniker<INominalFace> face2, ObjectId updateState2);

    /// <summary>
    /// This method will find the "original" source body of the midsurface.   It could have multiple 
    /// layers of dependency and this method will return the root parent body.   
    /// If the route of sources cannot be found, null is returned.
    /// </summary>
    IMoniker<IComponent> TryGetSourceComponent();

    /// <summary>
    /// Sets the source component.
    /// </summary>
    void SetSourceComponent(IMoniker<IComponent> component);

    /// <summary>
    /// Tracks the valid user-created INominalMidsurfaceBody options
    /// </summary>
    void SetCreationInfo(bool allowNomManifold, bool extendSurfaces, bool trimSurfaces);

    /// <summary>
    /// Gets the valid user-created INominalMidsurfaceBody options
    /// </summary>
    void GetCreationInfo(out bool allowNomManifold, out bool extendSurfaces, out bool trimSurfaces);

    /// <summary>
    /// Reorders the source-to-target face pair associations.
    /// </summary>
    void SwapFaceLabels(IDictionary<INominalFace, INominalFace> faceMap);
  }
}
