using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits edges and curves: into a count of equal pieces, at a point, or at a proportion or a
    /// length measured from the end nearest the anchor point. A curve is cut into pieces of the
    /// same sketch; an edge gets a vertex at each split point.
    /// </summary>
    public sealed class SplitSegmentCommand : ContextCommand, ICommand
    {
        private readonly ICollection<ISegment> segments;
        private readonly Point3D anchorPoint;
        private readonly Point3D? targetPoint;
        private readonly SplitEdgeDimensionInfoStruct dimensionInfo;

        /// <summary>
        /// With a target point the segments are split there; else by the dimension: Count pieces,
        /// or at the Proportion or Length measured from the end nearest anchorPoint.
        /// </summary>
        public SplitSegmentCommand(IRootContext context, ICollection<ISegment> segments, Point3D anchorPoint, Point3D? targetPoint, SplitEdgeDimensionInfoStruct dimensionInfo)
            : base(context)
        {
            Argument.IsNotNull("segments", segments);
            this.segments = segments.Where(s => s != null).ToList();
            this.anchorPoint = anchorPoint;
            this.targetPoint = targetPoint;
            this.dimensionInfo = dimensionInfo;
        }

        /// <summary>The curves made by splitting curves, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedCurves { get; private set; }

        public string Name
        {
            get { return "Split Edge"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedCurves = new List<ISketchCurve>();
            bool split = false;
            foreach (ISegment segment in this.segments)
            {
                ITrimmedCurve trimmedCurve;
                if (!segment.TryGetTrimmedCurve(out trimmedCurve))
                    continue;
                ICollection<Point3D> points = GetSplitPoints(trimmedCurve);
                if (points.Count == 0)
                    continue;

                var sketchCurve = segment as ISketchCurve;
                var nomEdge = segment as INominalEdge;
                if (sketchCurve != null)
                    split |= SplitCurve(sketchCurve, points, CreatedCurves);
                else if (nomEdge != null)
                    split |= SplitEdge(nomEdge, points);
            }
            if (!split)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The points on the curve where it is split, inside its ends.
        /// </summary>
        private ICollection<Point3D> GetSplitPoints(ITrimmedCurve trimmedCurve)
        {
            var points = new List<Point3D>();
            if (this.targetPoint.HasValue)
            {
                points.Add(trimmedCurve.ProjectPointToCurve(this.targetPoint.Value).Point);
            }
            else if (this.dimensionInfo.type == SplitEdgeDimensionType.Count)
            {
                int count = (int)Math.Round(this.dimensionInfo.value);
                for (int i = 1; i < count; i++)
                    points.Add(trimmedCurve.EvalProportion((double)i / count).Point);
            }
            else
            {
                // The proportion or length runs from the end nearest the anchor.
                bool fromEnd = (trimmedCurve.EndPoint - this.anchorPoint).Magnitude < (trimmedCurve.StartPoint - this.anchorPoint).Magnitude;
                double proportion = this.dimensionInfo.type == SplitEdgeDimensionType.Length
                    ? (trimmedCurve.Length > 0 ? this.dimensionInfo.value / trimmedCurve.Length : 0)
                    : this.dimensionInfo.value;
                if (fromEnd)
                    proportion = 1 - proportion;
                if (proportion > 0 && proportion < 1)
                    points.Add(trimmedCurve.EvalProportion(proportion).Point);
            }

            double tolerance = Accuracy.LengthAccuracy;
            return points.Where(p => (p - trimmedCurve.StartPoint).Magnitude > tolerance && (p - trimmedCurve.EndPoint).Magnitude > tolerance).ToList();
        }

        /// <summary>
        /// Trims the curve to its first piece and makes a curve of the same sketch for each other
        /// piece, added to created. False when no point lies inside the curve.
        /// </summary>
        internal static bool SplitCurve(ISketchCurve sketchCurve, ICollection<Point3D> points, ICollection<ISketchCurve> created)
        {
            ITrimmedCurve trimmedCurve = sketchCurve.TrimmedCurve;
            var parameters = new List<double> { trimmedCurve.Interval.Start };
            parameters.AddRange(points.Select(p => trimmedCurve.ProjectPointToCurve(p).Param).Where(t => t > trimmedCurve.Interval.Start && t < trimmedCurve.Interval.End).OrderBy(t => t));
            parameters.Add(trimmedCurve.Interval.End);
            if (parameters.Count < 3)
                return false;

            var pieces = new List<ITrimmedCurve>();
            for (int i = 0; i + 1 < parameters.Count; i++)
                pieces.Add(TrimmedCurve.Create(trimmedCurve.Curve, trimmedCurve.Parameterization.CreateInterval(parameters[i], parameters[i + 1])));
            foreach (ITrimmedCurve piece in pieces.Skip(1))
                created.Add(SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketchCurve), piece));
            sketchCurve.TrimmedCurve = pieces[0];
            return true;
        }

        /// <summary>
        /// Puts a vertex on the edge's master at each point.
        /// </summary>
        internal static bool SplitEdge(INominalEdge nomEdge, ICollection<Point3D> points)
        {
            INominalEdge master = nomEdge.GetMaster();
            Matrix toMaster = TransformOcc.GetTransformFromMaster(nomEdge).Inverse;
            bool split = false;
            foreach (Point3D point in points)
            {
                IEdge modelerEdge = master.ModelerEdge;
                if (modelerEdge == null || modelerEdge.IsDeleted)
                    break;
                split |= modelerEdge.Split(toMaster * point, new BodyTracker(master.Parent)) != null;
            }
            return split;
        }
    }
}
