/*
 * Holds the stored gusset definition with a settable type and frame, and GetEvaluation turns it
 * into the evaluated gusset for a given context.
 */
using System;

using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalGussetDef : ISheetMetalObjectWithParametersDef<SheetMetalGussetParameterType>, ISheetMetalObjectDef, IDefinition, ICloneable
    {
        new ISheetMetalGusset GetEvaluation(IEvalContext context);

        SheetMetalGussetType Type { get; set; }

        IFrame Frame { get; set; }
    }
}
