/*
 * Declares the stored form of a form feature: a read-only form type and shape, plus a frame that
 * callers can read and replace.
 */
using System;

using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public partial interface ISheetMetalFormDef : ISheetMetalObjectWithParametersDef<SheetMetalFormParameterType>, ISheetMetalObjectDef, IDefinition, ICloneable
    {
        SheetMetalFormType Type { get; }

        SheetMetalFormShape Shape { get; }

        IFrame Frame { get; set; }
    }
}
