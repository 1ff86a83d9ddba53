namespace OblaLio
{
    /// <summary>
    /// The caption that names a root part; its name can be locked.
    /// </summary>
    public interface IRootCaption : ICaption, IHasRootCaptionMethods, IHasMoniker<IRootCaption>
    {
        new IMoniker<IRootCaption> Moniker { get; }
        new IMoniker<IRootCaption> GetTargetMoniker(IEvalContext sourceContext);
        new IRootCaptionDef Definition { get; }
    }
}
