/*
 * Stores a marker definition as a face moniker, a point, U and V directions and a UV parameter,
 * all settable, and evaluates to a marker base.
 */
using System;

using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalMarkerBaseDef : IDefinition, ICloneable
    {
        new ISheetMetalMarkerBase GetEvaluation(IEvalContext context);

        IMoniker<INominalFace> Face { get; set; }

        Point3D Point { get; set; }

        Direction DirectionU { get; set; }

        Direction DirectionV { get; set; }

        ParamUV UV { get; set; }
    }
}
