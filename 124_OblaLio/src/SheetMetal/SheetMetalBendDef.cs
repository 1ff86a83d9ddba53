/*
 * Defines a bend junction: the constructor hands every input to the junction base with the type
 * fixed to Bend and no scaling, and evaluation results are returned as bends.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
  public class SheetMetalBendDef : SheetMetalJunctionDef
  {
    public SheetMetalBendDef(IPartDef parent, ICollection<IMoniker<INominalEdge>> firstEdgeMonikers,
      ICollection<IMoniker<INominalEdge>> secondEdgeMonikers, ICollection<IMoniker<INominalFace>> faceMonikers,
      double? junctionGap, double? overlapProportion)
      : base(parent, firstEdgeMonikers, secondEdgeMonikers, faceMonikers, SheetMetalJunctionType.Bend, junctionGap, overlapProportion, SheetMetalScalingOptions.None)
    {
    }

    public new ISheetMetalBend GetEvaluation(IEvalContext context)
    {
      // Casts to the concrete SheetMetalBend, so a base evaluation of any other class throws
      // InvalidCastException.
      return (SheetMetalBend) base.GetEvaluation(context);
    }
  }
}
