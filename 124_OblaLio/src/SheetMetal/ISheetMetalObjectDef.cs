/*
 * Stores the base definition as a collection of face monikers that can be replaced as a whole, and
 * evaluates to a sheet metal object for a context.
 */
using System;
using System.Collections.Generic;

using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalObjectDef : IDefinition, ICloneable
    {
        new ISheetMetalObject GetEvaluation(IEvalContext context);

        ICollection<IMoniker<INominalFace>> Faces { get; }

        void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces);
    }
}
