using System.Collections.Generic;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// A mating condition between two shaped objects that can be reversed and checked for validity.
	/// </summary>
	public interface IGeometricCondition : IMatingCondition {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IGeometricCondition> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to geometric
        /// conditions.
        /// </summary>
        GeometricCondition Master { get; }
        IGeometricCondition GetOccurrence(IList<Instance> pathToMaster);
        IGeometricCondition GetOccurrence(Instance instance);
        IGeometricCondition GetOccurrence(IDocObject companionOcc);
        bool IsReversed { get; set; }
	}
}
