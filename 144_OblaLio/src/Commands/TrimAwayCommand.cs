using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Trims sketch curves: the segment of a curve at a picked point, bounded by the curves that
    /// cross it, is removed (with inverse trim the segment is kept and the rest removed). A box
    /// pick that only splits (normalBoxSelection false) cuts the curve into its segments and
    /// removes nothing.
    /// </summary>
    public sealed class TrimAwayCommand : ContextCommand, ICommand, ICommandReplayable, IHasCreatedOrModifiedCurves
    {
        private readonly IInteractionContext currentContext;
        private readonly Dictionary<ISketchCurve, List<Point3D>> curvePoints;
        private readonly bool inverseTrim;
        private readonly bool normalBoxSelection;
        private readonly bool boxSelection;
        private TrimAwayCommandInitializer initializer;

        /// <summary>Trims the segment of the curve at the point.</summary>
        public TrimAwayCommand(IRootContext context, IInteractionContext currentContext, ISketchCurve sketchCurve, Point3D pointOnCurve, bool inverseTrim)
            : base(context)
        {
            Argument.IsNotNull("sketchCurve", sketchCurve);
            this.currentContext = currentContext;
            this.curvePoints = new Dictionary<ISketchCurve, List<Point3D>> { { sketchCurve, new List<Point3D> { pointOnCurve } } };
            this.inverseTrim = inverseTrim;
            this.normalBoxSelection = true;
            this.boxSelection = false;
            CreatedOrModifiedCurves = new List<ISketchCurve>();
        }

        /// <summary>
        /// Trims the segments of the curves at their points (a box pick); with normalBoxSelection
        /// false the curves are only split into their segments.
        /// </summary>
        public TrimAwayCommand(IRootContext context, IInteractionContext currentContext, Dictionary<ISketchCurve, List<Point3D>> curvePoints, bool inverseTrim, bool normalBoxSelection)
            : base(context)
        {
            Argument.IsNotNull("curvePoints", curvePoints);
            this.currentContext = currentContext;
            this.curvePoints = curvePoints;
            this.inverseTrim = inverseTrim;
            this.normalBoxSelection = normalBoxSelection;
            this.boxSelection = true;
            CreatedOrModifiedCurves = new List<ISketchCurve>();
        }

        /// <summary>The curves trimmed and made, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves { get; private set; }

        public string Name
        {
            get { return "Trim Away"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var changed = new List<ISketchCurve>();
            foreach (KeyValuePair<ISketchCurve, List<Point3D>> entry in this.curvePoints)
            {
                if (entry.Key == null || entry.Key.IsDeleted)
                    continue;
                // The pieces of the curve so far; each point works on the piece nearest to it.
                var pieces = new List<ISketchCurve> { entry.Key };
                IEnumerable<Point3D> points = entry.Value != null && entry.Value.Count > 0
                    ? entry.Value
                    : new List<Point3D> { entry.Key.TrimmedCurve.MidPoint };
                foreach (Point3D point in points)
                {
                    ISketchCurve curve = pieces.Where(c => !c.IsDeleted)
                        .OrderBy(c => (c.TrimmedCurve.ProjectPointToCurve(point).Point - point).Magnitude)
                        .FirstOrDefault();
                    if (curve == null)
                        break;
                    if (TrimAt(curve, point, pieces))
                        changed.Add(curve);
                }
                changed.AddRange(pieces.Where(c => !c.IsDeleted && c != entry.Key));
            }
            if (changed.Count == 0)
                throw CommandException.Create(Name);
            CreatedOrModifiedCurves = changed.Where(c => !c.IsDeleted).Distinct().ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Trims or splits the curve at the point; the pieces made are added to pieces.
        /// </summary>
        private bool TrimAt(ISketchCurve curve, Point3D point, ICollection<ISketchCurve> pieces)
        {
            ICollection<ISketchCurve> allCurves = this.currentContext != null ? this.currentContext.CurvesInActiveSketches : new List<ISketchCurve> { curve };
            IList<ITrimmedCurve> remaining;
            ITrimmedCurve removed;
            ICollection<ISketchCurve> startCurves;
            ICollection<ISketchCurve> endCurves;
            if (!SketchHelper.RemoveCurveSegment(curve, point, allCurves, out remaining, out removed, out startCurves, out endCurves))
                return false;

            var keep = new List<ITrimmedCurve>();
            if (this.boxSelection && !this.normalBoxSelection)
            {
                if (removed != null)
                    keep.Add(removed);
                keep.AddRange(remaining);
            }
            else if (this.inverseTrim && remaining.Count > 0)
            {
                if (removed != null)
                    keep.Add(removed);
            }
            else
            {
                keep.AddRange(remaining);
            }

            if (keep.Count == 0)
            {
                curve.Delete();
                return true;
            }
            foreach (ITrimmedCurve piece in keep.Skip(1))
                pieces.Add(SketchCurve.CreateComplete(new SketchCurveCreationInfo(curve), piece));
            curve.TrimmedCurve = keep[0];
            return true;
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            if (this.boxSelection)
            {
                this.initializer = new TrimAwayCommandInitializer(Context, this.currentContext, this.curvePoints, this.inverseTrim, this.normalBoxSelection);
            }
            else
            {
                KeyValuePair<ISketchCurve, List<Point3D>> single = this.curvePoints.First();
                this.initializer = new TrimAwayCommandInitializer(Context, this.currentContext, single.Key, single.Value[0], this.inverseTrim);
            }
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
