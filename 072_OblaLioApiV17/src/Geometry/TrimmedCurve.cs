using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// Converts between the program's trimmed curves and V17's (as V16's): every trimmed curve is
    /// wrapped as a <see cref="CurveSegment"/>; null gives null.
    /// </summary>
    internal static class TrimmedCurve
    {
        internal static ITrimmedCurve Wrap(OblaLio.Geometry.ITrimmedCurve subject)
        {
            return subject == null ? null : new CurveSegment(subject);
        }

        internal static ICollection<ITrimmedCurve> Wrap(ICollection<OblaLio.Geometry.ITrimmedCurve> subjects)
        {
            return subjects.Select(Wrap).ToArray();
        }

        internal static IList<ITrimmedCurve> Wrap(IList<OblaLio.Geometry.ITrimmedCurve> subjects)
        {
            return subjects.Select(Wrap).ToArray();
        }

        internal static OblaLio.Geometry.ITrimmedCurve Unwrap(string argName, ITrimmedCurve wrapper)
        {
            return wrapper == null ? null : (OblaLio.Geometry.ITrimmedCurve)((CurveSegment)wrapper).RawSubject;
        }

        internal static ICollection<OblaLio.Geometry.ITrimmedCurve> Unwrap(string argName, ICollection<ITrimmedCurve> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
