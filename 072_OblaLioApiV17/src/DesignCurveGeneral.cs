using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of a sketch curve as a design curve (as V16's): Wrap gives the one wrapper of the
    /// subject, Unwrap its sketch curve (a deleted one throws under the argument name).
    /// </summary>
    internal class DesignCurveGeneral : WireCurveGeneral, IDesignCurve
    {
        internal DesignCurveGeneral(ISketchCurve subject)
            : base(subject)
        {
        }

        internal static new IDesignCurve Wrap(ISketchCurve subject)
        {
            return DocObjectHelper.CreateWrapper<IDesignCurve>(subject, s => new DesignCurveGeneral((ISketchCurve)s));
        }

        internal static new ICollection<IDesignCurve> Wrap(ICollection<ISketchCurve> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static IList<IDesignCurve> Wrap(IList<ISketchCurve> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static ISketchCurve Unwrap(string argName, IDesignCurve wrapper)
        {
            return (ISketchCurve)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}
