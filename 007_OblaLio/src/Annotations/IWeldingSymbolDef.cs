/*
 * Describes a welding symbol definition, which yields an IWeldingSymbol evaluation for a given
 * context and carries the same kind of text properties and ordered reference line list as the
 * evaluation. Its layer, colour, visibility, locking and line weight settings come from its base
 * interfaces.
 */
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public interface IWeldingSymbolDef : IDefinition, System.ICloneable, IAnnotationDef, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasLineWeightDef,
                                         IEvaluationProvider<IWeldingSymbol>
    {
        IWeldingSymbol GetEvaluation(IEvalContext context);

        ITextRunProperties TextProperties { get; set; }
        System.Collections.Generic.IEnumerable<IReferenceLine> ReferenceLines { get; }
        int ReferenceLinesCount { get; }
        IReferenceLine this[int index] { get; set; }
        int this[IReferenceLine referenceLine] { get; }
        bool AddReferenceLine(IReferenceLine referenceLine);
        bool RemoveReferenceLine(int index);
        bool MoveReferenceLine(int oldIndex, int newIndex);
    }
}
