/*
 * Defines the evaluated marker: a marker base that also has a layer and visibility. It redeclares
 * Moniker, GetTargetMoniker, Definition and Parent with marker and part types.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalMarker : IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, ISheetMetalMarkerBase, IGeometric, IHasMoniker<IGeometric>, IHasMoniker<ISheetMetalMarkerBase>, IHasIndirectParentBody
    {
        new IMoniker<ISheetMetalMarker> Moniker { get; }

        new IMoniker<ISheetMetalMarker> GetTargetMoniker(IEvalContext sourceContext);


        new ISheetMetalMarkerDef Definition { get; }

        new IPart Parent { get; set; }
    }
}
