/*
 * Defines the evaluated junction between a first and a second junction edge. It carries a type,
 * four optional numeric settings, an ordered list of bend steps, scaling options, and get-only
 * collections of bend and corner reliefs. It can also flip, replace its faces, test whether a face
 * or edge belongs to it, and report its bend properties.
 */
using System;
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalJunction : ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISheetMetalJunction>, IHasIndirectParentBody
    {
        new IMoniker<ISheetMetalJunction> Moniker { get; }

        ISheetMetalJunctionDef Definition { get; }

        new IPart Parent { get; set; }

        new IMoniker<ISheetMetalJunction> GetTargetMoniker(IEvalContext sourceContext);

        void ReplaceFaces(ICollection<INominalFace> nomFaces);

        IJunctionEdge FirstEdge { get; set; }

        IJunctionEdge SecondEdge { get; set; }

        SheetMetalJunctionType Type { get; set; }

        /// <summary>
        /// JunctionGap, OverrideBendAllowance, VeeDieWidth and OverlapProportion are nullable, so
        /// each one can be absent and must be checked before use.
        /// </summary>
        double? JunctionGap { get; set; }

        double? OverrideBendAllowance { get; set; }

        double? VeeDieWidth { get; set; }

        double? OverlapProportion { get; set; }

        /// <summary>
        /// Bend steps form an ordered list, and the setter replaces the whole list at once.
        /// </summary>
        IList<SheetMetalBendStep> BendSteps { get; set; }

        void Flip();

        /// <summary>
        /// Both relief collections have no setter, but their contents can still change through the
        /// ICollection members.
        /// </summary>
        ICollection<ISheetMetalBendRelief> BendReliefs { get; }

        ICollection<ISheetMetalCornerRelief> CornerReliefs { get; }

        SheetMetalScalingOptions Scaling { get; set; }

        /// <summary>
        /// ContainsFace and ContainsEdge each answer membership for one nominal item.
        /// </summary>
        bool ContainsFace(INominalFace nomFace);

        bool ContainsEdge(INominalEdge nomEdge);

        BendProperties GetBendProperties();
    }
}
