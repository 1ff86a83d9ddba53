using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>
    /// Converts between the program's trimmed curves and V16's, as V19's: every trimmed curve is
    /// wrapped as a <see cref="CurveSegment"/>; null gives null.
    /// </summary>
    internal static class TrimmedCurve
    {
        internal static ITrimmedCurve Wrap(this OblaLio.Geometry.ITrimmedCurve subject)
        {
            return subject == null ? null : new CurveSegment(subject);
        }

        internal static ICollection<ITrimmedCurve> Wrap(this ICollection<OblaLio.Geometry.ITrimmedCurve> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static IList<ITrimmedCurve> Wrap(this IList<OblaLio.Geometry.ITrimmedCurve> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static OblaLio.Geometry.ITrimmedCurve Unwrap(string argName, ITrimmedCurve wrapper)
        {
            return wrapper == null ? null : ((CurveSegment)wrapper).RawSubject;
        }

        internal static ICollection<OblaLio.Geometry.ITrimmedCurve> Unwrap(string argName, ICollection<ITrimmedCurve> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }

        internal static IList<OblaLio.Geometry.ITrimmedCurve> Unwrap(string argName, IList<ITrimmedCurve> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
