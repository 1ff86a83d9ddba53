using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// An instance places its content object into another context.
    /// </summary>
    public interface IInstance : IDocObject {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IInstance> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to instances.
        /// </summary>
        Instance Master { get; }
        IInstance Original { get; }
        IInstance GetOccurrence(IList<Instance> pathToMaster);
        IInstance GetOccurrence(Instance instance);
        IInstance GetOccurrence(IDocObject companionOcc);

        IDocObject Content { get; }
    }
}
