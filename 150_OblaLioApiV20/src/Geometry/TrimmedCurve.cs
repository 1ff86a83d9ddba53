using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V20.Geometry
{
    /// <summary>
    /// Wraps program trimmed curves as API curves and back (as V19's is written).
    /// </summary>
    internal static class TrimmedCurve
    {
        /// <summary>Null in gives null out.</summary>
        internal static ITrimmedCurve Wrap(OblaLio.Geometry.ITrimmedCurve subject)
        {
            return subject == null ? null : new CurveSegment(subject);
        }

        internal static IList<ITrimmedCurve> Wrap(IList<OblaLio.Geometry.ITrimmedCurve> subjects)
        {
            return subjects.ToArray<OblaLio.Geometry.ITrimmedCurve, ITrimmedCurve>(new Converter<OblaLio.Geometry.ITrimmedCurve, ITrimmedCurve>(Wrap));
        }

        /// <summary>Null passes through as null instead of raising an argument error.</summary>
        internal static OblaLio.Geometry.ITrimmedCurve Unwrap(string argName, ITrimmedCurve wrapper)
        {
            if (wrapper == null)
                return null;
            return (OblaLio.Geometry.ITrimmedCurve)((Base)wrapper).RawSubject;
        }

        internal static ICollection<OblaLio.Geometry.ITrimmedCurve> Unwrap(string argName, ICollection<ITrimmedCurve> wrappers)
        {
            return wrappers.ToArray<ITrimmedCurve, OblaLio.Geometry.ITrimmedCurve>(wrapper => Unwrap(argName, wrapper));
        }
    }
}
