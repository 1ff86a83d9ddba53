using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Provide live bidirectional relationship between one or more nominal faces and leader assembly or part, allowing to define and evaluate n x 3(with an option of a mid point to create an alignment reference) reference planes, where n is the number of nominal faces
    /// </summary>
    /// <since>6.1</since>
    public interface ICompositeFaceRelationshipDef : IDefinitionWithUpdate, ICompositeRelationshipDef
    { 
        /// <summary>
        /// Gets the evaluation of the definition.
        /// </summary>
        /// <param name="context">The evaluation context.</param>
        /// <returns>The evaluation.</returns>
        ICompositeFaceRelationship GetEvaluation(IEvalContext context);

        /// <summary>
        /// Gets evaluation of the definition represented as evaluation type instead of type specific evaluation. This is to be used when evaluation context is not available at the time of creation like in command context
        /// Creates the evaluation of the definition.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        IEvaluation CreateEvaluation(IEvalContext context);

        /// <summary>
        /// Clones the definition.
        /// </summary>
        /// <returns></returns>
        new IDefinition Clone();

        /// <summary>
        /// Gets the collection of nominal faces.
        /// </summary>
        ICollection<IMoniker<INominalFace>> Faces { get; }

        /// <summary>
        /// Adds a face to belong to this relationship.
        /// </summary>
        /// <param name="nomFaceMoniker">The nominal face moniker.</param>
        void AddFace(IMoniker<INominalFace> nomFaceMoniker);

        /// <summary>
        /// Removes a face from this relationship.
        /// </summary>
        /// <param name="nomFaceMoniker">The nominal face moniker.</param>
        void RemoveFace(IMoniker<INominalFace> nomFaceMoniker);

        /// <summary>
        /// define location of midpoint face/plane. This mid point is used to create reference planes along x, y, z axis
        /// </summary>
        Point3D Origin { get; set; }

        /// <summary>
        /// Defines direction along which midpoint of faces will create the mid plane
        /// </summary>
        Direction Direction { get; set; }
    }

}
