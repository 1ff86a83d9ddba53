/*
 * Declares the base of welding symbol element handles: a parent IWeldingSymbol, occurrence
 * creation, reference line, settable origin, size, symbols in two forms and tooltips.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    public interface IWeldingSymbolElementHandle : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        IWeldingSymbol Parent { get; set; }
        IOccurrence CreateOccurrence(IInstance instance);
        //
        // Properties
        //
        IReferenceLine ReferenceLine { get; }
        Point3D Origin { get; set; }
        double Width { get; }
        double Height { get; }
        ISymbolDesign Symbol { get; }
        ISymbolDesign SymbolInModelSpace { get; }
        /// <summary>
        /// T must be a class implementing this interface, and the out parameter must be assigned on
        /// every return.
        /// </summary>
        bool TryFindValidWeldingSymbolElementHandle<T>(out T validWeldingSymbolElementHandle) where T: class, IWeldingSymbolElementHandle;
        string Tooltip { get; }
        string TooltipTitle { get; }
    }
}
