namespace OblaLio.Api.V13
{
    /// <summary>
    /// The axis of a revolved face (IDesignAxis.Master).
    /// </summary>
    public class DesignAxis : DocObject
    {
        internal DesignAxis(OblaLio.IDatumAxis subject)
            : base(subject)
        {
        }
    }
}
