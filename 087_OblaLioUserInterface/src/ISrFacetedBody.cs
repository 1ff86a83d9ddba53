/*
 * Describes a faceted body backed by an evaluation: its id, faces, bounding box and visibility,
 * flags for needed updates and visibility changes, whether its source body was deleted, and
 * several fluid and enclosure classifications, with solution activity and inversion settable.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface ISrFacetedBody
    {
        IEvaluation Body { get; }
        uint Id { get; }
        bool ActiveInSolution { get; set; }
        bool Inverted { get; set; }
        System.Collections.Generic.IEnumerable<ISrFacetedFace> Faces { get; }
        bool NeedUpdate { get; }
        bool VisibleChanged { get; }
        bool IsSourceBodyDeleted { get; }
        bool IsFluid { get; }
        bool IsInternalFluid { get; }
        bool IsExternalFluid { get; }
        bool IsTrueEnclosure { get; }
        bool IsSmartFluid { get; }
        Box BoundingBox { get; }
        bool IsVisible { get; }
    }
}
