using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// Wrapper of a sketch curve occurrence as a design curve (as V17's): Wrap gives the one wrapper
    /// of the subject (the master wrapper for a master curve), Unwrap its sketch curve (a deleted one
    /// throws under the argument name).
    /// </summary>
    internal class DesignCurveGeneral : DocObjectGeneral, IDesignCurve
    {
        internal DesignCurveGeneral(ISketchCurve subject)
            : base(subject)
        {
        }

        private ISketchCurve Subject
        {
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// Transforms the curve (as DesignCurve's).
        /// </summary>
        public void Transform(Geometry.Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                Subject.Transform(Geometry.Matrix.Unwrap("trans", trans));
            });
        }

        internal static IDesignCurve Wrap(ISketchCurve subject)
        {
            if (!(subject is IOccurrence))
                return DesignCurve.Wrap(subject);
            return DocObjectHelper.CreateWrapper<IDesignCurve>(subject, s => new DesignCurveGeneral((ISketchCurve)s));
        }

        internal static ICollection<IDesignCurve> Wrap(ICollection<ISketchCurve> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static ISketchCurve Unwrap(string argName, IDesignCurve wrapper)
        {
            return (ISketchCurve)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static ICollection<ISketchCurve> Unwrap(string argName, ICollection<IDesignCurve> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
