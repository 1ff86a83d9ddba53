using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
  /// <summary>
  /// An enclosure body is the smallest shape that contains a set of bodies.
  /// </summary>
  public interface IEnclosureBodyAspect : IEvaluation, IHasMoniker<IEnclosureBodyAspect>
  {
    /// <summary>
    /// Returns an <see cref="IMoniker{TEnclosureBodyAspect}"/> to the enclosure body aspect.
    /// </summary>
    new IMoniker<IEnclosureBodyAspect> Moniker { get; }

    /// <summary>
    /// Gets a moniker to an evaluation of this <see cref="IEnclosureBodyAspect"/>.
    /// </summary>
    /// <param name="sourceContext">The context of the moniker source.</param>
    /// <returns>An <see cref="IMoniker{TEnclosureBodyAspect}"/> that has EnclosureBodyAspectMode = <see cref="IPartMode.Obsolete"/> if the source context is obsolete;
    /// otherwise, an <see cref="IMoniker{TEnclosureBodyAspect}"/> that has EnclosureBodyAspectMode = <see cref="IPartMode.Idle"/> if the target context is obsolete; otherwise,
    /// an <see cref="IMoniker{TEnclosureBodyAspect}"/> that has the same EnclosureBodyAspectMode as the source context.</returns>
    IMoniker<IEnclosureBodyAspect> GetTargetMoniker(IEvalContext sourceContext);

    /// <summary>
    /// The definition of this enclosure body aspect
    /// </summary>
    IEnclosureBodyAspectDef Definition { get; }

    /// <summary>
    /// The INominalBody this belongs to
    /// </summary>
    new INominalBody Parent { get; set; }

    /// <summary>
    /// The shape of this instance of EnclosureBody
    /// </summary>
    EnclosureType EnclosureType { get; set; }

    /// <summary>
    /// Define the box frame where origin is the center of the box, X direction is sideA direction, Y-direction is sideB direction
    /// </summary>
    IFrame Frame { get; }

    /// <summary>
    /// The EnclosureCushion of this instance of EnclosureBody
    /// </summary>
    IEnclosureCushion Cushion { get; set; }

    /// <summary>
    /// The bodys to contribute to this instance of EnclosureBody
    /// </summary>
    ICollection<INominalBody> ContributingBodies { get; }

    /// <summary>
    /// May contain <see cref="OblaLio.INominalBodyMesh"/> or others which would be skinned to create the contributing bodies.
    /// </summary>
    ICollection<IMesh> ContributingMeshes { get; }

    /// <summary>
    /// The target shapes of this instance of EnclosureBody
    /// </summary>
    INominalBody CustomShape { get; }

    /// <summary>
    /// The EnclosureInteriorTreatment of this instance of EnclosureBody
    /// </summary>
    EnclosureInteriorTreatment InteriorTreatment { get; }

    /// <summary>
    /// Set the association between each new face on the enclosure and its' accompanying face on the original shape.
    /// Faces which match will have one value set to null.
    /// </summary>
    /// 
    /// <param name="origToEnclosureFaceMap">Association of Original to Enclosure<see cref="INominalFace"/></param>
    /// <param name="origToEnclosureEdgeMap">Association of Original to Enclosure<see cref="INominalEdge"/></param>
    void SetFaceEdgeAssociations(IAssociation<INominalFace, INominalFace> origToEnclosureFaceMap, IAssociation<INominalEdge, INominalEdge> origToEnclosureEdgeMap);

    /// <summary>
    /// Gets the original INominalFace for a provided enclosure function.
    /// </summary>
    /// <param name="enclosureNomFace">Enclosure INominalFace</param>
    /// <returns>Original INominalFace</returns>
    INominalFace GetOriginalFace(INominalFace enclosureNomFace);

    /// <summary>
    /// Gets the enclosure INominalFace for the provided original face.
    /// </summary>
    /// <param name="origNomFace">Original INominalFace</param>
    /// <returns>Enclosure INominalFace</returns>
    INominalFace GetEnclosureFace(INominalFace origNomFace);

    /// <summary>
    /// Gets the original INominalEdge for the provided enclosure edge.
    /// </summary>
    /// <param name="enclosureNomEdge">Enclosure INominalEdge</param>
    /// <returns>Original INominalEdge</returns>
    INominalEdge GetOriginalEdge(INominalEdge enclosureNomEdge);

    /// <summary>
    /// Gets the enclosure INominalEdge for the provided original edge.
    /// </summary>
    /// <param name="origNomEdge">Original INominalEdge</param>
    /// <returns>Enclosure INominalEdge</returns>
    INominalEdge GetEnclosureEdge(INominalEdge origNomEdge);

    /// <summary>
    /// Gets all of the original faces from created enclosure faces.
    /// </summary>
    /// <returns>The list of original faces</returns>
    ICollection<INominalFace> GetMappedEnclosureFaces();
  }
}
