using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A section curve seen through an occurrence.
    /// </summary>
    internal class SectionCurveGeneral : WireCurveGeneral, ISectionCurve
    {
        internal SectionCurveGeneral(OblaLio.Sketch.ISectionCurveOcc subject) : base(subject) { }

        internal new OblaLio.Sketch.ISectionCurveOcc RawSubject { get { return (OblaLio.Sketch.ISectionCurveOcc)base.RawSubject; } }

        OblaLio.Sketch.ISectionCurveOcc Subject { get { return (OblaLio.Sketch.ISectionCurveOcc)Unwrap("this", (ISectionCurve)this); } }

        #region Static Members

        internal static ISectionCurve Wrap(OblaLio.Sketch.ISectionCurve subject)
        {
            return (ISectionCurve)WireCurveGeneral.Wrap(subject);
        }

        internal static ICollection<ISectionCurve> Wrap(ICollection<OblaLio.Sketch.ISectionCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<ISectionCurve> Wrap(IList<OblaLio.Sketch.ISectionCurve> subjects)
        {
            return CollectionHelper.ToArray((ICollection<OblaLio.Sketch.ISectionCurve>)subjects, Wrap);
        }

        internal static OblaLio.Sketch.ISectionCurve Unwrap(string argName, ISectionCurve wrapper)
        {
            return (OblaLio.Sketch.ISectionCurve)WireCurveGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region ISectionCurve Members

        public new Moniker<ISectionCurve> Moniker { get { return Moniker<ISectionCurve>.GetMoniker(Subject); } }

        public new ISectionCurve Original { get { return (ISectionCurve)base.Original; } }

        public new SectionCurve Master { get { return (SectionCurve)base.Master; } }

        public new ISectionCurve GetOccurrence(IList<Instance> instancePath) { return (ISectionCurve)base.GetOccurrence(instancePath); }

        public new ISectionCurve GetOccurrence(Instance instance) { return (ISectionCurve)base.GetOccurrence(instance); }

        public new ISectionCurve GetOccurrence(IDocObject companionOcc) { return (ISectionCurve)base.GetOccurrence(companionOcc); }

        public IDesignFace Face
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignFaceGeneral.Wrap(Subject.Face); }); }
        }

        public new ISection Parent { get { return (ISection)base.Parent; } }

        #endregion

        [Extension(typeof(OblaLio.Sketch.ISectionCurveOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new SectionCurveGeneral((OblaLio.Sketch.ISectionCurveOcc)subject);
            }
        }
    }
}
