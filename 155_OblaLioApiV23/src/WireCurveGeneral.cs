using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Drawing;
using SketchCurveOcc = OblaLio.Sketch.ISketchCurveOcc;
using OblaLio.Sketch;
using ITrimmedCurve = OblaLio.Api.V23.Geometry.ITrimmedCurve;
using TrimmedCurve = OblaLio.Api.V23.Geometry.TrimmedCurve;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wraps a sketch curve occurrence and exposes its trimmed curve as the shape for every shape
    /// interface.
    /// </summary>
    internal  class WireCurveGeneral : DocObjectGeneral, IWireCurve
    {
        #region Constructor & Destructor
        internal WireCurveGeneral(SketchCurveOcc subject) : base(subject) { }
        #endregion

        #region Internal Members
        internal new SketchCurveOcc RawSubject
        {
            get { return (SketchCurveOcc)base.RawSubject; }
        }

        private SketchCurveOcc Subject
        {
            get
            {
                return (SketchCurveOcc)Unwrap("this", this);
            }
        }
        #endregion

        #region Internal Static Methods
        /// <summary>
        /// Wraps through the general registry and casts the result to IWireCurve.
        /// </summary>
        internal static new IWireCurve Wrap(OblaLio.Sketch.ISketchCurve subject)
        {
            return (IWireCurve)DocObjectGeneral.Wrap(subject);
        }

        internal static new ICollection<IWireCurve> Wrap(ICollection<OblaLio.Sketch.ISketchCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new IList<IWireCurve> Wrap(IList<OblaLio.Sketch.ISketchCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        /// <summary>
        /// Casts the result of the base unwrap to the sketch curve type.
        /// </summary>
        internal static new OblaLio.Sketch.ISketchCurve Unwrap(string argName, IWireCurve wrapper)
        {
            return (OblaLio.Sketch.ISketchCurve)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static new ICollection<OblaLio.Sketch.ISketchCurve> Unwrap(string argName, ICollection<IWireCurve> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static new IList<OblaLio.Sketch.ISketchCurve> Unwrap(string argName, IList<IWireCurve> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        #endregion

        #region IWireCurve Members
        /// <summary>
        /// The moniker is built from the unwrapped subject.
        /// </summary>
        public Moniker<IWireCurve> Moniker
        {
            get { return global::OblaLio.Api.V23.Moniker<IWireCurve>.GetMoniker(Subject); }
        }

        public new IWireCurve Original
        {
            get { return (IWireCurve)base.Original; }
        }

        /// <summary>
        /// Casts the base master to the master wire curve wrapper.
        /// </summary>
        public new WireCurve Master
        {
            get { return (WireCurve)base.Master; }
        }

        public new IWireCurve GetOccurrence(IList<Instance> instancePath)
        {
            return (IWireCurve)base.GetOccurrence(instancePath);
        }

        public new IWireCurve GetOccurrence(Instance instance)
        {
            return (IWireCurve)base.GetOccurrence(instance);
        }

        public new IWireCurve GetOccurrence(IDocObject companionOcc)
        {
            return (IWireCurve)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Read under read access on any thread; the trimmed curve is wrapped on each call.
        /// </summary>
        public ITrimmedCurve Shape
        {
            get
            {
                return RemoteObject.Result(global::OblaLio.Api.V23.RemoteObject.Access.Read, global::OblaLio.Api.V23.RemoteObject.UseThread.Any,
                    () => TrimmedCurve.Wrap(Subject.TrimmedCurve));
            }
        }

        /// <summary>
        /// The explicit shape interfaces all return the same trimmed curve as Shape.
        /// </summary>
        ITrimmedGeometry IHasTrimmedGeometry.Shape
        {
            get { return Shape; }
        }

        IShape IHasShape.Shape
        {
            get { return Shape; }
        }

        ICurveShape IHasCurveShape.Shape
        {
            get { return Shape; }
        }
        #endregion

        #region Creator

        /// <summary>
        /// Registers this creator for sketch curve occurrences.
        /// </summary>
        [OblaLio.Extension(typeof(OblaLio.Sketch.ISketchCurveOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new WireCurveGeneral((OblaLio.Sketch.ISketchCurveOcc)subject);
            }
        }
        #endregion
    }
}
