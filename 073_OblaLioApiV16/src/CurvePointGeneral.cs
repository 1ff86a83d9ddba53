using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a curve point (as V19's CurvePointGeneral): Wrap gives the one wrapper of the
    /// subject, Unwrap the program's segment point (a deleted one throws under the argument name).
    /// </summary>
    internal class CurvePointGeneral : DocObjectGeneral, ICurvePoint
    {
        internal CurvePointGeneral(OblaLio.ISegmentPoint subject)
            : base(subject)
        {
        }

        internal static ICurvePoint Wrap(OblaLio.ISegmentPoint subject)
        {
            return (ICurvePoint)DocObjectGeneral.Wrap(subject);
        }

        internal static IList<ICurvePoint> Wrap(IList<OblaLio.ISegmentPoint> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static OblaLio.ISegmentPoint Unwrap(string argName, ICurvePoint wrapper)
        {
            return (OblaLio.ISegmentPoint)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}
