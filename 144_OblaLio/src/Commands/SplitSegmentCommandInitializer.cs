using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SplitSegmentCommand: the edges and curves split, and how: a count of
    /// pieces, a picked point, or a proportion or length from an anchor point. The script
    /// generators read the public fields.
    /// </summary>
    public class SplitSegmentCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        /// <summary>How the split was dimensioned; hasValue is false for a split at a point.</summary>
        public SplitEdgeDimensionInfoStruct? dimensionInfo;

        /// <summary>The point the proportion or length is measured from.</summary>
        public Point3D anchorPoint;

        /// <summary>The end point of the first segment at the anchor point, when there is one.</summary>
        public ISegmentPoint anchorEdgePoint;

        /// <summary>The point a split at a point is made at.</summary>
        public Point3D targetPoint;

        /// <summary>The segment a split at a point is made on, and the point's parameter on it.</summary>
        public ISegment selSegment;
        public double selParam;

        /// <summary>Each segment split into count equal pieces.</summary>
        public SplitSegmentCommandInitializer(IRootContext context, ICollection<ISegment> segments, int count, bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            this.context = context;
            Segments = segments;
            dimensionInfo = new SplitEdgeDimensionInfoStruct { type = SplitEdgeDimensionType.Count, value = count, hasValue = true };
        }

        /// <summary>The segments split at the target point.</summary>
        public SplitSegmentCommandInitializer(IRootContext context, ICollection<ISegment> segments, Point3D anchorPoint, Point3D targetPoint, bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            this.context = context;
            Segments = segments;
            this.anchorPoint = anchorPoint;
            this.targetPoint = targetPoint;
            dimensionInfo = new SplitEdgeDimensionInfoStruct { hasValue = false };
            selSegment = segments.FirstOrDefault(s => s != null);
            ITrimmedCurve trimmedCurve;
            if (selSegment != null && selSegment.TryGetTrimmedCurve(out trimmedCurve))
                selParam = trimmedCurve.ProjectPointToCurve(targetPoint).Param;
        }

        /// <summary>The segments split at the proportion or length value, by dimensionInfo's type, from the anchor point.</summary>
        public SplitSegmentCommandInitializer(IRootContext context, ICollection<ISegment> segments, Point3D anchorPoint, double value, SplitEdgeDimensionInfoStruct dimensionInfo,
            bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            this.context = context;
            Segments = segments;
            this.anchorPoint = anchorPoint;
            dimensionInfo.value = value;
            dimensionInfo.hasValue = true;
            this.dimensionInfo = dimensionInfo;
            ISegment first = segments.FirstOrDefault(s => s != null);
            if (first != null)
                anchorEdgePoint = first.GetCurvePoint(anchorPoint);
        }

        /// <summary>The edges and curves split.</summary>
        public ICollection<ISegment> Segments { get; private set; }

        public override ICommand GetCommand()
        {
            IRootContext target = this.context ?? InteractionWindow.ActiveWindow.RootContext;
            SplitEdgeDimensionInfoStruct info = dimensionInfo.GetValueOrDefault();
            return new SplitSegmentCommand(target, Segments, anchorPoint, info.hasValue ? (Point3D?)null : targetPoint, info);
        }
    }
}
