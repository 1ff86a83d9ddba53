namespace OblaLio.Api.V13
{
    /// <summary>
    /// A design body of a part (IDesignBody.Master).
    /// </summary>
    public class DesignBody : DocObject
    {
        internal DesignBody(OblaLio.INominalBody subject)
            : base(subject)
        {
        }
    }
}
