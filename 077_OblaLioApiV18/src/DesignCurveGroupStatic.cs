/*
 * Builds DesignCurveGroup objects for the public static Create methods, each inside one
 * Write-access RemoteObject call. Both overloads unwrap the curves, require that they share one
 * sketch container, create a SketchCurveGroup there and wrap it. The typed overload also checks a
 * Rectangle request before creation: exactly four curves, forming one chain whose opposite sides
 * have equal lengths.
 */
using System.Linq;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V18
{
  using Geometry;
  using Sketch;

  internal class DesignCurveGroupStatic : RemoteStatic
  {
    public DesignCurveGroup Create(string name, ICollection<DesignCurve> desCurves)    
    {
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        ICollection<ISketchCurve> curves = DesignCurve.Unwrap("desCurves", desCurves);
        ISketchCurveContainer parent;
        if (!curves.TryGetCommonParent(out parent))
          throw new ArgumentException("Curves must have the same parent.");

        // This overload always creates a General group, whatever shape the curves form.
        return DesignCurveGroup.Wrap(SketchCurveGroup.Create(parent, name, SketchCurveGroupType.General, curves));
      });
    }

    public DesignCurveGroup Create(string name, DesignCurveGroupType type, ICollection<DesignCurve> desCurves)
    {
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        ICollection<ISketchCurve> curves = DesignCurve.Unwrap("desCurves", desCurves);
        ISketchCurveContainer parent;
        if (!curves.TryGetCommonParent(out parent))
          throw new ArgumentException("Curves must have the same parent.");

        if (type == DesignCurveGroupType.Rectangle)
        {
          if (curves.Count != 4)
            throw new ArgumentException("Curves must form a rectangle.");

          ICollection<IList<ISketchCurve>> chains = new System.Collections.Generic.List<IList<ISketchCurve>>();
          // FindSketchChains fills the list through ref; exactly one chain means all four curves
          // connect end to end.
          SketchHelper.FindSketchChains(curves.ToList(), ref chains);
          if (chains.Count != 1)
            throw new ArgumentException("Curves must form a rectangle.");

          IList<ISketchCurve> chain = chains.First();
          if (chain.Count != 4)
            throw new ArgumentException("Curves must form a rectangle.");

          // The chain order makes indices 0 and 2, and 1 and 3, opposite sides: lengths 10, 5, 10,
          // 5 pass, while 10, 5, 8, 5 throw.
          if (!OblaLio.Geometry.Accuracy.EqualLengths(chain[0].TrimmedCurve.Length, chain[2].TrimmedCurve.Length) 
            || !OblaLio.Geometry.Accuracy.EqualLengths(chain[1].TrimmedCurve.Length, chain[3].TrimmedCurve.Length))
            throw new ArgumentException("Curves must form a rectangle.");
        }

        switch (type)
        {
          // Any type outside the three listed ones throws ArgumentOutOfRangeException, and only
          // after the rectangle check, which it never enters.
          default: 
            throw new ArgumentOutOfRangeException("type", type, null);
          case DesignCurveGroupType.General:
          case DesignCurveGroupType.Rectangle:
          case DesignCurveGroupType.Polyline:
            return DesignCurveGroup.Wrap(SketchCurveGroup.Create(parent, name, type.ToInternal(), curves));
        }
      });
    }
  }
}
