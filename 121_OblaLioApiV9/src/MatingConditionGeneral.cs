using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A mating condition seen through an occurrence of its part.
    /// </summary>
    internal class MatingConditionGeneral : DocObjectGeneral, IMatingCondition
    {
        private static readonly RigidConditionGeneral.Creator rigidCreator = new RigidConditionGeneral.Creator();
        private static readonly FrameConditionGeneral.Creator frameCreator = new FrameConditionGeneral.Creator();
        private static readonly TangentConditionGeneral.Creator tangentCreator = new TangentConditionGeneral.Creator();
        private static readonly OrientConditionGeneral.Creator orientCreator = new OrientConditionGeneral.Creator();
        private static readonly AnchorConditionGeneral.Creator anchorCreator = new AnchorConditionGeneral.Creator();
        private static readonly AlignConditionGeneral.Creator alignCreator = new AlignConditionGeneral.Creator();
        private static readonly GearConditionGeneral.Creator gearCreator = new GearConditionGeneral.Creator();

        internal MatingConditionGeneral(OblaLio.IMatingConditionOcc subject) : base(subject) { }

        internal new OblaLio.IMatingConditionOcc RawSubject { get { return (OblaLio.IMatingConditionOcc)base.RawSubject; } }

        OblaLio.IMatingConditionOcc Subject { get { return (OblaLio.IMatingConditionOcc)Unwrap("this", this); } }

        #region Static Members

        internal static IMatingCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (IMatingCondition)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IMatingCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<IMatingCondition> Wrap(IList<OblaLio.IMatingCondition> subjects)
        {
            return CollectionHelper.ToArray((ICollection<OblaLio.IMatingCondition>)subjects, Wrap);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, IMatingCondition wrapper)
        {
            return (OblaLio.IMatingCondition)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IMatingCondition Members

        public new Moniker<IMatingCondition> Moniker { get { return Moniker<IMatingCondition>.GetMoniker(Subject); } }

        public new IMatingCondition Original { get { return (IMatingCondition)base.Original; } }

        public new MatingCondition Master { get { return (MatingCondition)base.Master; } }

        public new IMatingCondition GetOccurrence(IList<Instance> instancePath) { return (IMatingCondition)base.GetOccurrence(instancePath); }

        public new IMatingCondition GetOccurrence(Instance instance) { return (IMatingCondition)base.GetOccurrence(instance); }

        public new IMatingCondition GetOccurrence(IDocObject companionOcc) { return (IMatingCondition)base.GetOccurrence(companionOcc); }

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        public bool IsEnabled
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsEnabled; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.IsEnabled = value; }); }
        }

        public bool IsSatisfied
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsSatisfied; }); }
        }

        #endregion

        /// <summary>
        /// The wrapper class is chosen from the condition's type, so an occurrence gets the
        /// wrapper of its kind; any other kind gets the plain general wrapper.
        /// </summary>
        [Extension(typeof(OblaLio.IMatingConditionOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                OblaLio.IMatingConditionOcc occ = (OblaLio.IMatingConditionOcc)subject;
                switch ((MatingConditionType)((OblaLio.IMatingCondition)occ).Type)
                {
                    case MatingConditionType.Rigid:
                        return rigidCreator.CreateWrapper(occ);
                    case MatingConditionType.Anchor:
                        return anchorCreator.CreateWrapper(occ);
                    case MatingConditionType.Align:
                        return alignCreator.CreateWrapper(occ);
                    case MatingConditionType.Gear:
                        return gearCreator.CreateWrapper(occ);
                    case MatingConditionType.Frame:
                        return frameCreator.CreateWrapper(occ);
                    case MatingConditionType.Tangent:
                        return tangentCreator.CreateWrapper(occ);
                    case MatingConditionType.Orient:
                        return orientCreator.CreateWrapper(occ);
                    default:
                        return new MatingConditionGeneral(occ);
                }
            }
        }
    }
}
