namespace OblaLio.Api.V13
{
    /// <summary>
    /// The base of the document objects a mesh is made of (IDesignMeshItem.Master).
    /// </summary>
    public abstract class DesignMeshItem : DocObject
    {
        internal DesignMeshItem(OblaLio.IMeshPoint subject)
            : base(subject)
        {
        }
    }
}
