/*
 * Describes a mating condition defined by two coordinate systems, SystemA and SystemB, with
 * master/occurrence members typed to frame conditions; enabled and satisfied state come from the
 * mating condition base.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19 {
    public interface IFrameCondition : IMatingCondition {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IFrameCondition> Moniker { get; }
        FrameCondition Master { get; }
        IFrameCondition Original { get; }
        IFrameCondition GetOccurrence(IList<Instance> pathToMaster);
        IFrameCondition GetOccurrence(Instance instance);
        IFrameCondition GetOccurrence(IDocObject companionOcc);

        ICoordinateSystem SystemA { get; }
        ICoordinateSystem SystemB { get; }
    }
}
