namespace OblaLio.Modeler
{
    using System.Collections.Generic;

    //! [ExpertApi]
    //! A mid surface body. This type of body is intended to represent a zero-thickness mid surface.
    public interface ISheetBody : IBodyWithFaces, IBodyWithEdges, IBodyWithVertices, IBodyOperations<ISheetBody>
    {
        //! Gets all the faces in this body
        new System.Collections.Generic.ICollection<ISheetFace> Faces { get; }

        //! Gets all the edges in this body
        new System.Collections.Generic.ICollection<ISheetEdge> Edges { get; }

        //! Gets all the vertices in this body
        new System.Collections.Generic.ICollection<ISheetVertex> Vertices { get; }
    }
}
