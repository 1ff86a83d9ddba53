/*
 * Combines the marker base definition with layer and visibility definitions, and narrows
 * GetEvaluation so that it returns a marker.
 */
using System;

using OblaLio.Geometry;
using OblaLio.Numeric;


namespace OblaLio.SheetMetal
{
    public interface ISheetMetalMarkerDef : IHasLayerDef, IDefinition, ICloneable, IHasVisibilityDef, ISheetMetalMarkerBaseDef
    {
        new ISheetMetalMarker GetEvaluation(IEvalContext context);
    }
}
