/*
 * Describes a marker base reached as an occurrence. Original and Master return the plain marker
 * base interface, so the face, point and frame of either can be read without casting.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalMarkerBaseOcc : ISheetMetalMarkerBase, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IHasMoniker<ISheetMetalMarkerBase>, IOccurrence<ISheetMetalMarkerBase>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        ISheetMetalMarkerBase Original { get; }

        ISheetMetalMarkerBase Master { get; }
    }
}
