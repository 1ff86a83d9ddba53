using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Drags curve points (curve ends and sketch points) onto another point: the points move by
    /// the translation from the point the drag started on to the point under the cursor (a curve
    /// point or a datum point). The move is made by a curve drag, so the curves of the points
    /// follow them; with copyCurve the curves are copied, with detachCurve the points move
    /// without carrying the constraints of the curves joined to them.
    /// </summary>
    public sealed class DragPointToPointCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ICurvePoint> points;
        private readonly ICurvePoint startPoint;
        private readonly bool detachCurve;
        private readonly bool copyCurve;
        private Point3D? destination;
        private DragCurvesCommand dragCommand;

        private DragPointToPointCommand(IInteractionWindow window, ICollection<ICurvePoint> points, ICurvePoint startPoint, bool detachCurve, bool copyCurve)
        {
            this.window = window;
            this.points = points;
            this.startPoint = startPoint;
            this.detachCurve = detachCurve;
            this.copyCurve = copyCurve;
        }

        /// <summary>
        /// The command that drags the points: the selected ones (with the secondary selection)
        /// when the preselected point is selected, else the preselected point alone. Null when
        /// the preselection is no curve point.
        /// </summary>
        public static DragPointToPointCommand TryCreate(ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection, IEvaluation preselection,
            bool detachCurve, bool copyCurve, IInteractionWindow window)
        {
            ICurvePoint start = GetCurvePoint(preselection);
            if (start == null || window == null)
                return null;

            var points = new List<ICurvePoint>();
            if (selection != null && selection.Contains(preselection))
            {
                IEnumerable<IEvaluation> evals = secondarySelection == null ? selection : selection.Concat(secondarySelection);
                foreach (IEvaluation eval in evals)
                {
                    ICurvePoint point = GetCurvePoint(eval);
                    if (point != null && !points.Contains(point))
                        points.Add(point);
                }
            }
            if (!points.Contains(start))
                points.Add(start);
            return new DragPointToPointCommand(window, points, start, detachCurve, copyCurve);
        }

        /// <summary>Whether the evaluation is a point that can be dragged onto another.</summary>
        public static bool CanMove(IEvaluation preselection, SectionMode sectionMode)
        {
            ICurvePoint point = GetCurvePoint(preselection);
            return point != null && point.Parent != null && !point.Parent.IsDeleted;
        }

        /// <summary>
        /// Whether the evaluation can be dragged without being selected first: a sketch point
        /// (a point curve), not the end of a longer curve.
        /// </summary>
        public static bool CanImmedaiteMove(IEvaluation preselection, SectionMode sectionMode)
        {
            var sketchCurve = preselection as ISketchCurve;
            return CanMove(preselection, sectionMode) && sketchCurve != null && sketchCurve.TrimmedCurve.Curve is IPointCurve;
        }

        /// <summary>
        /// Takes the point under the cursor as the destination. True when it is a point the drag
        /// may end on and differs from the last destination.
        /// </summary>
        public bool SetDestination(IEvaluation preselection, ILine cursorRay)
        {
            if (!IsValid(preselection))
                return false;
            Point3D? point = GetPoint(preselection);
            if (!point.HasValue || (destination.HasValue && destination.Value == point.Value))
                return false;
            destination = point;
            return true;
        }

        /// <summary>Whether the evaluation is a point the dragged points may be put on (not one of them).</summary>
        public bool IsValid(IEvaluation evaluation)
        {
            if (evaluation == null || evaluation.IsDeleted || !GetPoint(evaluation).HasValue)
                return false;
            ICurvePoint point = GetCurvePoint(evaluation);
            return point == null || !points.Contains(point);
        }

        public string Name
        {
            get { return "Move Point to Point"; }
        }

        public void Prepare()
        {
            if (!destination.HasValue)
                throw CommandException.Create(Name);
            if (dragCommand == null)
            {
                IInteractionContext context = window.GetActiveContext<IInteractionContext>();
                var curves = points.Select(p => p.Parent).Where(c => c != null).Distinct().ToList();
                var dragContext = new SketchDragContext(curves, context.SketchingPlane);
                dragCommand = new DragCurvesCommand(window.RootContext, context, dragContext, EmptyList<ISketchCurve>.Default, points, startPoint, null,
                    false, null, true, false, detachCurve);
            }
            dragCommand.Update(copyCurve, Matrix.CreateTranslation(destination.Value - startPoint.Point), EmptyList<SketchCurveSnapRequestData>.Default, null, false);
            dragCommand.Prepare();
        }

        public void Apply()
        {
            dragCommand.Apply();
        }

        public void Complete()
        {
            dragCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            if (dragCommand != null)
                dragCommand.Finally(succeeded);
        }

        public bool IsAborted
        {
            get { return dragCommand != null && dragCommand.IsAborted; }
        }

        /// <summary>The curve point an evaluation stands for: itself, or the point of a sketch point.</summary>
        private static ICurvePoint GetCurvePoint(IEvaluation eval)
        {
            var point = eval as ICurvePoint;
            if (point != null)
                return point;
            var sketchCurve = eval as ISketchCurve;
            if (sketchCurve != null && sketchCurve.TrimmedCurve.Curve is IPointCurve)
                return sketchCurve.GetCurvePoint(sketchCurve.StartPoint);
            return null;
        }

        /// <summary>Where a point evaluation lies: a curve point, a sketch point or a datum point.</summary>
        private static Point3D? GetPoint(IEvaluation eval)
        {
            ICurvePoint curvePoint = GetCurvePoint(eval);
            if (curvePoint != null)
                return curvePoint.Point;
            var datumPoint = eval as IDatumPoint;
            if (datumPoint != null)
                return datumPoint.Point;
            return null;
        }
    }
}
