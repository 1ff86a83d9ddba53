namespace OblaLio.Modeler
{
    //! [ExpertApi]
    //! A vertex which exists on an ISheetBody
    public interface ISheetVertex : IVertexWithFaces, IVertexWithEdges, ITopologyWithPrecision
    {
        //! The body containing this vertex
        new ISheetBody Body { get; }
    }
}
