using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Collections;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Represents a Condition that Links two components with the same relative rigid-body motion.
    /// </summary>
    /// <heavy>IMatingCondition</heavy>
    public class RigidCondition : MatingCondition, IRigidCondition
    {
        /// <summary>
        /// Only the Creator below and the static helpers build instances, so every RigidCondition
        /// wraps an IMatingCondition from the kernel.
        /// </summary>
        internal RigidCondition(OblaLio.IMatingCondition subject) : base(subject)
        {
        }
       
        OblaLio.IMatingCondition Subject
        {
            // Each call unwraps afresh; "this" is the argument name reported if unwrapping fails.
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// The cast assumes the base wrapper cache returns a RigidCondition for this subject; a
        /// mating condition wrapped as another type would throw InvalidCastException here.
        /// </summary>
        internal static new RigidCondition Wrap(OblaLio.IMatingCondition subject) { return (RigidCondition)MatingCondition.Wrap(subject); }
        /// <summary>
        /// Copies into a new array, so later changes to the source collection are not reflected in
        /// the result.
        /// </summary>
        internal static new ICollection<RigidCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects) { return subjects.ToArray<OblaLio.IMatingCondition, RigidCondition>(Wrap); }
        internal static new IList<RigidCondition> Wrap(IList<OblaLio.IMatingCondition> subjects) { return ((ICollection<OblaLio.IMatingCondition>)subjects).ToArray<OblaLio.IMatingCondition, RigidCondition>(Wrap); }
        /// <summary>
        /// Delegates to the base unwrap; the new overload only narrows the parameter type.
        /// </summary>
        internal static new OblaLio.IMatingCondition Unwrap(string argName, RigidCondition wrapper) { return MatingCondition.Unwrap(argName, wrapper); }
        internal static new ICollection<OblaLio.IMatingCondition> Unwrap(string argName, ICollection<RigidCondition> wrappers) { return wrappers.ToArray<RigidCondition, OblaLio.IMatingCondition>(wrapper => Unwrap(argName, wrapper)); }
        internal static new IList<OblaLio.IMatingCondition> Unwrap(string argName, IList<RigidCondition> wrappers) { return ((ICollection<RigidCondition>)wrappers).ToArray<RigidCondition, OblaLio.IMatingCondition>(wrapper => Unwrap(argName, wrapper)); }

        #region ISpId<RigidCondition> Members
        /// <summary>
        /// Gets a moniker referring to this instance.
        /// </summary>
        new public Moniker<RigidCondition> Moniker { get { return OblaLio.Api.V19.Moniker<RigidCondition>.GetMoniker(Subject); } }
        #endregion

        #region ISpId<IRigidCondition> Members
        /// <summary>
        /// Gets a moniker referring to this instance.
        /// </summary>
        Moniker<IRigidCondition> IRigidCondition.Moniker { get { return OblaLio.Api.V19.Moniker<IRigidCondition>.GetMoniker(Subject); } }
        #endregion

        #region IRigidCondition VirtualMembers

        /// <summary>
        /// A RigidCondition of this class is always its own master, so Master returns this and
        /// Original is null.
        /// </summary>
        RigidCondition IRigidCondition.Master
        { 
            get { return this; }
        }

        IRigidCondition IRigidCondition.Original
        { 
            get { return null; }
        }

        /// <summary>
        /// These casts rely on the base occurrence lookup returning an object that implements
        /// IRigidCondition when the master is rigid.
        /// </summary>
        new public IRigidCondition GetOccurrence(IList<Instance> instancePath) { return (IRigidCondition)base.GetOccurrence(instancePath); }
        new public IRigidCondition GetOccurrence(Instance instance) { return (IRigidCondition)base.GetOccurrence(instance); }
        new public IRigidCondition GetOccurrence(IDocObject companionOcc) { return (IRigidCondition)base.GetOccurrence(companionOcc); }
  

        #endregion

        /// <summary>
        /// Creation is routed through a shared singleton, so both Create overloads build conditions
        /// the same way.
        /// </summary>
        static MatingConditionStatic Static { get { return MatingConditionStatic.Instance; } }
        /// <summary>
        /// Creates a RigidCondition that links the components.
        /// </summary>
        /// <param name="parent">
        /// The Part that will contain the created Link.
        /// </param>
        /// <param name="componentA">Link connects the same relative motion between ComponentA and ComponentB.</param>
        /// <param name="componentB">Link connects the same relative motion between ComponentA and ComponentB.</param>
        public static RigidCondition Create(Part parent, Component componentA, Component componentB)
        {
            // The concrete overload casts the interface result, so it expects the singleton to
            // return the concrete RigidCondition for concrete arguments.
            return (RigidCondition)Static.CreateRigidCondition(parent, componentA, componentB);
        }

        /// <summary>
        /// Creates a RigidCondition that links the components.
        /// </summary>
        /// <param name="parent">
        /// The Part that will contain the created Link.
        /// </param>
        /// <param name="componentA">Link connects the same relative motion between ComponentA and ComponentB.</param>
        /// <param name="componentB">Link connects the same relative motion between ComponentA and ComponentB.</param>
        public static IRigidCondition Create(IPart parent, IComponent componentA, IComponent componentB)
        {
            return Static.CreateRigidCondition(parent, componentA, componentB);
        }

       
        #region IRigidCondition Members

        /// <summary>The component whose relative motion is constrained.</summary>
        new public Component ComponentA { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Component.Wrap(Subject.ComponentA)); } }

        /// <summary>
        /// Explicit interface members forward to the public properties so both views share one read
        /// path.
        /// </summary>
        IComponent IRigidCondition.ComponentA { get { return ComponentA; } }

        /// <summary>The component whose relative motion is constrained.</summary>
        new public Component ComponentB { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Component.Wrap(Subject.ComponentB)); } }

        IComponent IRigidCondition.ComponentB { get { return ComponentB; } }

        #endregion

        /// <exclude/>
        [Extension(typeof(OblaLio.IMatingCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// Registered for IMatingCondition subjects; any subject passed here is cast without a
            /// check, so a non-mating evaluation would throw.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new RigidCondition((OblaLio.IMatingCondition)subject);
            }
        }
    }
}
