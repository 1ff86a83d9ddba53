namespace OblaLio.Modeler
{
    /// <summary>
    /// Interface for the obect representing the result of intersecting a solid body and a face.  The intersection is a collection of edges that lie within the face.
    /// </summary>
    public interface ISection
    {
        /// <summary>
        /// Returns the solid body against which the constructor operated.
        /// </summary>
        ISolidBody Body { get; }

        /// <summary>
        /// Returns the face in the solid body specified for the intersection operation that corresponds to the specified curve segment.  It is most useful for getting the original geometry for curves with *, where there is a separate EDGe object for each piece of a seam and each ON_UV_CURVE extends past UV space.
        /// </summary>
        IFace GetOriginalFace(IEdge edge);
    }
}
