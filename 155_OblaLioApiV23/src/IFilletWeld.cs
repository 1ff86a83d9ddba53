using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A fillet weld: a weld whose master and occurrences are fillet welds.
    /// </summary>
    public interface IFilletWeld : IWeld, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        new Moniker<IFilletWeld> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IWeld, with types narrowed to fillet welds.
        /// </summary>
        new FilletWeld Master { get; }
        new IFilletWeld Original { get; }
        new IFilletWeld GetOccurrence(IList<Instance> pathToMaster);
        new IFilletWeld GetOccurrence(Instance instance);
        new IFilletWeld GetOccurrence(IDocObject companionOcc);
        double TrajectoryLength { get; }
        int NumberOfSides { get; }
    }
}
