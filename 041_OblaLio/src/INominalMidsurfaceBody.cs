using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
  /// <summary>
  /// A body evaluation whose body is created by offsetting its source body.
  /// </summary>
  public interface INominalMidsurfaceBody : INominalBody, IHasModificationLock, IHasMoniker<INominalMidsurfaceBody>
  {
    /// <summary>
    /// Returns an <see cref="IMoniker{TSurfaceBody}"/> to the INominalMidsurface body.
    /// </summary>
    new IMoniker<INominalMidsurfaceBody> Moniker { get;}

    /// <summary>
    /// Gets a moniker to an evaluation of this INominalMidsurfaceBody.
    /// </summary>
    /// <param name="sourceContext">The context of the moniker source.</param>
    /// <returns>A <see cref="IMoniker{TSurfaceBody}"/> that has NominalMidsurfaceBodyMode = <see cref="IPartMode.Obsolete"/> if the source context is obsolete;
    /// otherwise, a <see cref="IMoniker{TSurfaceBody}"/> that has NominalMidsurfaceBodyMode = <see cref="IPartMode.Idle"/> if the target context is obsolete; otherwise,
    /// a <see cref="IMoniker{TSurfaceBody}"/> that has the same NominalMidsurfaceBodyMode as the source context.</returns>
    IMoniker<INominalMidsurfaceBody> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// The definition of this INominalMidsurfaceBody
    /// </summary>
    INominalMidsurfaceBodyDef Definition { get;}

    /// <summary>
    /// The part this INominalMidsurfaceBody is placed into.
    /// </summary>
    new IPart Parent { get; set; }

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
    /// Gets the uniform thickness of the body, if all faces have the same thickness.
    /// </summary>
    bool TryGetCommonThickness(out double thickness);

    /// <summary>
    /// Gets the uniform thickness of the face, applied to the body.
    /// </summary>
    bool TryGetFaceThickness(INominalFace nomFace, out double thickness);

    /// <summary>
    /// Gets the per face thickness override, if it exists.
    /// </summary>
    bool TryGetFaceOverrideThickness(INominalFace nomFace, out double thickness);

    /// <summary>
    /// Sets a per face thickness override value.
    /// </summary>
    void SetFaceThickness(INominalFace nomFace, double thickness);

    /// <summary>
    /// Gets the pair of source body faces which were used to derive this face
    /// </summary>
    bool TryGetSourceFaces(INominalFace midsurfaceFace, out Pair<INominalFace, ObjectId> firstSourceFace, out Pair<INominalFace, ObjectId> secondSourceFace);

    /// <summary>
    /// Sets the pair of source body faces which were used to derive this face
    /// </summary>
    void SetSourceFaces(INominalFace face, INominalFace face1, INominalFace face2);

    /// <summary>
    /// This method will find the "original" source body of the midsurface.   It could have multiple 
    /// layers of dependency and this method will return the root parent body2.   
    /// If the route of sources cannot be found, null is returned.
    /// </summary>
    IComponent TryGetSourceComponent();

    /// <summary>
    /// Sets the source component.
    /// </summary>
    void SetSourceComponent(IComponent component);

    /// <summary>
    /// This method clears out all midsurface-to-source association data.
    /// </summary>
    void DropAllSourceFaces();

    /// <summary>
    /// Gets the volume bounded by this face and the surrounding logical topology.
    /// </summary>
    bool TryGetFaceVolume(INominalFace nomFace, out double volume, out Point3D centerOfVolume);

    /// <summary>
    /// Gets the volume bounded by this body.
    /// </summary>
    bool TryGetBodyVolume(out double volume, out Point3D centerOfVolume);
  }
}
