/*
 * Describes one step of a bend made in stages: its share of the bend angle, its share of the bend
 * allowance and its place in the order. Values are fixed at construction. Parameter equality
 * allows a tolerance on the two shares but needs an exact order.
 */
using System;
using System.Collections.Generic;
using OblaLio.Serialization;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
  #region SheetMetalBendStep
  [Serializable()]
  public class SheetMetalBendStep
  {
    readonly double shareOfAngle;
    readonly double shareOfAllowance;
    readonly int order;

    /// <summary>
    /// The default step takes the whole angle and the whole allowance as order 1.
    /// </summary>
    public SheetMetalBendStep()
    {
      shareOfAngle = 1;
      shareOfAllowance = 1;
      order = 1;
    }

    public SheetMetalBendStep(double shareOfAngle, double shareOfAllowance, int order)
    {
      this.shareOfAngle = shareOfAngle;
      this.shareOfAllowance = shareOfAllowance;
      this.order = order;
    }

    public static IList<SheetMetalBendStep> CreateDefaultSteps(int numSteps)
    {
      var steps = new List<SheetMetalBendStep>();
      // Every created step is an identical default; a count of zero or less gives an empty list.
      for (var i = 0; i < numSteps; i++)
        steps.Add(new SheetMetalBendStep());
      return steps;
    }

    public double ShareOfAngle => shareOfAngle;
    public double ShareOfAllowance => shareOfAllowance;
    public int Order => order;
    
    public static bool EqualParameters(SheetMetalBendStep smbsA, SheetMetalBendStep smbsB)
    {
      // Accuracy.CompareDoubles decides equality, so shares within its tolerance count as equal.
      if (Accuracy.CompareDoubles(smbsA.ShareOfAngle, smbsB.ShareOfAngle) != 0)
        return false;
      if (Accuracy.CompareDoubles(smbsA.ShareOfAllowance, smbsB.ShareOfAllowance) != 0)
        return false;
      if (smbsA.Order != smbsB.Order)
        return false;
      return true;
    }

    public string ToString()
    {
      // Returns the hash code as an invariant-culture string, not the step's values.
      return GetHashCode().ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
  }
  #endregion
}
