using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A condition between two instances of geometric objects, which limits their relative movement.
    /// </summary>
    public class MatingCondition : DocObject, IMatingCondition
    {
        internal MatingCondition(OblaLio.IMatingCondition subject) : base(subject) { }

        OblaLio.IMatingCondition Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static MatingCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (MatingCondition)DocObject.Wrap(subject);
        }

        internal static ICollection<MatingCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<MatingCondition> Wrap(IList<OblaLio.IMatingCondition> subjects)
        {
            return CollectionHelper.ToArray((ICollection<OblaLio.IMatingCondition>)subjects, Wrap);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, MatingCondition wrapper)
        {
            return (OblaLio.IMatingCondition)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        #region IMatingCondition Members

        public new Moniker<MatingCondition> Moniker { get { return Moniker<MatingCondition>.GetMoniker(Subject); } }

        Moniker<IMatingCondition> IMatingCondition.Moniker { get { return Moniker<IMatingCondition>.GetMoniker(Subject); } }

        /// <summary>
        /// A condition in its part is its own master.
        /// </summary>
        MatingCondition IMatingCondition.Master { get { return this; } }

        /// <summary>
        /// A master has no original. Only occurrence wrappers report one.
        /// </summary>
        IMatingCondition IMatingCondition.Original { get { return null; } }

        public new IMatingCondition GetOccurrence(IList<Instance> instancePath) { return (IMatingCondition)base.GetOccurrence(instancePath); }

        public new IMatingCondition GetOccurrence(Instance instance) { return (IMatingCondition)base.GetOccurrence(instance); }

        public new IMatingCondition GetOccurrence(IDocObject companionOcc) { return (IMatingCondition)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The part that holds the condition.
        /// </summary>
        public new Part Parent
        {
            get { return (Part)base.Parent; }
        }

        IPart IMatingCondition.Parent
        {
            get { return Parent; }
        }

        public bool IsEnabled
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsEnabled; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.IsEnabled = value; }); }
        }

        /// <summary>
        /// Whether the condition is met by what the components are frozen to.
        /// </summary>
        public bool IsSatisfied
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsSatisfied; }); }
        }

        #endregion

        /// <summary>
        /// One creator per condition kind, shared by every wrap.
        /// </summary>
        private static readonly RigidCondition.Creator rigidCreator = new RigidCondition.Creator();
        private static readonly FrameCondition.Creator frameCreator = new FrameCondition.Creator();
        private static readonly TangentCondition.Creator tangentCreator = new TangentCondition.Creator();
        private static readonly OrientCondition.Creator orientCreator = new OrientCondition.Creator();
        private static readonly AnchorCondition.Creator anchorCreator = new AnchorCondition.Creator();
        private static readonly AlignCondition.Creator alignCreator = new AlignCondition.Creator();
        private static readonly GearCondition.Creator gearCreator = new GearCondition.Creator();

        /// <summary>
        /// Picks the wrapper class from the condition's type; any other kind gets a plain
        /// MatingCondition.
        /// </summary>
        [Extension(typeof(OblaLio.IMatingCondition))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                OblaLio.IMatingCondition obj = (OblaLio.IMatingCondition)subject;
                switch ((MatingConditionType)obj.Type)
                {
                    default:
                        return new MatingCondition(obj);
                    case MatingConditionType.Frame:
                        return frameCreator.CreateWrapper(obj);
                    case MatingConditionType.Tangent:
                        return tangentCreator.CreateWrapper(obj);
                    case MatingConditionType.Orient:
                        return orientCreator.CreateWrapper(obj);
                    case MatingConditionType.Rigid:
                        return rigidCreator.CreateWrapper(obj);
                    case MatingConditionType.Anchor:
                        return anchorCreator.CreateWrapper(obj);
                    case MatingConditionType.Align:
                        return alignCreator.CreateWrapper(obj);
                    case MatingConditionType.Gear:
                        return gearCreator.CreateWrapper(obj);
                }
            }
        }
    }
}
