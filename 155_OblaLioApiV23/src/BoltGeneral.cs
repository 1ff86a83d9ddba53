using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wraps a bolt occurrence; master and occurrence are told apart as for the other doc objects,
    /// and the layer, which is kept on the master, is read and set through it.
    /// </summary>
    internal class BoltGeneral : DocObjectGeneral, IBolt
    {
        internal BoltGeneral(OblaLio.IBoltOcc subject)
            : base(subject)
        {
        }

        OblaLio.IBoltOcc Subject
        {
            // Unwraps through the static helper so errors name "this" as the argument.
            get { return (OblaLio.IBoltOcc)Unwrap("this", this); }
        }

        public Moniker<IBolt> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<IBolt>.GetMoniker(Subject); }
        }

        public new IBolt Original
        {
            get { return (IBolt)base.Original; }
        }

        public new Bolt Master
        {
            // The master of a bolt occurrence is wrapped by the master class.
            get { return (Bolt)base.Master; }
        }

        public new IBolt GetOccurrence(IList<Instance> instancePath)
        {
            return (IBolt)base.GetOccurrence(instancePath);
        }

        public new IBolt GetOccurrence(Instance instance)
        {
            return (IBolt)base.GetOccurrence(instance);
        }

        public new IBolt GetOccurrence(IDocObject companionOcc)
        {
            return (IBolt)base.GetOccurrence(companionOcc);
        }

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        /// <summary>
        /// Layer data lives on the master, so the visibility interface is given the master rather
        /// than this occurrence.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return Master; }
        }

        public bool? GetVisibility(IAppearanceContext context)
        {
            // Visibility is read and written on the occurrence itself, so it can differ between
            // occurrences.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => VisibilityHelper.GetVisible(Subject, context));
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                () => VisibilityHelper.SetVisible(Subject, context, visible));
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => VisibilityHelper.IsVisible(Subject, context));
        }

        public Layer Layer
        {
            get { return Master.Layer; }
            set { Master.Layer = value; }
        }

        public bool? DefaultVisibility
        {
            get { return Master.DefaultVisibility; }
        }

        /// <summary>
        /// Registered for IBoltOcc so occurrences get this wrapper rather than the master class.
        /// </summary>
        [Extension(typeof(OblaLio.IBoltOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new BoltGeneral((OblaLio.IBoltOcc)subject);
            }
        }
    }
}
