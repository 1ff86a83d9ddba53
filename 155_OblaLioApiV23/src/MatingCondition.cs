using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents a condition between two instances of geometric objects, which limits their relative movement.
    /// </summary>
    public class MatingCondition : DocObject, IMatingCondition
    {
        /// <summary>
        /// Internal so that wrappers are built only through the creators and Wrap.
        /// </summary>
        internal MatingCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }

        private OblaLio.IMatingCondition Subject
        {
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// Goes through DocObject.Wrap, so the registered creator picks the concrete class.
        /// </summary>
        internal static MatingCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (MatingCondition) DocObject.Wrap(subject);
        }

        internal static ICollection<MatingCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.IMatingCondition, MatingCondition>(subjects, Wrap);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, MatingCondition wrapper)
        {
            return (OblaLio.IMatingCondition) DocObject.Unwrap(argName, wrapper);
        }

        Moniker<IMatingCondition> IMatingCondition.Moniker
        {
            get { return Moniker<IMatingCondition>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A MatingCondition wrapper is the master itself, so Master returns this.
        /// </summary>
        MatingCondition IMatingCondition.Master
        {
            get { return this; }
        }

        /// <summary>
        /// Returns the instance of this object whose parent has the specified instance path.
        /// </summary>
        public new IMatingCondition GetOccurrence(IList<Instance> instancePath)
        {
            return (IMatingCondition) base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Returns the instance of this object whose parent has the specified instance path.
        /// </summary>
        public new IMatingCondition GetOccurrence(Instance instance)
        {
            return (IMatingCondition) base.GetOccurrence(instance);
        }

        /// <summary>
        /// Returns the instance of this object that shares the specified parent instance.
        /// </summary>
        public new IMatingCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IMatingCondition) base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Gets the part that contains the object.
        /// </summary>
        public new Part Parent
        {
            // A mating condition's parent is always a part.
            get { return (Part) base.Parent; }
        }

        IPart IMatingCondition.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// Picks the wrapper class from the condition's type: a tangent condition gets a
        /// TangentCondition, any other kind a plain MatingCondition.
        /// </summary>
        [Extension(typeof(OblaLio.IMatingCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                OblaLio.IMatingCondition obj = (OblaLio.IMatingCondition) subject;
                switch ((MatingConditionType) obj.Type)
                {
                    case MatingConditionType.Tangent:
                        return new TangentCondition(obj);
                    default:
                        return new MatingCondition(obj);
                }
            }
        }
    }
}
