/*
 * Stores a hinge definition: two face groups held as face monikers, two frames and a nullable bend
 * allowance override. GetEvaluation yields the evaluated hinge for a context.
 */
using System;
using System.Collections.Generic;

using OblaLio.Numeric;
using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalHingeDef : ISheetMetalObjectWithParametersDef<SheetMetalHingeParameterType>, ISheetMetalObjectDef, IDefinition, ICloneable
    {
        new ISheetMetalHinge GetEvaluation(IEvalContext context);

        /// <summary>
        /// These groups hold monikers, while the evaluated hinge exposes its groups as nominal
        /// faces.
        /// </summary>
        ICollection<IMoniker<INominalFace>> FaceGroup1 { get; }

        ICollection<IMoniker<INominalFace>> FaceGroup2 { get; }

        IFrame Frame1 { get; set; }

        IFrame Frame2 { get; set; }

        double? BendAllowanceOverride { get; set; }
    }
}
