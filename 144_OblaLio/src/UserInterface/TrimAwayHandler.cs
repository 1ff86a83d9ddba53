/*
 * Implements a sketch tool that trims a segment off the preselected sketch curve. ProcessPoint
 * projects the cursor onto that curve and asks SketchHelper.RemoveCurveSegment which pieces a trim
 * would produce, then stores the pieces for red highlighting in Render. When the state advances to
 * 1, a TrimAwayCommand runs with the curve and the projected point. InverseTrim switches the
 * highlighted pieces and recomputes the preview from the last projected point.
 */
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Scripting.Utils;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    class TrimAwayHandler : SketchHandler
    {
        ISketchCurve sketchCurve;
        readonly IList<ITrimmedCurve> curvesToRemove;
        Point3D startPoint;
        bool _inverseTrim;

        public TrimAwayHandler(IInteractionWindow window)
            : base(window, 1)
        {
            curvesToRemove = new List<ITrimmedCurve>();
        }

        protected override SnapSettings OverrideSnapSettings { get { return SnapSettings.NoSketch; } }

        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            // This is cleared first, so the highlight from a previous cursor position never
            // lingers when the new pick is invalid or the trim fails.
            curvesToRemove.Clear();

            sketchCurve = CurrentContext.Preselection as ISketchCurve;
            // If nothing usable is preselected, the pick is invalid and the cursor point is
            // returned unchanged.
            if (sketchCurve == null || sketchCurve.IsDeleted)
            {
                sketchCurve = null;
                isValidPickpoint = false;
                return cursorPoint;
            }

            // The projected point, not the raw cursor, is used both for the preview and for the
            // command run later.
            startPoint = sketchCurve.TrimmedCurve.ProjectPoint(cursorPoint).Point;

            ITrimmedCurve newCurve;
            IList<ITrimmedCurve> otherOutCurves;
            ICollection<ISketchCurve> toRemove;
            ICollection<ISketchCurve> replacements;
            if (SketchHelper.RemoveCurveSegment(sketchCurve, startPoint, CurrentContext.CurvesInActiveSketches,
                                                out otherOutCurves, out newCurve, out toRemove, out replacements))
            {
                // In inverse mode the other pieces are highlighted, but if RemoveCurveSegment
                // reported none, the removed segment is highlighted instead.
                if (InverseTrim && !CollectionHelper.IsEmpty(otherOutCurves))
                    curvesToRemove.AddRange(otherOutCurves);
                else
                    curvesToRemove.Add(newCurve);
            }

            return base.ProcessPoint(cursorPoint, out isValidPickpoint);
        }

        protected override void StateTransition()
        {
            base.StateTransition();

            // The command uses the curve and point stored by the most recent ProcessPoint call.
            if (CurrentState == 1)
            {
                ICommand command = new TrimAwayCommand(RootContext, CurrentContext, sketchCurve, startPoint,
                                                       InverseTrim);
                OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            }
        }

        protected override void Cleanup()
        {
            sketchCurve = null;
            curvesToRemove.Clear();
            base.Cleanup();
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (CollectionHelper.IsEmpty(curvesToRemove) || sketchCurve == null)
                return true;

            // A curve deleted since the preview was computed is dropped, and nothing is drawn.
            if (sketchCurve.IsDeleted)
            {
                sketchCurve = null;
                return true;
            }

            // Construction curves get a dashed highlight, and normal curves a solid one.
            RenderingType rt = RenderingType.Selection1;
            if (sketchCurve.IsConstruction)
                rt = RenderingType.SelectionDashed0;

            foreach (ITrimmedCurve curve in curvesToRemove)
                render.HighLightLine(
                    curve.GetPolyline(GraphicsSceneContext.TessellationQuality), Color.Red, rt);

            return true;
        }

        protected override ShiftDimensionModes ShiftDimensionMode { get { return ShiftDimensionModes.None; } }

        public bool InverseTrim
        {
            get { return _inverseTrim; }
            // After clearing state, ProcessPoint is re-run at the stored point. It reads the
            // current preselection again, so the refreshed preview depends on what is preselected
            // now, not only on the earlier curve.
            set
            {
                _inverseTrim = value;
                Cleanup();
                bool isValidPickPoint;
                ProcessPoint(startPoint, out isValidPickPoint);
            }
        }
    }
}
