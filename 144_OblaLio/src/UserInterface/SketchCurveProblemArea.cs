/*
 * Marks one or more sketch curves as a problem area. Each curve's trimmed geometry is tessellated
 * once into a cached polyline at the scene's tessellation quality. That same cache serves both
 * hit-testing cursor rays and drawing the curves as thick lines in the problem colour.
 */
using System.Collections.Generic;
using OblaLio.Sketch;
using OblaLio;
using OblaLio.Geometry;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    internal class SketchCurveProblemArea : ProblemArea<ISketchCurve>
    {
        /// <summary>
        /// Built on the first use of Polylines and never rebuilt, so later changes to the
        /// tessellation quality do not reach this instance.
        /// </summary>
        private List<Point3D[]> polylines;

        public SketchCurveProblemArea(UIObject parent, ICollection<ISketchCurve> curves, IControlProblemAreaSelection selectionController)
            : base(parent, curves, selectionController)
        {
        }

        public SketchCurveProblemArea(UIObject parent, ISketchCurve curve, IControlProblemAreaSelection selectionController)
            : base(parent, Collections.CollectionHelper.Collection(curve), selectionController)
        {
        }

        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            while (true)
            {
                // An area that is not alive or cannot be selected never reports a hit. Otherwise
                // the first polyline the ray selects wins, and the hit carries the point found on
                // it.
                if (!IsAlive) return SelectionHit.Empty;
                if (!CanSelect) return SelectionHit.Empty;

                foreach (var points in this.Polylines)
                {
                    Point3D point;
                    if (CursorRay.IsSelectPolyline(cursorRay, points, out point)) return new SelectionHit(this, point, cursorRay.Ray);
                }
                return SelectionHit.Empty;
            }
        }

        private List<Point3D[]> Polylines
        {
            get
            {
                while (true)
                {
                    if (this.polylines == null)
                    {
                        this.polylines = new List<Point3D[]>();
                        foreach (var curve in this.TypedEvals)
                        {
                            this.polylines.Add(curve.TrimmedCurve.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality));
                        }
                    }
                    return this.polylines;
                }
            }
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            while (true)
            {
                if (!IsAlive) return true;

                // A selected area, or a highlight pass, uses the selected problem colour.
                var col = this.Selected || highLight ? SelectedProblemColor : ProblemColor;
                // Alpha is raised by half, for example 100 becomes 150, while the RGB channels are
                // kept.
                col = System.Drawing.Color.FromArgb((int)(col.A * 1.5), col);

                foreach (var points in this.Polylines)
                {
                    // Each polyline is drawn with a line width of 6.
                    graphics.DrawLine(points, 6, col, false);
                }

                return true;
            }
        }

        public override IProblemArea Clone()
        {
            // The clone has no parent and shares the same curves and selection controller; its
            // polyline cache starts empty and is built on first use.
            return new SketchCurveProblemArea(null, this.TypedEvals, this.SelectionController);
        }
    }
}
