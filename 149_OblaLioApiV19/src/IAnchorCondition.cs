using System.Collections.Generic;

namespace OblaLio.Api.V19 {
    /// <summary>
    /// A mating condition that anchors one component.
    /// </summary>
    public interface IAnchorCondition : IMatingCondition {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IAnchorCondition> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to anchor conditions.
        /// </summary>
        AnchorCondition Master { get; }
        IAnchorCondition Original { get; }
        IAnchorCondition GetOccurrence(IList<Instance> pathToMaster);
        IAnchorCondition GetOccurrence(Instance instance);
        IAnchorCondition GetOccurrence(IDocObject companionOcc);

        IComponent Component { get; }
    }
}
