using System.Collections.Generic;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// Base of all mating conditions in a part: can be enabled, and reports whether it is
	/// satisfied.
	/// </summary>
	public interface IMatingCondition : IDocObject {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IMatingCondition> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to mating conditions.
        /// </summary>
        MatingCondition Master { get; }
        IMatingCondition GetOccurrence(IList<Instance> pathToMaster);
        IMatingCondition GetOccurrence(Instance instance);
        IMatingCondition GetOccurrence(IDocObject companionOcc);

        // Getters
        IPart Parent { get; }
	}
}
