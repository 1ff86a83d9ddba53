/*
 * Defines the evaluated hinge: a parameterized sheet metal object with a bend allowance and a
 * frame, plus two groups of nominal faces with one frame for each group. The face groups are
 * get-only collections, while all of the frames can be replaced through their setters.
 */
using System.Collections.Generic;

using OblaLio.Numeric;
using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalHinge : IHasBendAllowance, ISheetMetalObjectWithParameters<SheetMetalHingeParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalHingeParameterType>>, IHasMoniker<ISheetMetalHinge>, ISheetMetalHasFrame
    {
        new IMoniker<ISheetMetalHinge> Moniker { get; }

        new IMoniker<ISheetMetalHinge> GetTargetMoniker(IEvalContext sourceContext);


        new ISheetMetalHingeDef Definition { get; }

        new IPart Parent { get; set; }

        ICollection<INominalFace> FaceGroup1 { get; }

        ICollection<INominalFace> FaceGroup2 { get; }

        /// <summary>
        /// Frame1 and Frame2 sit beside the single Frame inherited from ISheetMetalHasFrame, so a
        /// hinge exposes three frame properties.
        /// </summary>
        IFrame Frame1 { get; set; }

        IFrame Frame2 { get; set; }
    }
}
