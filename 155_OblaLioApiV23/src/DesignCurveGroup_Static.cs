using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Sketch;
using OblaLio.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// This holds the creation logic behind DesignCurveGroup.Create. The public class reaches it
    /// through the lazy Static property.
    /// </summary>
    internal class DesignCurveGroupStatic : RemoteStatic
    {
        public DesignCurveGroup Create(string name, ICollection<DesignCurve> desCurves)
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                ICollection<ISketchCurve> sketchCurves = DesignCurve.Unwrap("desCurves", desCurves);
                ISketchCurveContainer parent;
                // Every curve must share one sketch container. For example, curves from two
                // different sketches are rejected.
                if (!NominalHelper.TryGetCommonParent<ISketchCurve, ISketchCurveContainer>(sketchCurves, out parent))
                    throw new ArgumentException("Curves must have the same parent.");

                ISketchCurveGroup group = SketchCurveGroup.Create(parent, name, SketchCurveGroupType.General, sketchCurves);
                return DesignCurveGroup.Wrap(group);
            });
        }

        public DesignCurveGroup Create(string name, DesignCurveGroupType type, ICollection<DesignCurve> desCurves)
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                ICollection<ISketchCurve> sketchCurves = DesignCurve.Unwrap("desCurves", desCurves);
                ISketchCurveContainer parent;
                if (!NominalHelper.TryGetCommonParent<ISketchCurve, ISketchCurveContainer>(sketchCurves, out parent))
                    throw new ArgumentException("Curves must have the same parent.");

                // verify we have a rectangle before creating a rectangular sketch curve group
                if (type == DesignCurveGroupType.Rectangle)
                {
                    // check collection size...
                    if (sketchCurves.Count != 4)
                        throw new ArgumentException("Curves must form a rectangle.");

                    // ...chain the curves together to check if they are contiguous
                    ICollection<IList<ISketchCurve>> sketchChains = new List<IList<ISketchCurve>>();
                    // The chain finder fills a list of chains. Exactly one chain of four means the
                    // four curves connect end to end.
                    SketchHelper.FindSketchChains(sketchCurves.ToList(), ref sketchChains);

                    // ...check whether a chain was found
                    if (sketchChains.Count != 1)
                        throw new ArgumentException("Curves must form a rectangle.");

                    // ...check lengths of each edge pair
                    var chain = sketchChains.First();
                    if (chain.Count != 4)
                        throw new ArgumentException("Curves must form a rectangle.");
                    // In a chain, opposite sides sit at indexes 0/2 and 1/3. Angles are not
                    // checked, so any closed four-sided chain with equal opposite sides passes,
                    // such as a rhombus.
                    if (!OblaLio.Geometry.Accuracy.EqualLengths(chain[0].TrimmedCurve.Length, chain[2].TrimmedCurve.Length)
                        ||
                        !OblaLio.Geometry.Accuracy.EqualLengths(chain[1].TrimmedCurve.Length, chain[3].TrimmedCurve.Length))
                    {
                        throw new ArgumentException("Curves must form a rectangle.");
                    }
                }

                DesignCurveGroupType internalType = type;
                // Only types with a known mapping are accepted. Any other enum value throws
                // ArgumentOutOfRangeException with the parameter name "type".
                switch (internalType)
                {
                    case DesignCurveGroupType.General:
                    case DesignCurveGroupType.Rectangle:
                    case DesignCurveGroupType.Polyline:
                        {
                            ISketchCurveGroup group = SketchCurveGroup.Create(parent, name, type.ToInternal(), sketchCurves);
                            return DesignCurveGroup.Wrap(group);
                        }
                    default:
                        {
                            throw new ArgumentOutOfRangeException("type", type, null);
                        }
                }
            });
        }
    }

    /// <summary>
    /// Converts group types in both directions. Unknown values fall back to General instead of
    /// throwing.
    /// </summary>
    internal static class DesignCurveGroupOriginHelper
    {
        public static DesignCurveGroupType ToExternal(this SketchCurveGroupType type)
        {
            switch (type)
            {
                case SketchCurveGroupType.General:
                    {
                        return DesignCurveGroupType.General;
                    }
                case SketchCurveGroupType.Rectangle:
                    {
                        return DesignCurveGroupType.Rectangle;
                    }
                case SketchCurveGroupType.Polyline:
                    {
                        return DesignCurveGroupType.Polyline;
                    }
                default:
                    {
                        return DesignCurveGroupType.General;
                    }
            }
        }

        public static SketchCurveGroupType ToInternal(this DesignCurveGroupType type)
        {
            switch (type)
            {
                case DesignCurveGroupType.General:
                    {
                        return SketchCurveGroupType.General;
                    }
                case DesignCurveGroupType.Rectangle:
                    {
                        return SketchCurveGroupType.Rectangle;
                    }
                case DesignCurveGroupType.Polyline:
                    {
                        return SketchCurveGroupType.Polyline;
                    }
                default:
                    {
                        return SketchCurveGroupType.General;
                    }
            }
        }
    }
}
