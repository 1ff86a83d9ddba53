/*
 * Defines the common evaluated sheet metal object: its moniker, its definition, a settable parent
 * part, moniker mapping from a source context, and replacement of its faces. The more specific
 * feature interfaces build on it and redeclare these members with narrower types.
 */
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalObject : IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody
    {
        IMoniker<ISheetMetalObject> Moniker { get; }

        ISheetMetalObjectDef Definition { get; }

        IPart Parent { get; set; }

        IMoniker<ISheetMetalObject> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Takes nominal faces, while the definition's ReplaceFaces takes face monikers.
        /// </summary>
        void ReplaceFaces(ICollection<INominalFace> nomFaces);
    }
}
