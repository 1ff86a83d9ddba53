/*
 * Describes a marker reached as an occurrence, adding the geometric-occurrence contract, with
 * Original and Master returning the plain marker interface.
 */
namespace OblaLio.SheetMetal
{
    public interface ISheetMetalMarkerOcc : ISheetMetalMarker, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, ISheetMetalMarkerBase, IGeometric, IHasMoniker<IGeometric>, IHasMoniker<ISheetMetalMarkerBase>, IHasIndirectParentBody, IOccurrence<ISheetMetalMarker>, IOccurrence, IHasMoniker<IOccurrence>, IGeometricOcc, IOccurrence<IGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        ISheetMetalMarker Original { get; }

        ISheetMetalMarker Master { get; }
    }
}
