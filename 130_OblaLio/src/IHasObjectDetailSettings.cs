namespace OblaLio
{
    /// <summary>
    /// Gives an evaluation's detail settings as object detail settings: the common face of
    /// <see cref="IHasScaledDetailSettings"/>, <see cref="IHasDocumentDetailSettings"/> and
    /// <see cref="IHasOverrideDetailSettings"/>.
    /// </summary>
    public interface IHasObjectDetailSettings : IHasDetailSettings<IObjectDetailSettings>, IHasDetailSettings, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
    }
}
