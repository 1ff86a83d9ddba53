namespace OblaLio
{
    /// <summary>
    /// The stored definition of a chamfer's data.
    /// </summary>
    public interface IChamferInfoDef : IWrapperDef
    {
        new IChamferInfo GetEvaluation(IEvalContext context);

        double LeftSetback { get; set; }
        double RightSetback { get; set; }
    }
}
