using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A curve of a sketch in a part, plane or sheet: the base of <see cref="DesignCurve"/>.
    /// </summary>
    public class WireCurve : DocObject, IWireCurve
    {
        internal WireCurve(OblaLio.Sketch.ISketchCurve subject) : base(subject) { }

        OblaLio.Sketch.ISketchCurve Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static WireCurve Wrap(OblaLio.Sketch.ISketchCurve subject)
        {
            return (WireCurve)DocObject.Wrap(subject);
        }

        internal static ICollection<WireCurve> Wrap(ICollection<OblaLio.Sketch.ISketchCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.Sketch.ISketchCurve Unwrap(string argName, WireCurve wrapper)
        {
            return (OblaLio.Sketch.ISketchCurve)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        #region IWireCurve Members

        public new Moniker<WireCurve> Moniker { get { return Moniker<WireCurve>.GetMoniker(Subject); } }

        Moniker<IWireCurve> IWireCurve.Moniker { get { return Moniker<IWireCurve>.GetMoniker(Subject); } }

        /// <summary>
        /// A design-side curve is its own master.
        /// </summary>
        WireCurve IWireCurve.Master { get { return this; } }

        /// <summary>
        /// A design-side curve is no occurrence, so it has no original.
        /// </summary>
        IWireCurve IWireCurve.Original { get { return null; } }

        public new IWireCurve GetOccurrence(IList<Instance> instancePath) { return (IWireCurve)base.GetOccurrence(instancePath); }

        public new IWireCurve GetOccurrence(Instance instance) { return (IWireCurve)base.GetOccurrence(instance); }

        public new IWireCurve GetOccurrence(IDocObject companionOcc) { return (IWireCurve)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The trimmed curve of the sketch curve.
        /// </summary>
        public ITrimmedCurve Shape
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return TrimmedCurve.Wrap(Subject.TrimmedCurve); }); }
        }

        ITrimmedGeometry IHasTrimmedGeometry.Shape { get { return Shape; } }

        IShape IHasShape.Shape { get { return Shape; } }

        ICurveShape IHasCurveShape.Shape { get { return Shape; } }

        #endregion

        [Extension(typeof(OblaLio.Sketch.ISketchCurve))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new WireCurve((OblaLio.Sketch.ISketchCurve)subject);
            }
        }
    }
}
