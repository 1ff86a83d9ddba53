using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper for a sketch curve, as V19's is written: every sketch curve is wrapped as a design
    /// curve, so the wire curve and the design curve of one subject are the same wrapper.
    /// </summary>
    internal class DesignCurveGeneral : WireCurveGeneral, IDesignCurve
    {
        internal DesignCurveGeneral(ISketchCurve subject)
            : base(subject)
        {
        }

        internal static IDesignCurve Wrap(ISketchCurve subject)
        {
            return DocObjectHelper.CreateWrapper<IDesignCurve>(subject, s => new DesignCurveGeneral((ISketchCurve)s));
        }

        internal static ICollection<IDesignCurve> Wrap(ICollection<ISketchCurve> subjects)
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
