using System.Collections.Generic;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// A hem bend with a settable hem style.
    /// </summary>
    public interface IHemBend : IBend {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IHemBend> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to hem bends.
        /// </summary>
        HemBend Master { get; }
        IHemBend Original { get; }
        IHemBend GetOccurrence(IList<Instance> pathToMaster);
        IHemBend GetOccurrence(Instance instance);
        IHemBend GetOccurrence(IDocObject companionOcc);
    }
}
