/*
 * A blend radius whose sign SignedRadius carries. Fillet points are added one at a time with
 * AddPoint and removed together with ClearFilletPoints.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
  public interface IBlendRadius
  {
    double SignedRadius { get; }

    bool IsConstant { get; }

    ICollection<IFilletPoint> FilletPoints { get; }

    void AddPoint(IFilletPoint filletPoint);

    void ClearFilletPoints();

    int NumberOfFilletPoints { get; }

  }
}
