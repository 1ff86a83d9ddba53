using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A curve of a cross-section: where the section's plane cuts one face of the body.
    /// </summary>
    public class SectionCurve : WireCurve, ISectionCurve
    {
        internal SectionCurve(OblaLio.Sketch.ISectionCurve subject) : base(subject) { }

        OblaLio.Sketch.ISectionCurve Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static SectionCurve Wrap(OblaLio.Sketch.ISectionCurve subject)
        {
            return (SectionCurve)DocObject.Wrap(subject);
        }

        internal static ICollection<SectionCurve> Wrap(ICollection<OblaLio.Sketch.ISectionCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<SectionCurve> Wrap(IList<OblaLio.Sketch.ISectionCurve> subjects)
        {
            return CollectionHelper.ToArray((ICollection<OblaLio.Sketch.ISectionCurve>)subjects, Wrap);
        }

        internal static OblaLio.Sketch.ISectionCurve Unwrap(string argName, SectionCurve wrapper)
        {
            return (OblaLio.Sketch.ISectionCurve)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        #region ISectionCurve Members

        public new Moniker<SectionCurve> Moniker { get { return Moniker<SectionCurve>.GetMoniker(Subject); } }

        Moniker<ISectionCurve> ISectionCurve.Moniker { get { return Moniker<ISectionCurve>.GetMoniker(Subject); } }

        /// <summary>
        /// A design section curve is its own master.
        /// </summary>
        SectionCurve ISectionCurve.Master { get { return this; } }

        /// <summary>
        /// A design section curve is no occurrence, so it has no original.
        /// </summary>
        ISectionCurve ISectionCurve.Original { get { return null; } }

        public new ISectionCurve GetOccurrence(IList<Instance> instancePath) { return (ISectionCurve)base.GetOccurrence(instancePath); }

        public new ISectionCurve GetOccurrence(Instance instance) { return (ISectionCurve)base.GetOccurrence(instance); }

        public new ISectionCurve GetOccurrence(IDocObject companionOcc) { return (ISectionCurve)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The face the curve was cut from.
        /// </summary>
        public DesignFace Face
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignFace.Wrap(Subject.Face); }); }
        }

        IDesignFace ISectionCurve.Face { get { return Face; } }

        public new Section Parent { get { return (Section)base.Parent; } }

        ISection ISectionCurve.Parent { get { return Parent; } }

        #endregion

        [Extension(typeof(OblaLio.Sketch.ISectionCurve))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new SectionCurve((OblaLio.Sketch.ISectionCurve)subject);
            }
        }
    }
}
