using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A beam: a section swept along a path in a part; V13's members with its Type (read and set, as
    /// BeamGeneral passes it to the master) and V19's suppress state.
    /// </summary>
    public interface IBeam : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasTrimmedCurve, IHasTrimmedGeometry, IHasShape, IHasCurveShape, IHasVisibility, IHasSuppressState
    {
        Moniker<IBeam> Moniker { get; }

        Beam Master { get; }

        IBeam Original { get; }

        IPart Parent { get; }

        ICollection<IDocObject> ShapeSource { get; }

        Frame SectionFrame { get; }

        BeamType Type { get; set; }

        IBeam GetOccurrence(IList<Instance> pathToMaster);

        IBeam GetOccurrence(Instance instance);

        IBeam GetOccurrence(IDocObject companionOcc);
    }
}
