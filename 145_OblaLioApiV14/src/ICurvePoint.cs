using System.Collections.Generic;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// A point on a design edge, master or occurrence (CurvePoint and CurvePointGeneral implement
    /// it); written after V13's and V23's interfaces with the members those implementers give.
    /// </summary>
    public interface ICurvePoint : IDocObject
    {
        Moniker<ICurvePoint> Moniker { get; }

        CurvePoint Master { get; }

        ICurvePoint Original { get; }

        ICurvePoint GetOccurrence(IList<Instance> pathToMaster);

        ICurvePoint GetOccurrence(Instance instance);

        ICurvePoint GetOccurrence(IDocObject companionOcc);

        IDesignEdge Parent { get; }

        OblaLio.Api.V14.Geometry.Point Position { get; }
    }
}
