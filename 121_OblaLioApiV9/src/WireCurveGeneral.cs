using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A sketch curve seen through an occurrence: the base of <see cref="DesignCurveGeneral"/>.
    /// </summary>
    internal class WireCurveGeneral : DocObjectGeneral, IWireCurve
    {
        internal WireCurveGeneral(ISketchCurveOcc subject) : base(subject) { }

        internal new ISketchCurveOcc RawSubject { get { return (ISketchCurveOcc)base.RawSubject; } }

        ISketchCurveOcc Subject { get { return (ISketchCurveOcc)Unwrap("this", this); } }

        #region Static Members

        internal static IWireCurve Wrap(ISketchCurve subject)
        {
            return (IWireCurve)DocObjectGeneral.Wrap(subject);
        }

        internal static ISketchCurve Unwrap(string argName, IWireCurve wrapper)
        {
            return (ISketchCurve)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IWireCurve Members

        public Moniker<IWireCurve> Moniker { get { return Moniker<IWireCurve>.GetMoniker(Subject); } }

        public new IWireCurve Original { get { return (IWireCurve)base.Original; } }

        public new WireCurve Master { get { return (WireCurve)base.Master; } }

        public new IWireCurve GetOccurrence(IList<Instance> instancePath) { return (IWireCurve)base.GetOccurrence(instancePath); }

        public new IWireCurve GetOccurrence(Instance instance) { return (IWireCurve)base.GetOccurrence(instance); }

        public new IWireCurve GetOccurrence(IDocObject companionOcc) { return (IWireCurve)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The trimmed curve of the occurrence, in the occurrence's space.
        /// </summary>
        public ITrimmedCurve Shape
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return TrimmedCurve.Wrap(Subject.TrimmedCurve); }); }
        }

        ITrimmedGeometry IHasTrimmedGeometry.Shape { get { return Shape; } }

        IShape IHasShape.Shape { get { return Shape; } }

        ICurveShape IHasCurveShape.Shape { get { return Shape; } }

        #endregion

        [Extension(typeof(ISketchCurveOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new WireCurveGeneral((ISketchCurveOcc)subject);
            }
        }
    }
}
