/*
 * Describes a mating condition between two components, ComponentA and ComponentB, which are
 * exposed read-only, with master/occurrence members typed to rigid conditions; enabled and
 * satisfied state come from the base.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V19 {
	public interface IRigidCondition : IMatingCondition {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IRigidCondition> Moniker { get; }
        RigidCondition Master { get; }
        IRigidCondition Original { get; }
        IRigidCondition GetOccurrence(IList<Instance> pathToMaster);
        IRigidCondition GetOccurrence(Instance instance);
        IRigidCondition GetOccurrence(IDocObject companionOcc);

        // Getters
        IComponent ComponentA { get; }
        IComponent ComponentB { get; }
	}
}
