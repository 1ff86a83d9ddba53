/*
 * Evaluated datum symbol presentation paired through Definition with IDatumSymbolPresentationDef,
 * holding whether the datum triangle is filled and the datum identifier.
 */
namespace OblaLio
{
    public interface IDatumSymbolPresentation : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumSymbolPresentation>
    {
        /// <summary>
        /// Hides the inherited moniker so it is typed to this interface, since both IHasMoniker
        /// variants are implemented.
        /// </summary>
        new IMoniker<IDatumSymbolPresentation> Moniker { get; }
        new IMoniker<IDatumSymbolPresentation> GetTargetMoniker(IEvalContext sourceContext);
        IDatumSymbolPresentationDef Definition { get; }
        bool FilledDatumTriangle { get; set; }
        string DatumIdentifier { get; set; }


    }
}
