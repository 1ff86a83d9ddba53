namespace OblaLio.Modeler
{
    //! [ExpertApi]
    //! A vertex which exists in an IPointBody.
    public interface IPointVertex : IVertex, ITopologyWithPrecision, ITopology
    {
        //! The IPointBody containing this vertex
        IPointBody Body { get; }
    }
}
