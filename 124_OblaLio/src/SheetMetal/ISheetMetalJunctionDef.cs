/*
 * Stores a junction definition that refers to its faces and to its first and second edges through
 * monikers. It keeps the same type, optional values, bend steps and scaling that the evaluated
 * junction exposes, and GetEvaluation produces that junction.
 */
using System;
using System.Collections.Generic;

using OblaLio.Numeric;

using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalJunctionDef : IDefinition, ICloneable
    {
        ICollection<IMoniker<INominalFace>> Faces { get; }

        new ISheetMetalJunction GetEvaluation(IEvalContext context);

        void FlipEdges();

        /// <summary>
        /// Faces are replaced as a whole collection of monikers, while the evaluated junction takes
        /// nominal faces.
        /// </summary>
        void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces);


        /// <summary>
        /// Each edge side is a collection of monikers, so one side can name several edges, and the
        /// setter replaces the whole collection.
        /// </summary>
        ICollection<IMoniker<INominalEdge>> FirstEdgeMonikers { get; set; }

        ICollection<IMoniker<INominalEdge>> SecondEdgeMonikers { get; set; }

        SheetMetalJunctionType Type { get; set; }

        double? JunctionGap { get; set; }

        double? OverrideBendAllowance { get; set; }

        double? VeeDieWidth { get; set; }

        double? OverlapProportion { get; set; }

        IList<SheetMetalBendStep> BendSteps { get; set; }

        SheetMetalScalingOptions Scaling { get; set; }
    }
}
