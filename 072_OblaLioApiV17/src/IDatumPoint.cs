using System.Collections.Generic;
using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// A datum point, as the V17 API gives it (the members of V19's that DatumPointGeneral
    /// implements): its position, whether it is pinned, the objects that pin it, and its
    /// master, original and occurrences.
    /// </summary>
    public interface IDatumPoint : IHasVisibility
    {
        Moniker<IDatumPoint> Moniker { get; }

        new DatumPoint Master { get; }

        IDatumPoint Original { get; }

        IDatumPoint GetOccurrence(IList<Instance> instancePath);

        IDatumPoint GetOccurrence(Instance instance);

        IDatumPoint GetOccurrence(IDocObject companionOcc);

        new IPart Parent { get; }

        Point Position { get; }

        bool Pinned { get; }

        ICollection<IDocObject> Determinants { get; }

        void Transform(Matrix trans);

        bool CanSuppress { get; }

        bool IsSuppressed { get; set; }
    }
}
