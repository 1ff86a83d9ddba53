using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using System.Diagnostics.CodeAnalysis;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// A point that lies on a design face, with its position and kind.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Public)]
    public interface IFacePoint : IDocObject {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IFacePoint> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to face points.
        /// </summary>
        FacePoint Master { get; }
        IFacePoint Original { get; }
        IFacePoint GetOccurrence(IList<Instance> pathToMaster);
        IFacePoint GetOccurrence(Instance instance);
        IFacePoint GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// The face that this point belongs to.
        /// </summary>
        IDesignFace Parent { get; }
        Point Position { get; }
        FacePointType Type { get; }
    }
}
