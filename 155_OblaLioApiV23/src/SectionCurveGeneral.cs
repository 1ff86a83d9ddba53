using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using SectionCurveOcc = OblaLio.Sketch.ISectionCurveOcc;
using OblaLio.Sketch;
using WireCurveOcc = OblaLio.Sketch.ISketchCurveOcc;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wraps a section curve occurrence; members narrow the wire curve base results to section
    /// curve types.
    /// </summary>
    internal  class SectionCurveGeneral : WireCurveGeneral, ISectionCurve
    {
        #region Constructor & Destructor
        internal SectionCurveGeneral(SectionCurveOcc subject) : base(subject) { }

        #endregion
        #region Internal Members

        private SectionCurveOcc Subject
        {
            get
            {
                // Goes through the static Unwrap with "this" as the argument name.
                return (SectionCurveOcc)Unwrap("this", this);
            }
        }
        #endregion

        #region Internal Static Methods
        /// <summary>
        /// Delegates to the wire curve wrapping and casts the result, so the creator registered for
        /// section curve occurrences must produce an ISectionCurve.
        /// </summary>
        internal static new ISectionCurve Wrap(OblaLio.Sketch.ISectionCurve subject)
        {
            return (ISectionCurve)WireCurveGeneral.Wrap(subject);
        }

        /// <summary>
        /// Each element is wrapped by the single-item overload and the result is returned as an
        /// array.
        /// </summary>
        internal static new ICollection<ISectionCurve> Wrap(ICollection<OblaLio.Sketch.ISectionCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new IList<ISectionCurve> Wrap(IList<OblaLio.Sketch.ISectionCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new OblaLio.Sketch.ISectionCurve Unwrap(string argName, ISectionCurve wrapper)
        {
            return (OblaLio.Sketch.ISectionCurve)WireCurveGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region ISectionCurve Members
        public Moniker<ISectionCurve> Moniker
        {
            get { return global::OblaLio.Api.V23.Moniker<ISectionCurve>.GetMoniker(Subject); }
        }

        /// <summary>
        /// Casts the base original to the section curve interface.
        /// </summary>
        public new ISectionCurve Original
        {
            get { return (ISectionCurve)base.Original; }
        }

        public new SectionCurve Master
        {
            get { return (SectionCurve)base.Master; }
        }

        public new ISectionCurve GetOccurrence(IList<Instance> instancePath)
        {
            return (ISectionCurve)base.GetOccurrence(instancePath);
        }

        public new ISectionCurve GetOccurrence(Instance instance)
        {
            return (ISectionCurve)base.GetOccurrence(instance);
        }

        public new ISectionCurve GetOccurrence(IDocObject companionOcc)
        {
            return (ISectionCurve)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// The face is read under read access on any thread and wrapped as a general face.
        /// </summary>
        public IDesignFace Face
        {
            get
            {
                return RemoteObject.Result(global::OblaLio.Api.V23.RemoteObject.Access.Read, global::OblaLio.Api.V23.RemoteObject.UseThread.Any,
                    () => DesignFaceGeneral.Wrap(Subject.Face));
            }
        }

        public new ISection Parent
        {
            get { return (ISection)base.Parent; }
        }
        #endregion

        #region Creator

        /// <summary>
        /// Registers this creator for section curve occurrences, so wrapping one yields a
        /// SectionCurveGeneral.
        /// </summary>
        [OblaLio.Extension(typeof(OblaLio.Sketch.ISectionCurveOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new SectionCurveGeneral((OblaLio.Sketch.ISectionCurveOcc)subject);
            }
        }
        #endregion
    }
}
