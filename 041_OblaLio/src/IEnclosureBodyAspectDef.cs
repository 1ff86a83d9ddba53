using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// An enclosure body is the smallest shape that contains a set of bodies.
  /// </summary>
  public interface IEnclosureBodyAspectDef : IDefinition
  {
    /// <summary>
    /// Returns the evaluation associated to this definition
    /// </summary>
    /// <param name="context">Context<see cref="IEvalContext"/></param>
    /// <returns>EnclosureBodyAspect associated to the definition</returns>
    IEnclosureBodyAspect GetEvaluation(IEvalContext context);

    /// <summary>
    /// The <see cref="INominalBodyDef"/> this belongs to
    /// </summary>
    new INominalBodyDef Parent { get; set; }

    /// <summary>
    /// The shape of the instance of <see cref="IEnclosureBodyAspectDef"/>
    /// </summary>
    EnclosureType EnclosureType { get; set; }

    /// <summary>
    /// Define the box frame where origin is the center of the box, X direction is sideA direction, Y-direction is sideB direction
    /// </summary>
    IFrame Frame { get; }

    /// <summary>
    /// The <see cref="IEnclosureCushion"/> of the instance of <see cref="IEnclosureBodyAspectDef"/>
    /// </summary>
    IEnclosureCushion Cushion { get; set; }

    /// <summary>
    /// The bodies to contribute to the instance of <see cref="IEnclosureBodyAspectDef"/>
    /// </summary>
    ICollection<IMoniker<INominalBody>> ContributingBodies { get; }

    /// <summary>
    /// May contain <see cref="OblaLio.INominalBodyMesh"/> or others which would be skinned to create the contributing bodies.
    /// </summary>
    ICollection<IMoniker<IMesh>> ContributingMeshes { get; }

    /// <summary>
    /// The target shapes of the instance of <see cref="IEnclosureBodyAspectDef"/>
    /// </summary>
    IMoniker<INominalBody> CustomShape { get; }

    /// <summary>
    /// The behavior of the enclosure, relative to the <see cref="ContributingBodies"/>.
    /// </summary>
    EnclosureInteriorTreatment InteriorTreatment { get; }

    /// <summary>
    ///  Set the association between each new face on the enclosure and its' accompanying face on the original shape.
    ///  Faces which match will have one value set to null.
    /// </summary>
    void SetFaceEdgeAssociations(IAssociation<INominalFace, INominalFace> origToEnclosureFaceMap, IAssociation<INominalEdge, INominalEdge> origToEnclosureEdgeMap);

    /// <summary>
    ///  Gets the original face for the provided enclosure face.
    /// </summary>
    IMoniker<INominalFace> GetOriginalFace(IMoniker<INominalFace> enclosureFace);

    /// <summary>
    /// Gets the enclosure face for the provided original face.
    /// </summary>
    IMoniker<INominalFace> GetEnclosureFace(IMoniker<INominalFace> origFace);

    /// <summary>
    /// Gets the original edge for the provided enclosure edge.
    /// </summary>
    IMoniker<INominalEdge> GetOriginalEdge(IMoniker<INominalEdge> enclosureEdge);

    /// <summary>
    /// Gets the enclosure edge for the provided original edge.
    /// </summary>
    IMoniker<INominalEdge> GetEnclosureEdge(IMoniker<INominalEdge> origEdge);

    /// <summary>
    /// Gets all of the original faces from created enclosure faces.
    /// </summary>
    ICollection<IMoniker<INominalFace>> GetMappedEnclosureFaces();
  }
}
