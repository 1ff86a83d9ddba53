using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Initializes a command for moving/copying sketch curves and/or points.
    /// </summary>
    public class DragCurvesCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer, IScripter, IIgnoreCommandInitializer
    {
        /// <summary>
        /// Carries the request only; nothing here validates the transform, plane or scale factor,
        /// so callers decide what those values must be.
        /// </summary>
        public DragCurvesCommandInitializer(IRootContext context, ICollection<ISketchCurve> sketchCurves,
            ICollection<ICurvePoint> curvePoints, bool doCopy, Matrix transform, IPlane guidePlane,
            double scaleFactor, bool rescale)
            : base(context)
        {
            // Null collections become empty lists so Ignore and consumers can enumerate without
            // null checks; an empty selection is never skipped as associative.
            this.SketchCurves = sketchCurves ?? new List<ISketchCurve>();
            this.CurvePoints = curvePoints ?? new List<ICurvePoint>();
            this.DoCopy = doCopy;
            this.Transform = transform;
            this.GuidePlane = guidePlane;
            this.ScaleFactor = scaleFactor;
            this.Rescale = rescale;
        }

        /// <summary>
        /// Ignore if geometry is associative
        /// </summary>
        public bool Ignore
        {
            get
            {
                // A point is tested through its parent's parent, one level further up than a
                // curve, so a single associative curve or point skips the whole drag.
                return this.SketchCurves.Any(p => p.Parent is IDCMSketchCurveContainer)
                    || this.CurvePoints.Any(p => p.Parent.Parent is IDCMSketchCurveContainer);
            }
        }

        public ICollection<ISketchCurve> SketchCurves { get; private set; }

        public ICollection<ICurvePoint> CurvePoints { get; private set; }

        /// <summary>
        /// Paste a copy on drop
        /// </summary>
        public bool DoCopy { get; private set; }
        /// <summary>
        /// Apply rescaling during modification.
        /// </summary>
        public bool Rescale { get; private set; }
        /// <summary>
        /// Factor to scale on drop
        /// </summary>
        public double ScaleFactor { get; set; }

        /// <summary>
        /// Apply rotation or mirroring on drop
        /// </summary>
        public Matrix Transform { get; set; }
        /// <summary>
        /// Plane for applying the modification.
        /// </summary>
        public IPlane GuidePlane { get; private set; }

        public bool AddToPreScript
        {
            // Always false, so this command is never added to the pre-script.
            get { return false; }
        }

        /// <summary>
        /// The drag again, in the active window: the curves and points are moved (or copied) by the recorded
        /// transform on the guide plane, among the curves of the sketches they belong to, without snapping.
        /// </summary>
        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            List<ISketchCurve> allCurves = new List<ISketchCurve>();
            foreach (ISketchCurveContainer sketch in this.SketchCurves.Select(c => c.Parent)
                .Concat(this.CurvePoints.Select(p => p.Parent.Parent)).Distinct())
            {
                allCurves.AddRange(sketch.SketchCurves);
            }
            IEvaluation preselected = (IEvaluation)this.SketchCurves.FirstOrDefault() ?? this.CurvePoints.FirstOrDefault();
            DragCurvesCommand command = new DragCurvesCommand(this.Context, window.GetActiveContext<IInteractionContext>(),
                new SketchDragContext(allCurves, this.GuidePlane), this.SketchCurves, this.CurvePoints, preselected, null,
                this.Rescale, Matrix.Identity, false);
            command.Update(this.DoCopy, this.Transform, EmptyList<SketchCurveSnapRequestData>.Default, null, false);
            return command;
        }
    }
}
