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
    /// Splits edges and sketch curves: either each into count equal pieces (count above one) or
    /// at the point of it nearest the target point (count of one), or where the planes of datums
    /// cross them. A sketch curve is cut into new curves, an edge is split by the modeler. Fails
    /// when nothing was split.
    /// </summary>
    public sealed class SplitSegmentsCommand : ContextCommand, ICommand
    {
        private readonly ICollection<ISegment> segments;
        private readonly int count;
        private readonly Point3D anchorPoint;
        private readonly Point3D? targetPoint;
        private readonly ICollection<IDatum> datums;

        public SplitSegmentsCommand(IRootContext context, ICollection<ISegment> segments, int count, Point3D anchorPoint, Point3D targetPoint)
            : base(context)
        {
            Argument.IsNotNull("segments", segments);
            this.segments = segments.Where(s => s != null).ToList();
            this.count = count;
            this.anchorPoint = anchorPoint;
            this.targetPoint = targetPoint;
            this.datums = new List<IDatum>();
        }

        public SplitSegmentsCommand(IRootContext context, ICollection<ISegment> segments, ICollection<IEvaluation> tools)
            : base(context)
        {
            Argument.IsNotNull("segments", segments);
            this.segments = segments.Where(s => s != null).ToList();
            this.datums = (tools ?? new List<IEvaluation>()).OfType<IDatum>().ToList();
        }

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
                if (segment.IsDeleted)
                    continue;
                ITrimmedCurve trimmedCurve;
                if (!segment.TryGetTrimmedCurve(out trimmedCurve))
                    continue;
                ICollection<Point3D> points = GetSplitPoints(trimmedCurve);
                if (points.Count == 0)
                    continue;

                var sketchCurve = segment as ISketchCurve;
                var nomEdge = segment as INominalEdge;
                if (sketchCurve != null)
                    split |= SplitSegmentCommand.SplitCurve(sketchCurve, points, CreatedCurves);
                else if (nomEdge != null)
                    split |= SplitSegmentCommand.SplitEdge(nomEdge, points);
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

        private ICollection<Point3D> GetSplitPoints(ITrimmedCurve trimmedCurve)
        {
            var points = new List<Point3D>();
            if (this.datums.Count > 0)
            {
                foreach (IDatum datum in this.datums.Where(d => !d.IsDeleted))
                {
                    ICollection<ISurfaceCurveIntPoint> crossings = DefaultModeler.Modeler.Intersect(datum.Plane, trimmedCurve);
                    if (crossings != null)
                        points.AddRange(crossings.Select(c => c.Second.Point));
                }
            }
            else if (this.count > 1)
            {
                // Equal pieces, counted from the end nearest the anchor.
                bool fromEnd = (trimmedCurve.EndPoint - this.anchorPoint).Magnitude < (trimmedCurve.StartPoint - this.anchorPoint).Magnitude;
                for (int i = 1; i < this.count; i++)
                {
                    double proportion = (double)i / this.count;
                    points.Add(trimmedCurve.EvalProportion(fromEnd ? 1 - proportion : proportion).Point);
                }
            }
            else if (this.targetPoint.HasValue)
            {
                points.Add(trimmedCurve.ProjectPointToCurve(this.targetPoint.Value).Point);
            }

            double tolerance = Accuracy.LengthAccuracy;
            return points.Where(p => (p - trimmedCurve.StartPoint).Magnitude > tolerance && (p - trimmedCurve.EndPoint).Magnitude > tolerance).ToList();
        }
    }
}
