using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of a master sketch curve (as V19's DesignCurve), as DesignCurveGroup takes and
    /// returns its curves: Wrap gives the one wrapper of the subject, Unwrap its sketch curve (a
    /// deleted one throws under the argument name).
    /// </summary>
    public class DesignCurve : DocObject, IDesignCurve
    {
        internal DesignCurve(ISketchCurve subject)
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

        internal static DesignCurve Wrap(ISketchCurve subject)
        {
            return DocObjectHelper.CreateWrapper<DesignCurve>(subject, s => new DesignCurve((ISketchCurve)s));
        }

        internal static ICollection<DesignCurve> Wrap(ICollection<ISketchCurve> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static ISketchCurve Unwrap(string argName, DesignCurve wrapper)
        {
            return (ISketchCurve)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<ISketchCurve> Unwrap(string argName, ICollection<DesignCurve> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
