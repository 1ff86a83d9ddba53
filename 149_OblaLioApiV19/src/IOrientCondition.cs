/*
 * Describes a geometric condition that adds a settable Offset to the paired shapes, reversal and
 * validity of its base, with master/occurrence members typed to orient conditions.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19 {
    public interface IOrientCondition : IGeometricCondition {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IOrientCondition> Moniker { get; }
        OrientCondition Master { get; }
        IOrientCondition Original { get; }
        IOrientCondition GetOccurrence(IList<Instance> pathToMaster);
        IOrientCondition GetOccurrence(Instance instance);
        IOrientCondition GetOccurrence(IDocObject companionOcc);
        
        double Offset { get; set; }
	}
}
