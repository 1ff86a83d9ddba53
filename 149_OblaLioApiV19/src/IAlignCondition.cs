using System.Collections.Generic;

namespace OblaLio.Api.V19 {
    /// <summary>
    /// A geometric condition that aligns its shapes, with an offset.
    /// </summary>
    public interface IAlignCondition : IGeometricCondition {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IAlignCondition> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to align conditions.
        /// </summary>
        AlignCondition Master { get; }
        IAlignCondition Original { get; }
        IAlignCondition GetOccurrence(IList<Instance> pathToMaster);
        IAlignCondition GetOccurrence(Instance instance);
        IAlignCondition GetOccurrence(IDocObject companionOcc);

        double Offset { get; set; }
    }
}
