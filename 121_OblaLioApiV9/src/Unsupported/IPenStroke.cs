using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9.Unsupported
{
    /// <summary>
    /// A freehand pen stroke drawn on a part, a datum plane or a sheet. Members marked new narrow
    /// the base members to the pen stroke type.
    /// </summary>
    public interface IPenStroke : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, IScalable, IHasVisibility
    {
        new Moniker<IPenStroke> Moniker { get; }
        new PenStroke Master { get; }
        new IPenStroke Original { get; }
        new IPenStroke GetOccurrence(IList<Instance> pathToMaster);
        new IPenStroke GetOccurrence(Instance instance);
        new IPenStroke GetOccurrence(IDocObject companionOcc);
        IDesignCurveParent Parent { get; }

        /// <summary>
        /// The sampled positions of the stroke.
        /// </summary>
        IList<Point> Points { get; }
    }
}
