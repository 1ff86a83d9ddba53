/*
 * Describes an evaluated welding symbol: an annotation tied to its definition and moniker that
 * holds an ordered list of reference lines, text properties, a presentation and a note. Lines are
 * reached by position or by line, and the add, remove and move calls return a bool for success.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio;

namespace OblaLio.Annotations
{
    public interface IWeldingSymbol : IEvaluation, IHasMoniker<IWeldingSymbol>, IAnnotation, IDeleteParent
    {
        IMoniker<IWeldingSymbol> Moniker { get; }
        IMoniker<IWeldingSymbol> GetTargetMoniker(IEvalContext sourceContext);

        IWeldingSymbolDef Definition { get; }
        ITextRunProperties TextProperties { get; set; }
        IReferenceLine FirstReferenceLine { get; set; }
        IEnumerable<IReferenceLine> ReferenceLines { get; }
        int ReferenceLinesCount { get; }
        IReferenceLine this[int index] { get; set; }
        int this[IReferenceLine referenceLine] { get; }
        bool AddReferenceLine(IReferenceLine referenceLine);
        bool RemoveReferenceLine(int index);
        bool MoveReferenceLine(int oldIndex, int newIndex);

        IWeldingSymbolPresentation WeldingSymbolPresentation { get; }
        IWeldingSymbolNote Note { get; }
    }
}
