using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Occurrence-side surface finish wrapper; identity members defer to the base class and finish
    /// data to the master.
    /// </summary>
    internal class SurfaceFinishGeneral : DocObjectGeneral, ISurfaceFinish
    {
        internal SurfaceFinishGeneral(ISurfaceFinishOcc subject)
            : base(subject)
        {
        }

        private ISurfaceFinishOcc Subject => (ISurfaceFinishOcc) Unwrap("this", this);

        internal static new OblaLio.Annotations.ISurfaceFinish Unwrap(string argName, ISurfaceFinish wrapper) => (OblaLio.Annotations.ISurfaceFinish) DocObjectGeneral.Unwrap(argName, wrapper);
        

        #region ISurfaceFinish Members

        public new Moniker<ISurfaceFinish> Moniker => Moniker<ISurfaceFinish>.GetMoniker(Subject);

        public new ISurfaceFinish Original => (ISurfaceFinish) base.Original;

        public new SurfaceFinish Master => (SurfaceFinish) base.Master;

        public new ISurfaceFinish GetOccurrence(IList<Instance> instancePath) =>
            (ISurfaceFinish) base.GetOccurrence(instancePath);

        public new ISurfaceFinish GetOccurrence(Instance instance) =>
            (ISurfaceFinish) base.GetOccurrence(instance);

        public new ISurfaceFinish GetOccurrence(IDocObject companionOcc) =>
            (ISurfaceFinish) base.GetOccurrence(companionOcc);

        public new IAnnotationParent Parent => (IAnnotationParent) base.Parent;

        /// <summary>
        /// Type and Parameters read from the master, so all occurrences of one finish report the
        /// same values.
        /// </summary>
        public SurfaceFinishType Type => Master.Type;

        public ICollection<SurfaceFinishParameter> Parameters => Master.Parameters;

        #endregion

        /// <summary>
        /// Registers this wrapper for ISurfaceFinishOcc subjects so the wrapper engine builds it
        /// for occurrences.
        /// </summary>
        [Extension(typeof(ISurfaceFinishOcc))]
        internal sealed class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject) => new SurfaceFinishGeneral((ISurfaceFinishOcc) subject);
        }
    }
}
