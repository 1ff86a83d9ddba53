/*
 * Describes the drawn form of a welding symbol: its symbol design in plane and in model space,
 * plane boxes, a validity flag, and handles for reference lines, welds, weld dimensions and tails.
 * Each Try method fetches one handle, and its bool tells whether one matched.
 * GetReferenceLineWeldHandles gives one line's weld handle for each joint side.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public interface IWeldingSymbolPresentation
    {
        ISymbolDesign Symbol { get; }
        ISymbolDesign SymbolInModelSpace { get; }
        BoxUV PlaneBox { get; }
        BoxUV FirstFeferenceLinePlaneBox { get; }
        bool IsValid { get; }

        IEnumerable<IReferenceLineHandle> ReferenceLineHandles { get; }
        IEnumerable<IWeldHandle> WeldHandles { get; }
        IEnumerable<IWeldDimensionHandle> WeldDimensionHandles { get; }
        IEnumerable<ITailHandle> TailHandles { get; }

        void GetReferenceLineWeldHandles(IReferenceLine referenceLine, out IWeldHandle arrowSide, out IWeldHandle otherSide, out IWeldHandle noSideSignificance);
        bool TryGetReferenceLineHandle(IReferenceLine referenceLine, out IReferenceLineHandle referenceLineHandle);
        bool TryGetWeldHandle(IWeld weld, out IWeldHandle weldHandle);
        bool TryGetWeldDimensionHandle(IWeld weld, WeldDimensionType type, out IWeldDimensionHandle weldDimensionHandle);
        bool TryGetTailHandle(IReferenceLine referenceLine, out ITailHandle tailHandle);
    }
}
