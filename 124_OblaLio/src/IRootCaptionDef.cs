namespace OblaLio
{
    /// <summary>
    /// The stored definition of a root caption.
    /// </summary>
    public interface IRootCaptionDef : ICaptionDef, IHasRootCaptionMethods
    {
        new IRootCaption GetEvaluation(IEvalContext context);
    }
}
