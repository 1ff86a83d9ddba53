/*
 * Builds and drives a variable-section sweep in the pull tool, using the selected faces or curves
 * as the section. TryCreate gathers segments from the secondary selection and from the
 * preselection buckets, and checks the selection. It constructs the puller only when there is an
 * origin trajectory plus either a second trajectory, a direction segment or a revolve line. The
 * constructor turns these into an origin curve and an X curve and creates one
 * VariableSectionSweepCommand. Pull, OptionsChanged and TryFullPull all re-run Update on that same
 * command. Render draws the O and X labels and the command's preview geometry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Unity;
using OblaLio;
using OblaLio.Api.V20;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal partial class VariableSweepPuller : BasePuller
    {
        /// <summary>
        /// Reverses OriginTrajectory when set, and is XORed into the flip that Pull passes to the
        /// command; its value is copied from the puller this one replaces.
        /// </summary>
        bool flipOrigin;
        bool flipX;
        IList<ISegment> sweepSegments;
        ICollection<ISegment> directionSegments;
        /// <summary>
        /// Read by Pull as the full-pull argument to Update; TryFullPull sets it only for the
        /// duration of a full pull.
        /// </summary>
        Flag fullPull;

        /// <summary>
        /// The single command created in the constructor; Pull returns this same instance each time
        /// rather than a new one.
        /// </summary>
        VariableSectionSweepCommand command;

        /// <summary>
        /// The puller for the sweep segments (their first trajectory is the origin trajectory,
        /// the second the X trajectory; with one trajectory the first direction segment stands
        /// for the X trajectory, else there is none) and the selected faces and curves as the
        /// section. The flips of the puller it replaces are kept.
        /// </summary>
        VariableSweepPuller(PullTool tool, IList<ISegment> sweepSegments, ILine revolveLine, ICollection<ISegment> directionSegments, VariableSweepPuller previous)
            : base(tool)
        {
            this.sweepSegments = sweepSegments;
            this.directionSegments = directionSegments;
            fullPull = new Flag(false);
            // Carrying the flips over keeps the user's reversal when TryCreate replaces the active
            // puller with a new one.
            if (previous != null)
            {
                flipOrigin = previous.flipOrigin;
                flipX = previous.flipX;
            }

            // Uses the same squared fit tolerance as TryCreate, so the trajectories match the ones
            // that passed its check.
            var trajectories = SweepTrajectory.ComputeAllTrajectories(PullHelper.GetCurvesFromSelection(sweepSegments),
                Accuracy.FitTolerance * Accuracy.FitTolerance).ToList();
            // trajectories[0] exists because TryCreate only calls this constructor when at least
            // one trajectory was found.
            ITrimmedCurve origin = ToTrimmedCurve(trajectories[0]);
            ITrimmedCurve x = null;
            // The X curve is chosen in this order: the second trajectory, then the first direction
            // curve, then a line through the projection of the origin's start onto the revolve
            // line. That line runs along the revolve direction and is as long as the origin, e.g.
            // an origin of length 10 gives the interval 0 to 10.
            if (trajectories.Count > 1)
                x = ToTrimmedCurve(trajectories[1]);
            else if (directionSegments.Count > 0)
                x = PullHelper.GetCurvesFromSelection(directionSegments).FirstOrDefault();
            else if (revolveLine != null)
                x = OblaLio.Geometry.TrimmedCurve.Create(new OblaLio.Geometry.Line(revolveLine.ProjectPoint(origin.StartPoint).Point, revolveLine.Direction), new OblaLio.Geometry.Interval(0, origin.Length));

            command = new VariableSectionSweepCommand(tool.Window.RootContext, tool.SelectionCache.SelectedFaces,
                tool.SelectionCache.SelectedTrimmedCurves, origin, x);
            // The initial update has no flip, no full pull and no pull results, so the preview
            // exists before any drag.
            command.Update(tool.Window.RootContext, false, tool.Options.SweepNormalTrajectory, tool.Options.SweepScale, false, null);
        }

        /// <summary>The trajectory as one curve: its only curve, else its curves merged.</summary>
        static ITrimmedCurve ToTrimmedCurve(SweepTrajectory trajectory)
        {
            // A single curve is returned as is; otherwise the curves are merged smoothly at linear
            // resolution and the reported discontinuities are discarded.
            if (trajectory.TrimmedCurves.Count == 1)
                return trajectory.TrimmedCurves[0];
            IList<double> discontinuities;
            return OblaLio.Modeler.DefaultModeler.Modeler.MergeTrimmedCurvesSmooth(trajectory.TrimmedCurves, Accuracy.LinearResolution, out discontinuities);
        }

        public static VariableSweepPuller TryCreate(PullTool tool)
		{
            {
                // These three lists take the preselection context's bucket points for direction,
                // sweep and rotate, so that points in those buckets count as candidates.
                List<SelectionPoint> dirSelection = new List<SelectionPoint>();
                List<SelectionPoint> sweepselection = new List<SelectionPoint>();
                List<SelectionPoint> rotateSelection = new List<SelectionPoint>();

				if (tool.SelectionCache.PreselectionContext is { })
                {
					dirSelection.AddRange(tool.SelectionCache.PreselectionContext.BucketSelectionPoints[SelectionBucket.Direction]);
					sweepselection.AddRange(tool.SelectionCache.PreselectionContext.BucketSelectionPoints[SelectionBucket.Sweep]);
					rotateSelection.AddRange(tool.SelectionCache.PreselectionContext.BucketSelectionPoints[SelectionBucket.Rotate]);
				}

                IList<ISegment> sweepSegments;
                ICollection<ISegment> directionSegments;
                ICollection<IEvaluation> rotateSegments;
                ITrimmedCurve axis;
                ILine revolveLine;
                double tolerance;
                ICollection<SweepTrajectory> trajectories;

                // The hovered point joins whichever bucket the tool will fill next, so a preview
                // appears before the click.
                if (tool.SelectionCache.PreselectionContext is { })
                {
                    var ps = tool.SelectionCache.PreselectionContext.PreselectionPoint;
                    if (ps.Target is { })
                    {
                        // If the pre-selected item is of any of these add it to the respective bucket which will be analyzed for sweep (trajectory/direction)
                        // segments and revolve axis/axes.
                        if (tool.NextSelectionBucket == SelectionBucket.Direction)
                        {
							dirSelection.Add(ps);
                        }

                        if (tool.NextSelectionBucket == SelectionBucket.Sweep)
                        {
							sweepselection.Add(ps);
                        }

                        if (tool.NextSelectionBucket == SelectionBucket.Rotate)
                        {
							rotateSelection.Add(ps);
                        }
                    }
                }

                // A section is required: without selected trimmed curves or faces there is nothing
                // to sweep.
                if (tool.SelectionCache.SelectedTrimmedCurves.Count == 0 && tool.SelectionCache.SelectedFaces.Count == 0)
                {
                    return null;
                }

                // Any selected item that is neither a face nor a trimmed curve rejects the sweep,
                // e.g. 2 faces plus 1 body gives 2 < 3 and returns null.
                if (tool.SelectionCache.SelectedTrimmedCurves.Count + tool.SelectionCache.SelectedFaces.Count < tool.SelectionCache.Selection.Count)
                {
                    return null;
                }

                // At least two items are needed across the secondary selection and the three
                // buckets; a hovered point added above counts toward this.
                if (tool.SelectionCache.SecondarySelection.Count +   sweepselection.Count + dirSelection.Count + rotateSelection.Count < 2)
                {
                    return null;
                }

                sweepSegments = new List<ISegment>();
                directionSegments = new List<ISegment>();
                rotateSegments = new List<IEvaluation>();
              
                // Determine the segments from the selection buckets.
                foreach (var p in tool.SelectionCache.PreselectionContext.SecondarySelectionPoints)
                {
                    // Points in rotate mode only feed the revolve axis, even when they are
                    // segments; other segments go to direction or sweep by their mode.
                    var mode = p.Type as PullSelectMode?;
                    if (mode == PullSelectMode.SelectRotate)
                    {
                        rotateSegments.Add(p.Target);
                    }

                    if (p.Target is ISegment segment)
                    {
                        if (mode == PullSelectMode.SelectDirection)
                        {
                            directionSegments.Add(segment);
                        }
                        else if (mode != PullSelectMode.SelectRotate)
                        {
                            sweepSegments.Add(segment);
                        }
                    }
                }

                foreach (var p in rotateSelection)
                {
                    rotateSegments.Add(p.Target);
                }

                foreach (var p in sweepselection)
                {
                    if (p.Target is ISegment segment)
                    {
                        sweepSegments.Add(segment);
                    }
                }

                foreach (var p in dirSelection)
                {
                    if (p.Target is ISegment segment)
                    {
                        directionSegments.Add(segment);
                    }
                }

                // The axis is found from all rotate targets; revolveLine is set only when that
                // axis is a line.
                axis = ToolHelper.GetRevolveAxis(tool.CurrentContext, rotateSegments);
                revolveLine = axis?.GetCurve<ILine>();

                // if we don't have a revolve line, but we did select a segment, use it
                if (revolveLine == null && directionSegments.Count == 0 && sweepSegments.Count > 0)
                {
                    sweepSegments = new List<ISegment>(Walk.Filter<ISegment>(tool.SelectionCache.SecondarySelectionOrPreselection));
                }

                var curves = PullHelper.GetCurvesFromSelection(sweepSegments);

                tolerance = Accuracy.FitTolerance * Accuracy.FitTolerance;
                trajectories = SweepTrajectory.ComputeAllTrajectories(curves, tolerance);
                // This test matches the constructor's fallbacks, so a puller is built only when it
                // can find an X reference or a second trajectory.
                if (trajectories.Count >= 2 || (trajectories.Count == 1 && (revolveLine != null || directionSegments.Count > 0)))
                {
                    // The active puller is passed as previous, so its flips carry over.
                    return new VariableSweepPuller(tool, sweepSegments, revolveLine, directionSegments, tool.ActivePuller as VariableSweepPuller);
                }
                return null;
            }
        }

        ITrimmedCurve OriginTrajectory
        {
            // Each access builds a reversed curve when flipOrigin is set, rather than storing one.
            get { return flipOrigin ? TrimmedCurve.ReverseTrimmedCurve(command.OriginTrajectory) : command.OriginTrajectory; }
        }

        ITrimmedCurve Xtrajectory
        {
            get { return flipX ? TrimmedCurve.ReverseTrimmedCurve(command.Xtrajectory) : command.Xtrajectory ; }
        }

        public override ICommand Pull(IInteractionHandler handle, double distance, PullResults pullResults)
        {
            PullVariableSweepHandle pullHandle = handle as PullVariableSweepHandle;
            if (pullHandle is null)
                return null;

            // A drag whose projection on the handle direction falls below AngleAccuracy counts as
            // flipped. For example, direction (1,0,0) and drag (-2,0,0) give -2, which is flipped.
            // When flipOrigin is set, the XOR inverts this.
            bool flipped = Vector.Dot(pullHandle.Direction, pullHandle.DragLocation - pullHandle.StartLocation) < Accuracy.AngleAccuracy;
            flipped ^= flipOrigin;

            // Update parameters
            command.Update(Window.RootContext, flipped, 
                Tool.Options.SweepNormalTrajectory, Tool.Options.SweepScale, (bool)fullPull, pullResults);
            return command;
        }

        public override void SetupHandles()
        {
            base.SetupHandles();

            // A zero-length origin gets only the base handles and no sweep handle.
            if (Accuracy.LengthIsZero(OriginTrajectory.Length))
                return;

            Handles.Add(new PullVariableSweepHandle(Window, OriginTrajectory));
        }

        public void OptionsChanged()
        {
            // Re-runs the command with the current sweep options, unflipped and with the full-pull
            // argument set to true.
            command.Update(Window.RootContext, false, Tool.Options.SweepNormalTrajectory, Tool.Options.SweepScale, true, null);
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Any exception while drawing is caught and ignored, so Render still returns true.
            try
            {
                // Labels sit just before each trajectory's start, offset back along the tangent by
                // 5% of the origin length, e.g. 1 unit for a length of 20.
                double scale = OriginTrajectory.Length * 0.05;
				var eval = OriginTrajectory.EvalProportion(0);
				Point3D pt = eval.Point - (scale * eval.Tangent);
                render.DrawText("O", pt, Vector.Zero, Color.Empty);
                if (Xtrajectory != null)
                {
                    eval = Xtrajectory.EvalProportion(0);
                    pt = eval.Point - (scale * eval.Tangent);
                    render.DrawText("X", pt, Vector.Zero, Color.Empty);
                }

                var normals = command.NormalPlanePoints;
                var preview = command.PreviewSections;

                // Preview sections are drawn in green and normal-plane outlines in blue, each only
                // when the command supplies them.
                if (preview != null)
                {
                    foreach (var spts in preview)
                    {
                        render.DrawLine(spts, -1, Color.Green);
                    }
                }
                if (normals != null)
                {
                    foreach (Point3D[] pts in normals)
                    {
                        render.DrawLine(pts, -1, Color.Blue);
                    }
                }
            }
            catch (Exception) { }

            return true;
        }

        public override PullAction Action
        {
            get { return PullAction.Sweep; }
        }

        public override string Text
        {
            get
            {
                // Curves take precedence over faces in the hint; the edge count adds preselected
                // edges, sketch curves and trimmed curves, and the count picks the singular or
                // plural resource.
                var faceCount = SelectionCache.SelectedOrPreselectedFaces.Count;
                var edgeCount = SelectionCache.SelectedOrPreselectedEdges.Count + SelectionCache.SelectedSketchCurves.Count + SelectionCache.SelectedTrimmedCurves.Count;
                if (edgeCount > 0)
                {
                    return string.Format(edgeCount == 1 ? HintResources.PullVariableSectionSweepCurve : HintResources.PullVariableSectionSweepCurves, edgeCount);
                }

                if (faceCount > 0)
                {
                    return string.Format(faceCount == 1 ? HintResources.PullVariableSectionSweepFace : HintResources.PullVariableSectionSweepFaces, faceCount);
                }
                
                return HintResources.PullVariableSectionSweep;
            }
        }

        public override bool IsFullPullEnabled
        {
            get { return true; }
        }

        public override bool TryFullPull()
        {
            // A full pull needs a selected sweep handle that is not locked; otherwise it reports
            // false and nothing moves.
            var pullHandle = SelectedHandle as PullVariableSweepHandle;
            if (pullHandle is null)
                return false;

            if (pullHandle.IsEffectivelyLocked)
                return false;

            // Inside this block, moving the handle to relative value 1 drives Pull with fullPull
            // true, and the cleanup also runs before the flag is released.
            using (new SetFlag(fullPull, true, true))
            {
                pullHandle.GoToRelativeValue(1);
                Tool.CleanupAfterFullPull();
            }          
            return true;
        }
    }
}
