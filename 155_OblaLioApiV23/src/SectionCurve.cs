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
    /// Master wrapper for a section curve; its interface members return itself as master and null
    /// as original.
    /// </summary>
    public class SectionCurve : WireCurve, ISectionCurve
    {
        #region Constructor & Destructor
        internal SectionCurve(OblaLio.Sketch.ISectionCurve subject) : base(subject) { }
        #endregion

        #region Internal Members

        /// <summary>
        /// Unwraps through the static overload with "this" as the argument name.
        /// </summary>
        private OblaLio.Sketch.ISectionCurve Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }
        #endregion

        #region Internal Static Methods
        /// <summary>
        /// Wraps through the document object registry; the cast requires the registered creator to
        /// build a SectionCurve.
        /// </summary>
        internal static new SectionCurve Wrap(OblaLio.Sketch.ISectionCurve subject)
        {
            return (SectionCurve)DocObject.Wrap(subject);
        }

        internal static new IList<SectionCurve> Wrap(IList<OblaLio.Sketch.ISectionCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new OblaLio.Sketch.ISectionCurve Unwrap(string argName, SectionCurve wrapper)
        {
            // Casts the base unwrap result to the sketch section curve type.
            return (OblaLio.Sketch.ISectionCurve)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        #region ISectionCurve Members
        /// <summary>
        /// The public moniker is typed on the class, and the explicit interface member returns the
        /// interface-typed one.
        /// </summary>
        public Moniker<SectionCurve> Moniker
        {
            get { return global::OblaLio.Api.V23.Moniker<SectionCurve>.GetMoniker(Subject); }
        }

        Moniker<ISectionCurve> ISectionCurve.Moniker
        {
            get { return global::OblaLio.Api.V23.Moniker<ISectionCurve>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A master is its own master.
        /// </summary>
        SectionCurve ISectionCurve.Master
        {
            get { return this; }
        }

        /// <summary>
        /// A master has no original, so this returns null.
        /// </summary>
        ISectionCurve ISectionCurve.Original
        {
            get { return null; }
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
        /// Returns the concrete face wrapper; the interface member exposes it as IDesignFace.
        /// </summary>
        public DesignFace Face
        {
            get
            {
                return RemoteObject.Result(global::OblaLio.Api.V23.RemoteObject.Access.Read, global::OblaLio.Api.V23.RemoteObject.UseThread.Any,
                    () => DesignFace.Wrap(Subject.Face));
            }
        }

        IDesignFace ISectionCurve.Face
        {
            get { return Face; }
        }

        /// <summary>
        /// Casts the base parent to Section.
        /// </summary>
        public new Section Parent
        {
            get { return (Section)base.Parent; }
        }

        ISection ISectionCurve.Parent
        {
            get { return Parent; }
        }
        #endregion

        #region Creator

        /// <summary>
        /// Registers this creator for master section curves, as opposed to occurrences.
        /// </summary>
        [OblaLio.Extension(typeof(OblaLio.Sketch.ISectionCurve))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new SectionCurve((OblaLio.Sketch.ISectionCurve)subject);
            }
        }
        #endregion
    }
}
