/*
 * Describes a pen stroke document object by its point list and its IDesignCurveParent parent. The
 * new modifier marks Moniker, Master, Original and the three GetOccurrence overloads as hiding
 * inherited members with stroke-typed results, so callers holding an IPenStroke need no casts.
 * Implementers must provide both the inherited and the hiding versions.
 */
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Internal;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Unsupported;
using OblaLio.Api.V19.Unsupported.Internal;
using OblaLio.Api.V19.Unsupported.Live;
using System.Collections.Generic;

namespace OblaLio.Api.V19.Unsupported
{
    public interface IPenStroke : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, IScalable, IHasVisibility
    {
        new Moniker<IPenStroke> Moniker { get; }
        new PenStroke Master { get; }
        new IPenStroke Original { get; }
        new IPenStroke GetOccurrence(IList<Instance> pathToMaster);
        new IPenStroke GetOccurrence(Instance instance);
        new IPenStroke GetOccurrence(IDocObject companionOcc);
        IDesignCurveParent Parent { get; }
        IList<Point> Points { get; }
    }
}
