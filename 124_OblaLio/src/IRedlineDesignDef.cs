namespace OblaLio
{
    /// <summary>
    /// The stored definition of a redline design.
    /// </summary>
    public interface IRedlineDesignDef : IDesignDef
    {
        new IRedlineDesign GetEvaluation(IEvalContext context);
    }
}
