using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Internal;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Unsupported.Internal;
using OblaLio.Api.V23.Unsupported.Live;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Members marked new narrow the base members to the pen stroke type.
    /// </summary>
    public interface IPenStroke : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, IScalable, IHasVisibility
    {
        new Moniker<IPenStroke> Moniker { get; }
        new PenStroke Master { get; }
        new IPenStroke Original { get; }
        /// <summary>
        /// Each overload finds the occurrence of this stroke through a different kind of reference
        /// to an instance.
        /// </summary>
        new IPenStroke GetOccurrence(IList<Instance> pathToMaster);
        new IPenStroke GetOccurrence(Instance instance);
        new IPenStroke GetOccurrence(IDocObject companionOcc);
        IDesignCurveParent Parent { get; }
    }
}
