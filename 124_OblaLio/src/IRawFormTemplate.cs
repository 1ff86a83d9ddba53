using System.Collections.Generic;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// A nominal body's modeler body with the design ids its faces and edges carry (see <see cref="RawFormTemplate"/>).
    /// </summary>
    public interface IRawFormTemplate
    {
        /// <summary>
        /// The actual modeler body
        /// </summary>
        ISolidBody Body { get; }

        /// <summary>
        /// The design face id of the modeler face.
        /// </summary>
        ObjectId GetDesignFaceId(IFace modelerFace);

        /// <summary>
        /// The modeler face that carries the design face id.
        /// </summary>
        IFace GetModelerFace(ObjectId designFaceId);

        /// <summary>
        /// The design edge id of the modeler edge.
        /// </summary>
        ObjectId GetDesignEdgeId(IEdge modelerEdge);

        /// <summary>
        /// The modeler edge that carries the design edge id.
        /// </summary>
        IEdge GetModelerEdge(ObjectId designEdgeId);

        /// <summary>
        /// The faces of the body that carry no design id.
        /// </summary>
        ICollection<IFace> LeftOverModelerFaces { get; }

        /// <summary>
        /// The edges of the body that carry no design id.
        /// </summary>
        ICollection<IEdge> LeftOverModelerEdges { get; }

        /// <summary>
        /// Gives the modeler face the design face id.
        /// </summary>
        void LabelFace(IFace modelerFace, ObjectId faceId);

        /// <summary>
        /// Gives the modeler edge the design edge id.
        /// </summary>
        void LabelEdge(IEdge modelerEdge, ObjectId edgeId);
    }
}
