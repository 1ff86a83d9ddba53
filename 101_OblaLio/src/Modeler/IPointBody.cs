namespace OblaLio.Modeler
{
    using System.Collections.Generic;

    //! [ExpertApi]
    //! A body which contains only points.
    /*! This type of body is useful when connecting to external libraries which have
        some concept of a "point store".*/
    public interface IPointBody : IBodyWithVertices, IBodyOperations<IPointBody>
    {
        //! Gets all the vertices in this body
        new System.Collections.Generic.ICollection<IPointVertex> Vertices { get; }
    }
}
