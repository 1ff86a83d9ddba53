/*
 * Adds a point to a sketch curve by inserting a spline knot where the cursor ray meets it.
 * UpdatePosition stores the curve evaluation nearest the ray, and Render marks it with a green
 * sprite. Complete converts the curve to a spline when needed, inserts the knot and applies the
 * change as a sketch modification command.
 */
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class SketchCurvePointAdder : ISplinePointAdder, ICustomRender
    {
        #region Constructors (1) 

        public SketchCurvePointAdder(ISketchCurve sketchCurve)
        {
            this.sketchCurve = sketchCurve;
        }

        #endregion Constructors 


        #region Public Methods (4) 

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (this.evaluation != null)
            {
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallColored.png", this.evaluation.Point,
                    Vector.Zero, System.Drawing.Color.Green);
            }
            return true;
        }

        public bool UpdatePosition(ICursorRay ray)
        {
            while (true)
            {
                double param, rayParam;
                // When the ray yields no parameter on the curve, the evaluation is cleared, so
                // Render draws nothing and Complete does nothing.
                if(!TrimHelper.TryGetParamOnTrack(this.sketchCurve.TrimmedCurve, ray.Ray, out param, out rayParam, false))
                {
                    this.evaluation = null;
                    return false;
                }
                this.evaluation = this.sketchCurve.TrimmedCurve.Evaluate(param);
                return true;
            }
        }

        public void Complete(IInteractionWindow window, IInteractionContext context)
        {
            while (true)
            {
                if (this.evaluation == null)
                        return;

                // A curve that is already a spline is used as it is; any other geometry is first
                // converted within length accuracy.
                ISpline spline = this.sketchCurve.TrimmedCurve.GetGeometry<ISpline>() ?? 
                    Modeler.DefaultModeler.Modeler.ConvertToSpline(this.sketchCurve.TrimmedCurve, false, Accuracy.LengthAccuracy);
                ISpline newSpline = spline.AddKnot(evaluation.Param, 1);
                // If knot insertion fails, nothing is applied and the evaluation is kept.
                if (newSpline == null)
                    return;

                ModifiedCurveTable curves = new ModifiedCurveTable();
                // The new spline is trimmed to the original curve's interval.
                curves.Add(this.sketchCurve, TrimmedCurve.Create(newSpline, sketchCurve.TrimmedCurve.Interval));
                var command = UICommandHelper.GetValidatedUICommand("AddSplinePoint");
                SketchCurveModificationCommand.DoModification(window.RootContext, context,
                    command.Text,
                    SketchCommandType.Other,
                    curves, null);
                // Clearing the evaluation hides the marker and blocks a second insertion until
                // UpdatePosition finds a new point.
                this.evaluation = null;
                 
                return;
            }
        }

        public IEvaluation Subject
        {
            get { return sketchCurve; }
        }

        #endregion Public Methods 


        #region Private Fields (2) 

        private readonly ISketchCurve sketchCurve;
        private ICurveEvaluation evaluation;

        #endregion Private Fields 
    }
}
