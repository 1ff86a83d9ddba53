/*
 * Defines the evaluated gusset: a parameterized sheet metal object that carries a frame, a
 * settable gusset type and five optional dimensions, and can compute its outline on a folded face.
 * Moniker, GetTargetMoniker, Definition and Parent are redeclared with new, so callers get
 * gusset-typed or part-typed results instead of the inherited ones.
 */
using System;
using System.Collections.Generic;

using OblaLio.Numeric;
using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalGusset : ISheetMetalObjectWithParameters<SheetMetalGussetParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalGussetParameterType>>, IHasMoniker<ISheetMetalGusset>, ISheetMetalHasFrame
    {
        new IMoniker<ISheetMetalGusset> Moniker { get; }

        new IMoniker<ISheetMetalGusset> GetTargetMoniker(IEvalContext sourceContext);


        new ISheetMetalGussetDef Definition { get; }

        new IPart Parent { get; set; }

        SheetMetalGussetType Type { get; set; }

        /// <summary>
        /// Width, Radius, Angle, Depth and RoundRadius are all nullable doubles, so null is a legal
        /// value that readers of each one must handle.
        /// </summary>
        double? Width { get; set; }

        double? Radius { get; set; }

        double? Angle { get; set; }

        double? Depth { get; set; }

        double? RoundRadius { get; set; }


        /// <summary>
        /// Takes the folded face as input and returns the outline as a collection of trimmed
        /// curves.
        /// </summary>
        ICollection<ITrimmedCurve> FindGussetOutLine(INominalFace foldedFace);
    }
}
