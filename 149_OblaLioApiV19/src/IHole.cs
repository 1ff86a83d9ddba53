/*
 * Describes a hole feature in a part, with an axis, as a set of parameters. These cover diameter,
 * depth and how it is measured, drill point angle, counterbore and countersink flags with their
 * sizes, tapping, fit, and drill, fastener and series names. Placement is given by a point, UV
 * coordinates, a direction, a reference face and the hole's faces. Only the alternate reference
 * frame and the cosmetic thread flag can be set; everything else is read-only.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19 {
    public interface IHole : IDocObject, IHasAxis {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IHole> Moniker { get; }
        Hole Master { get; }
        IHole Original { get; }
        IHole GetOccurrence(IList<Instance> pathToMaster);
        IHole GetOccurrence(Instance instance);
        IHole GetOccurrence(IDocObject companionOcc);

        //Getters
        IPart Parent { get; }
        Frame? AlternateReferenceFrame { get; set; }
        bool CosmeticThread { get; set; }
        bool Counterbore { get; }
        /// <summary>
        /// Nullable values here and below may be absent, unlike HoleDiameter, which is a plain
        /// double.
        /// </summary>
        double? CounterboreDepth { get; }
        double? CounterboreDiameter { get; }
        bool Countersink { get; }
        double? CountersinkAngle { get; }
        double? CountersinkDiameter { get; }
        HoleDepthMeasurementType? DepthMeasurement { get; }
        Direction Direction { get; }
        double? DrillPointAngle { get; }
        string DrillSize { get; }
        ICollection<IDesignFace> Faces { get; }
        string FastenerName { get; }
        double? HoleDepth { get; }
        double HoleDiameter { get; }
        HoleFit? HoleFit { get; }
        Point Point { get; }
        IDesignFace ReferenceFace { get; }
        string SeriesName { get; }
        bool Tapped { get; }
        double? TapDepth { get; }
        PointUV UV { get; }
    }
}
