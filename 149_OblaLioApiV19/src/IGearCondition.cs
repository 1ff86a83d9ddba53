/*
 * Describes a geometric condition that adds a settable IsBelt flag to the two shapes, reversal and
 * validity of its base, with master/occurrence members typed to gear conditions.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V19 {
	public interface IGearCondition : IGeometricCondition {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IGearCondition> Moniker { get; }
        GearCondition Master { get; }
        IGearCondition Original { get; }
        IGearCondition GetOccurrence(IList<Instance> pathToMaster);
        IGearCondition GetOccurrence(Instance instance);
        IGearCondition GetOccurrence(IDocObject companionOcc);

        bool IsBelt { get; set; }
	}
}
