namespace OblaLio.Api.V13
{
    /// <summary>
    /// A face, edge or vertex of a mesh as a document object (IDesignMeshTopology.Master).
    /// </summary>
    public class DesignMeshTopology : DesignMeshItem
    {
        internal DesignMeshTopology(OblaLio.IMeshPoint subject)
            : base(subject)
        {
        }
    }
}
