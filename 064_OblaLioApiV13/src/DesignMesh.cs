namespace OblaLio.Api.V13
{
    /// <summary>
    /// A mesh body of a part (IDesignMesh.Master).
    /// </summary>
    public class DesignMesh : DocObject
    {
        internal DesignMesh(OblaLio.IMesh subject)
            : base(subject)
        {
        }
    }
}
