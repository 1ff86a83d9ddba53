namespace OblaLio.Modeler
{
    //! [ExpertApi]
    //! A single edge on an ISheetBody
    public interface ISheetEdge : IEdgeWithFaces, IEdge, IHasAttributes
    {
        //! Gets the body which contains this edge
        new ISheetBody Body { get; }

        //! Gets the start vertex of this edge
        new ISheetVertex Start { get; }

        //! Gets the end vertex of this edge
        new ISheetVertex End { get; }
    }
}
