using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper for a sketch curve, as V19's is written.
    /// </summary>
    internal class WireCurveGeneral : DocObjectGeneral, IWireCurve
    {
        internal WireCurveGeneral(ISketchCurve subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The trimmed curve of the sketch curve.
        /// </summary>
        public Geometry.ITrimmedCurve Shape
        {
            get { return RemoteObject.Result<Geometry.ITrimmedCurve>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Geometry.TrimmedCurve.Wrap(Unwrap("this", this).TrimmedCurve)); }
        }

        internal static IWireCurve Wrap(ISketchCurve subject)
        {
            return DocObjectHelper.CreateWrapper<IWireCurve>(subject, s => new WireCurveGeneral((ISketchCurve)s));
        }

        internal static ICollection<IWireCurve> Wrap(ICollection<ISketchCurve> subjects)
        {
            return subjects.Select(Wrap).ToArray();
        }

        internal static IList<IWireCurve> Wrap(IList<ISketchCurve> subjects)
        {
            return subjects.Select(Wrap).ToArray();
        }

        internal static ISketchCurve Unwrap(string argName, IWireCurve wrapper)
        {
            return (ISketchCurve)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static ICollection<ISketchCurve> Unwrap(string argName, ICollection<IWireCurve> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
