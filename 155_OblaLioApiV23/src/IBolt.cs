using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A bolt that connects parts; its visibility and layer are those of a doc object.
    /// </summary>
    public interface IBolt : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasVisibility, IHasLayer
    {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IBolt> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to bolts.
        /// </summary>
        new Bolt Master { get; }
        IBolt Original { get; }
        IBolt GetOccurrence(IList<Instance> pathToMaster);
        IBolt GetOccurrence(Instance instance);
        IBolt GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// The new keyword hides the inherited Parent so that the part holding the bolt is returned.
        /// </summary>
        new IPart Parent { get; }
    }
}
