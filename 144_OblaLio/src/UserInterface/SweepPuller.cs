/*
 * Implements the sweep pull action, which drives a profile made of faces, edges, sketch curves,
 * points, axes or a body along a trajectory taken from the secondary selection. SetupHandles adds
 * a PullSweepHandle only when a sweep curve of nonzero length exists, and Text picks a hint from
 * the selection counts and the modifier state. Pull builds its command from the shape of the
 * selection, trying the cases in a fixed order, and it writes back to Tool.Options along the way.
 * TryPullUpTo turns a snapped target into a distance along the nearest trajectory and then calls
 * Pull. TryFullPull animates the handle over the whole sweep distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Modeler;
using ExtrudeType = OblaLio.Commands.ExtrudeType;
using HResources = OblaLio.Properties.HintResources;
using Resources = OblaLio.Properties.Resources;
using Keys = System.Windows.Forms.Keys;

namespace OblaLio.UserInterface
{
	internal class SweepPuller : BasePuller, IContextMenu
	{
		public SweepPuller(PullTool tool) : base(tool)
		{
		}

		public override string Text
		{
			get
			{
				int numFaces = SelectionCache.SelectedOrPreselectedFaces.Count;
				int numEdges = SelectionCache.SelectedOrPreselectedEdges.Count;
				ITrimmedCurve sweepCurve = ToolHelper.TryGetSweepEdge(SelectionCache.SecondarySelectionOrPreselection);
				// NextSelectionAlt chooses between the path-face hints and the profile hints; in
				// both branches a held Control key takes precedence.
				if (Window.NextSelectionAlt)
				{
					// Sweeping path face instead
					if (ModifierKeyHelper.IsPressed(Keys.Control))
					{
						// Accumulating path faces
						return HResources.PullSweepAddTrajectory;
					}
					if (sweepCurve is not null) {
						if (numFaces == 0 && numEdges == 0)
							return HResources.PullSweepPickTrajectory;
						if (numFaces != 0 && numEdges != 0)
							return HResources.PullSweepEdgeAndFace;
						// Mixed face and edge selections have already returned, so case 1 and
						// default count faces and case 0 counts edges; for example, 3 edges give
						// the plural edge hint.
						switch (numFaces) {
							case 1: return string.Format(Resources.PullActionSweepFace, numFaces);
							case 0:
								switch (numEdges)
								{
									case 0: return string.Format(numFaces == 1 ? Resources.PullActionSweepFace : Resources.PullActionSweepFaces, numFaces);
									case 1: return string.Format(HResources.PullSweepEdge, numEdges);
									default: return string.Format(HResources.PullSweepEdges, numEdges);
								}
							default: return string.Format(Resources.PullActionSweepFaces, numFaces);
						}
					}
					else
						return HResources.PullSweepPickTrajectory;
				}
				else
				{
					// Extruding profile face
					if (ModifierKeyHelper.IsPressed(Keys.Control))
					{
						// Accumulating targets
						return HResources.PullSweepAddTargets;
					}
					if (sweepCurve is not null) {
						if (numFaces == 0 && numEdges == 0) {
							// With no faces or edges selected, selected axes switch the hint to a
							// slot, which matches the PullSlotCommand branch in Pull.
							if (SelectionCache.SelectedAxes.Count > 0) {
								return HResources.PullCreateSlot;
							} else {
								return HResources.PullSweepPickTarget;
							}
						}
						if (numFaces != 0 && numEdges != 0)
							return HResources.PullSweepEdgeAndFace;
						switch (numFaces) {
							case 1: return string.Format(Resources.PullActionSweepFace, numFaces);
							case 0:
								switch (numEdges)
								{
									case 0: return string.Format(numFaces == 1 ? Resources.PullActionSweepFace : Resources.PullActionSweepFaces, numFaces);
									case 1: return string.Format(HResources.PullSweepEdge, numEdges);
									default: return string.Format(HResources.PullSweepEdges, numEdges);
								}
							default: return string.Format(Resources.PullActionSweepFaces, numFaces);
						}
					} else {
						if (numFaces == 0 && numEdges == 0)
							return HResources.PullSweepPickTarget;
						// Without a sweep curve but with faces or edges selected, the tool-guide
						// hint is shown.
						return HResources.PullSweepUseToolGuide;
					}
				}
			}
		}

		public override bool IsFullPullEnabled {get {return true;}}
		/// <summary>
		/// Refuses when there is no sweep handle or it is locked; otherwise it animates from 0 to
		/// the handle's total sweep distance, and cleanup runs only after the animation.
		/// </summary>
		public override bool TryFullPull() {
			var handle = SelectedHandle as PullSweepHandle;
			if (handle is null) return false;
			if (handle.IsEffectivelyLocked) return false;
			Tool.AnimateFullPull(handle, 0d, handle.TotalSweepDistance);
			Tool.CleanupAfterFullPull();
			return true;
		}

		public override PullAction Action
		{
			get { return PullAction.Sweep; }
		}

		public override void SetupHandles()
		{
			base.SetupHandles();
			// Default StickySweepNormal to PathFrames when appropriate
			if (!Tool.Options.StickySweepNormal)
				Tool.Options.SweepNormalTrajectory = true;
			// A missing or zero-length sweep curve adds no handle, so no sweep handle exists for
			// this selection.
			var sweepCurve = ToolHelper.TryGetSweepEdge(SelectionCache.SecondarySelectionOrPreselection);
			if (sweepCurve is not null && !Accuracy.LengthIsZero(sweepCurve.Length))
			{
				// The handle's face comes from the primary selection, falls back to the first
				// secondary selected face, and stays null if neither has one.
				INominalFace firstFace = CommandHelper.GetFirstNominalFace(SelectionCache.SelectionOrPreselection);
				if (firstFace is null)
					CollectionHelper.TryGetFirstMember<INominalFace>(SelectionCache.SecondarySelectedFaces, out firstFace);
				Handles.Add(new PullSweepHandle(Window, firstFace, sweepCurve));
			}
		}

		public ICommand Pull(IInteractionHandler handle, double distance, ISurface snapSurface, PullResults? pullResults) {
			// A pull needs a sweep handle and a non-empty selection; preselection alone is not
			// enough here.
			if (!(handle is PullSweepHandle pullHandle) || SelectionCache.Selection.Count == 0) return null;
			ICollection<ISegment> curves = new List<ISegment>(Walk.Filter<ISegment>(SelectionCache.SecondarySelectionOrPreselection));
			// Axes alone, with no faces, sketch curves or edges, build a slot along the secondary
			// curves.
			if (SelectionCache.SelectedOrPreselectedFaces.Count == 0 && SelectionCache.SelectedSketchCurves.Count == 0 && SelectionCache.SelectedOrPreselectedEdges.Count == 0 && SelectionCache.SelectedAxes.Count > 0) {
				return new PullSlotCommand(SelectionCache.SelectedAxes, curves, distance, Tool.Options.ExtrudeType, Window);
			}
			// A single edge pulled along a single secondary item that resolves to the same master
			// edge yields no command; comparing master ids matches the same edge seen through
			// different occurrences.
			if (SelectionCache.SelectedOrPreselectedEdges.Count == 1 && SelectionCache.SecondarySelectionOrPreselection.Count == 1) {
				var masterSelectedEdge = CollectionHelper.GetFirstMember<INominalEdge>(SelectionCache.SelectedOrPreselectedEdges);
				var selectedSweepEdges = ToolHelper.GetSelectedEdges(SelectionCache.SecondarySelectionOrPreselection);
				if (selectedSweepEdges.Count > 0) {
					var masterSelectedSweepEdge = CollectionHelper.GetFirstMember<INominalEdge>(selectedSweepEdges);
					masterSelectedSweepEdge = Occurrence.GetMaster<INominalEdge>(masterSelectedSweepEdge);
					masterSelectedEdge = Occurrence.GetMaster<INominalEdge>(masterSelectedEdge);
					if (masterSelectedEdge.Id == masterSelectedSweepEdge.Id) return null;
				}
			}
			Direction trimDirection = PullTool.GetPullDirection(pullHandle, distance);
			PullTool.SetExtrudeMode(Tool, trimDirection);
			bool isReversed = false;
			// Full pulls always count as symmetric, as does the symmetric option when it is
			// enabled.
			bool isSymmetric = pullHandle.IsInFullPull || (Tool.Options.PullSymetric && Tool.Options.EnablePullSymetric);
			// Reversal is checked only for non-symmetric pulls with a recorded initial drag: the
			// pull is reversed when the dot product of the handle direction with that drag falls
			// below the angle tolerance, that is, at roughly a right angle or more.
			if (!pullHandle.InitialDragDirection.IsZero && !isSymmetric) {
				isReversed = Vector.Dot(pullHandle.Direction, pullHandle.InitialDragDirection) < Accuracy.AngleAccuracy;
			}
			var sweepableSelectedPoints = Tool.SelectionCache.SelectedPoints;
			// Point sweeps are tried first; a non-null result ends the search, otherwise the
			// branches below are tried in order.
			SweepPointCommand sweepPointCom = SweepPointCommand.TryCreate(Window, sweepableSelectedPoints, Tool.SelectionCache.SecondarySelection, distance, isReversed, isDesigner: false, isSymmetric);
			if (sweepPointCom != null) {
				return sweepPointCom;
			}
			// Blend is reset to Solid in the shared options, so it also stays Solid after this
			// pull.
			if (Tool.Options.ExtrudeType == ExtrudeType.Blend) Tool.Options.ExtrudeType = ExtrudeType.Solid;
			// Folded sheet-metal parts sweep the secondary edges, using the primary segments as
			// profiles.
			if (SelectionCache.IsFoldedSheetMetalPart) {
				var profiles = new List<ISegment>(Walk.Filter<ISegment>(SelectionCache.SelectionOrPreselection));
				var sweepEdges = new List<INominalEdge>(Walk.Filter<INominalEdge>(SelectionCache.SecondarySelectionOrPreselection));
				return new SweepSheetMetalEdgesCommand(Window.RootContext, sweepEdges, profiles, distance, Tool.Options.ExtrudeType, Tool.Options.SweepNormalTrajectory, Tool.DefaultGeometryCommandOptions, pullResults);
			}
			// A single mesh or body is swept along the curves only when it is closed; a mesh
			// counts as closed, and if both are selected the mesh is used. Any other case falls
			// through to the branches below.
			if (SelectionCache.SelectedMeshes.Count == 1 || SelectionCache.SelectedBodies.Count == 1) {
				if (curves.Count > 0) {
					bool isClosedBody = true;
					if (SelectionCache.SelectedBodies.Count == 1) {
						var body = CollectionHelper.GetFirstMember<INominalBody>(SelectionCache.SelectedBodies).Form.Body;
						isClosedBody = body.IsClosedBody;
					}
					if (isClosedBody) {
						IEvaluation root = null;
						if (SelectionCache.SelectedMeshes.Count == 1) {
							root = CollectionHelper.GetFirstMember<IMesh>(SelectionCache.SelectedMeshes);
						}
						if (root is null && SelectionCache.SelectedBodies.Count == 1) { root = CollectionHelper.GetFirstMember<INominalBody>(SelectionCache.SelectedBodies); }
						if (root != null) {
							return new SweepFacesCommand(Window.RootContext, root, curves, Tool.DefaultGeometryCommandOptions, pullResults);
						}
					}
				}
			}
			// Block faces need edge trajectories; the handle's dimension reference location and
			// the preselected snap target are passed on for placement and snapping.
			if (SelectionCache.SelectedOrPreselectedBlockFaces.Count > 0) {
				var sweepCurves = new List<INominalEdge>(Walk.Filter<INominalEdge>(SelectionCache.SecondarySelectionOrPreselection));
				if (sweepCurves.Count > 0) {
					var point = pullHandle.DimensionReferenceLocation;
					var snapEvaluation = CurrentContext.PreselectionPoint.Target;
					var isAssociative = Tool.Options.SnapAssociatedVertices;
					return new SweepBlockFacesCommand(Window, SelectionCache.SelectedOrPreselectedBlockFaces, point, sweepCurves, distance, trimDirection, snapEvaluation, isAssociative);
				}
			}
			// Every remaining case becomes a general face sweep, with the first secondary selected
			// face, if any, passed as firstFace.
			INominalFace firstFace = null;
			CollectionHelper.TryGetFirstMember<INominalFace>(Tool.SelectionCache.SecondarySelectedFaces, out firstFace);
			return new SweepFacesCommand(
					Window.RootContext,
					SelectionCache.SelectedOrPreselectedFaces,
					SelectionCache.SelectedSketchCurves,
					SelectionCache.SelectedOrPreselectedEdges,
					curves,
					distance,
					snapSurface,
					Tool.Options.ExtrudeType,
					Tool.Options.SweepNormalTrajectory,
					Tool.DefaultGeometryCommandOptions,
					pullResults,
					isFullPull: pullHandle.IsInFullPull,
					firstFace: firstFace
				);
		}

		public override ICommand Pull(IInteractionHandler handle, double distance, PullResults? pullResults) {
			return Pull(handle, distance, null, pullResults);
		}

		/// <summary>
		/// With no handles, a block-face target returns false and any other target returns true
		/// with command left null, so the caller sees success without a command.
		/// </summary>
		public override bool TryPullUpTo(IInteractionHandler handle, IEvaluation target, PullResults? pullResults, out ICommand command) {
			command = null;
			if (this.Handles.Count == 0 && target is IBlockFace) return false;
			if (this.Handles.Count == 0) return true;
			IEvaluation snap = CurrentContext.PreselectionPoint.Target;
			if (!(handle is PullSweepHandle pullHandle) || snap is null) return false;
			// Builds the trajectories from the secondary segments and keeps the one whose
			// projection of the handle location is closest; for example, squared distances of 4
			// and 1 pick the second.
			var tps = SweepTrajectory.ComputeAllTrajectories(
				PullHelper.GetCurvesFromSelection(new List<ISegment>(Walk.Filter<ISegment>(SelectionCache.SecondarySelectionOrPreselection)))
			);
			if (tps.Count < 1) return false;
			SweepTrajectory best = null;
			CompositeCurve.CompositeCurveEvaluation bestEval = null;
			double bestDist = 0;
			foreach (var trajectory in tps) {
				var tpEval = trajectory.ProjectPoint(pullHandle.Location);
				var p = tpEval.Point;
				double dist = (pullHandle.Location - p).MagnitudeSquared;
				if (best is null || dist < bestDist) {
					bestDist = dist;
					best = trajectory;
					bestEval = tpEval;
				}
			}
			// The snap target gives a point directly when it can; otherwise a plane, segment or
			// face is split against a copy of the best trajectory to find one.
			Point3D? point = PlaneFactory.GetPointFromObject(snap);
			IPlane plane = PlaneFactory.GetPlaneFromObject(snap);
			ISegment segment = snap as ISegment;
			INominalFace face = snap as INominalFace;
			if (!point.HasValue) {
				if (plane != null) {
					// A face, body or datum supplies a bounding box for the plane split; any other
					// plane source leaves the box empty.
					Box cBox = Box.Empty;
					if (snap as IDesignFace is not null) {
						cBox = (snap as IDesignFace).GetBoundingBox(Matrix.Identity);
					} else if (snap as IDesignBody is not null) {
						cBox = (snap as IDesignBody).GetBoundingBox(Matrix.Identity);
					} else if (snap as IDatum is not null) {
						cBox = (snap as IDatum).GetBoundingBox(Matrix.Identity);
					}
					new SweepTrajectory(best.GetTrimmedCurves())
						.SplitByPlane(plane, cBox, out Point3D p);
					point = p;
				}else if (segment is not null) {
					if (segment.TryGetTrimmedCurve(out var curve)) {
						new SweepTrajectory(best.GetTrimmedCurves())
							.SplitByCurve(curve, out Point3D p);
						point = p;
					}
				} else if (face is not null) {
					new SweepTrajectory(best.GetTrimmedCurves())
						.SplitByFace(face, out Point3D p);
					point = p;
				}
			}
			if (!point.HasValue) return false; // Couldn't find a valid reference location
			// The distance is the parameter change from the handle's projection to the target's;
			// for example, parameters 2.0 and 5.5 give 3.5. Math.Abs drops the sign, and a zero
			// change gives no pull.
			var param = best.ProjectPoint(point.Value).Param;
			var dParam = param - bestEval.Param; //delta T
			if ( Accuracy.LengthIsZero(dParam) ) return false;
			var pullDistance = Math.Abs(dParam);
			command = Pull(pullHandle, pullDistance, pullResults);
			return command is not null;
		}

		public void MenuOpening(MenuEventArgs e) {
			// Puts the SweepFull item in the first position of the context menu.
			e.InsertMenuItem(0, "SweepFull");
		}
	}
}
