/*
 * A drag tool that bends an existing sketch curve. A mouse-down takes the preselected curve, or
 * the single selection if nothing is preselected. Grabbing a non-end point on a curve switches to
 * dragging by origin. Setup records the curve's endpoints and the tangents of neighbouring curves
 * at them, and adds two BendDimension objects to the window. Each mouse move snaps the cursor and
 * applies a SketchBendCurveCommand; ending the drag completes the command, aborting cancels it,
 * and both clear the drag state. The companion snap provider reads the recorded endpoints and
 * tangents through IThreePointArcLikeTool to offer snaps onto the chord line or onto an arc
 * tangent to a neighbouring curve.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Snap;
using System;
using System.Collections.Generic;
using OblaLio.SessionCore;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds the state of one bend drag. SetupDragCurve fills it, MouseMoved reads it, and Cleanup
    /// or a new setup resets it.
    /// </summary>
    internal class BendHandler : AbstractPointClickInteractionHandler, IThreePointArcLikeTool, ICustomRender, IHasSnapProviders, ICancelClickInteractionHandler
    {
		#region Fields

		/// <summary>
		/// Directions of neighbouring curves at the start point, filled by SetupDragCurve and read
		/// by the snap provider through StartTangents; zero directions are never added.
		/// </summary>
		public List<Direction> startCurveTangents = new List<Direction>();
		/// <summary>
		/// Directions of neighbouring curves at the end point, the end-side counterpart of
		/// startCurveTangents, exposed through EndTangents.
		/// </summary>
		public List<Direction> endCurveTangents = new List<Direction>();
		/// <summary>
		/// Created once with this handler as its tool, so its snaps always see this handler's
		/// current endpoints and tangent lists.
		/// </summary>
		private readonly ThreePointArcTangentNeighborSnapProvider snapProvider;
		private ISketchCurve draggedCurve;
		/// <summary>
		/// True when the drag began on a curve point that is not an end point; it turns snapping
		/// off through EnableSnap and is passed to every bend command.
		/// </summary>
		private bool draggingByOrigin;
		/// <summary>
		/// Set at setup when the curve is a line or an ellipse, before any bend, and passed
		/// unchanged to each command of the drag.
		/// </summary>
		private bool isOriginallyTrueMirror;
		/// <summary>
		/// Start and end are captured once at setup, so snapping during the drag works from the
		/// endpoints as they were before bending.
		/// </summary>
		private Point3D start;
		private Point3D end;
		/// <summary>
		/// Cached when the handler is enabled; it is cleared only when found deleted.
		/// </summary>
		private IEvaluation selection;

		#endregion Fields

		#region Constructors

		public BendHandler(IInteractionWindow interactionWindow)
            : base(interactionWindow)
        {
            snapProvider = new ThreePointArcTangentNeighborSnapProvider(this);
        }
        #endregion

        #region Properties

        #region IInteractionHandler Members
        public override IInteractionContext CurrentContext
        {
            get 
            {
                // The explicit cast throws if the active tool does not implement
                // IHasCurrentContext.
                IHasCurrentContext currentContext = (IHasCurrentContext)Window.ActiveTool;
                return currentContext.CurrentContext;
            }
        }
        #endregion

        #region EditStateInteractionHandler members
        private ISketchCurve DraggedCurve
        {
            get { return draggedCurve; }
            set
            {
                // Copies the filtered BendDimension objects into a list first, because removing
                // them while walking the live collection would change it mid-enumeration; this
                // removes every BendDimension, not only this handler's.
                foreach (var oldDimensions in new List<BendDimension>(Walk.Filter<BendDimension>(Window.RootUIObject.UIObjects)))
                    Window.RootUIObject.Remove(oldDimensions);

                draggedCurve = value;

                if (draggedCurve != null)
                {
                    // Two dimensions are added, one for each flag value; setting null only removes
                    // the old ones.
                    Window.RootUIObject.Add(new BendDimension(Window, draggedCurve, false));
                    Window.RootUIObject.Add(new BendDimension(Window, draggedCurve, true));
                    Window.RootUIObject.AdvanceFocus();
                }
            }
        }

        protected void Cleanup()
        {
            // Goes through the property setter so the bend dimensions are removed as well.
            DraggedCurve = null;
            draggingByOrigin = false;
            // Tangent lists are cleared here so that they do not carry entries past the end of a
            // drag.
            startCurveTangents.Clear();
            endCurveTangents.Clear();
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // The edit-blend tool is told of both enabling and disabling.
                base.IsEnabled = value;

                if (Window.IsEditBlend())
                {
                    EditBlendTool tool = Window.EditBlend.EditBlendToolObj as EditBlendTool;
                    if (tool != null)
                        tool.ReactivateEditBlendTool(value);
                }

                // On enable, the cached selection is refreshed only when there is a single
                // selection; otherwise the previous one is reused.
                if (value && CurrentContext.SingleSelection != null)
                    selection = NativeContextHelper.GetNativeEval<IEvaluation>(Window.RootContext, CurrentContext.SingleSelection);

                if (value && selection != null)
                {
                    // A deleted cached selection is dropped and the drag setup is skipped.
                    if (selection.IsDeleted)
                    {
                        selection = null;
                        return;
                    }

                    SetupDragCurve(selection);
                }
            }
        }
        #endregion


        #endregion

        #region Public methods

        /// <summary>
        /// Left empty, so a click does not act; the drag is prepared in MouseDown.
        /// </summary>
        public override void StartClick(Point3D cursorRay)
        {
        }

        public override void MouseDown(Point3D cursorRay)
        {
            IEvaluation preselection = CurrentContext.Preselection;
            if (preselection == null)
                preselection = CurrentContext.SingleSelection;

            if (preselection == null)
                return;

            // The base handler only sees the press when a usable curve was found, so no drag
            // starts otherwise.
            if (!SetupDragCurve(preselection))
                return;
            
            base.MouseDown(cursorRay);
        }

        /// <summary>
        /// Resets all drag state, then resolves the curve to drag. It returns false when no curve
        /// is found or the curve is deleted or in the sketch-mirror selection bucket; in that case
        /// DraggedCurve stays null and no dimensions remain.
        /// </summary>
        private bool SetupDragCurve(IEvaluation preselection)
        {
            DraggedCurve = null;
            draggingByOrigin = false;
            startCurveTangents.Clear();
            endCurveTangents.Clear();

            ISketchCurve curve = preselection as ISketchCurve;
            if (curve == null)
            {
                ICurvePoint cPt = preselection as ICurvePoint;
                // End points are excluded, so only a non-end point on a curve starts a bend by
                // origin.
                if (cPt != null && !cPt.IsDeleted && !(cPt.Evaluation is EndPoint))
                {
                    curve = cPt.Parent;
                    draggingByOrigin = true;
                }
            }

            if (curve != null)
            {
                ICollection<IEvaluation> mirror;
                if (curve.IsDeleted || (CurrentContext.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out mirror) &&
                    mirror.Contains(curve)))
                    return false;

                DraggedCurve = curve;
                isOriginallyTrueMirror = curve.IsGeometry<ILine>() || curve.IsGeometry<IEllipse>();
                DCMProviderManager.Instance.WriteDebugLine("Setting if original curve was line");
            }

            if (DraggedCurve == null)
                return false;
            start = DraggedCurve.StartPoint;
            end = DraggedCurve.EndPoint;

            // For every hit curve that contains the start point, a neighbour that begins there
            // gives its outgoing start tangent, and any other gives the tangent at the projected
            // start point.
            foreach (Pair<IEvaluation, ITrimmedCurve> curvePair in WalkPreselectedCurves(start))
            {
                if (curvePair.Second.ContainsPoint(start))
                {
                    Direction tangent;
                    if (curvePair.Second.StartPoint == start)
                    {
                        tangent = TrimmedCurve.StartTangentOut(curvePair.Second);
                    }
                    else
                    {
                        tangent = curvePair.Second.ProjectPoint(start).Tangent;
                    }
                    if (!tangent.IsZero)
                        startCurveTangents.Add(tangent);
                }
            }

            foreach (Pair<IEvaluation, ITrimmedCurve> curvePair in WalkPreselectedCurves(end))
            {
                if (curvePair.Second.ContainsPoint(end))
                {
                    Direction tangent;
                    // The end side negates the end tangent of a neighbour ending there, where the
                    // start side uses the start tangent unchanged; the projected tangent is not
                    // negated.
                    if (curvePair.Second.EndPoint == end)
                    {
                        tangent = -TrimmedCurve.EndTangentOut(curvePair.Second);
                    }
                    else
                    {
                        tangent = curvePair.Second.ProjectPoint(end).Tangent;
                    }
                    if (!tangent.IsZero)
                        endCurveTangents.Add(tangent);
                }
            }
            return true;

        }

        /// <summary>
        /// Lazily yields curves hit at a point. It skips null or deleted objects and those the snap
        /// manager ignores, keeps only objects that give a single curve, and keeps all of them when
        /// there is no sketching plane.
        /// </summary>
        public IEnumerable<Pair<IEvaluation, ITrimmedCurve>> WalkPreselectedCurves(Point3D selectionPoint)
		{
			foreach (IEvaluation candidate in this.CurrentContext.ActiveGraphics.GetSelectionHitList(selectionPoint))
			{
				if (candidate != null && !candidate.IsDeleted)
				{
					if (!this.CurrentContext.SnapManager.IgnoreObjects.Contains(candidate))
					{
						ITrimmedCurve curve = ToolPlaneFactory.GetCurvesFromObjectRespectingSectioning(this.CurrentContext, candidate)
							.SingleMemberOrDefault<ITrimmedCurve>();
						if (curve != null)
						{
							if (this.CurrentContext.SketchingPlane == null || this.CurrentContext.SketchingPlane.ContainsCurve(curve))
							{
								yield return new Pair<IEvaluation, ITrimmedCurve>(candidate, curve);
							}
						}
					}
				}
			}
			yield break;
		}

        public override bool MouseMoved(Point3D cursorPoint)
        {
            if (DraggedCurve == null)
                return false;

            IsDragging = true;
            // The dragged curve is added to the snap manager's ignore list, so the cursor does not
            // snap onto the curve being bent.
            CurrentContext.SnapManager.IgnoreObjects.Add(DraggedCurve);

            var newSnapPoint = CurrentContext.SnapManager.SnapSketch(cursorPoint);

            Direction axis;

            ICircle circle = null;
            if (!DraggedCurve.IsDeleted)
                circle = DraggedCurve.TrimmedCurve.GetGeometry<ICircle>();

            // A circular curve bends about its own axis; any other curve uses the sketching
            // plane's normal.
            if (circle != null)
                axis = circle.DirZ;
            else
                axis = DirZ;

            // Each move applies a new command built from the snapped point; EndDrag or
            // AbortMouseOperation ends the sequence.
            var cmd = new SketchBendCurveCommand(Window, DraggedCurve, axis, newSnapPoint, draggingByOrigin, isOriginallyTrueMirror);
            Window.Session.ApplyCommand(cmd);

            return true;            
        }

        public override void EndDrag(Point3D cursorPoint)
        {
            // The command is completed before Cleanup, and Cleanup runs before the base handler
            // ends the drag.
            Window.Session.CompleteCommand();
            Cleanup();
            base.EndDrag(cursorPoint);
        }

        public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
        {
            // Returns no line geometry; drawing is done in Render.
            return EmptyCollection<Point3D[]>.Default;
        }

        public ICollection<ISnapProvider> SnapProviders
        {
            get
            {
                // Builds a new one-element array on each call around the same provider.
                return new[] { snapProvider };
            }
        }

        #endregion

        #region ICustomRender Members
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            render.DrawSnapManager();
            return true;
        }
        #endregion

        #region IThreePointArcLikeTool Members

        public Point3D Start
        {
            get { return start; }
        }

        public Point3D End
        {
            get { return end; }
        }

        public IList<Direction> StartTangents
        {
            get { return startCurveTangents; }
        }

        public IList<Direction> EndTangents
        {
            get { return endCurveTangents; }
        }

        public bool EnableSnap
        {
            // Snapping is offered only while a whole curve is dragged, not when dragging by
            // origin.
            get { return DraggedCurve != null && !draggingByOrigin; }
        }

        public Direction DirZ
        {
            get
            {
                return CurrentContext.SketchingPlane.DirZ;
            }
        }

        public bool SnapToLine
        {
            // Always true, so the provider always tries the chord-line snap and the tangent snap
            // gets no intersection track.
            get {  return true; }
        }

        protected override bool TryConvertCursorRay(ILine ray, out Point3D point)
        {
            IPlane plane1 = CurrentContext.SketchingPlane;
            // With no sketching plane the cursor ray cannot be turned into a point, so conversion
            // fails.
            if (plane1 == null)
                return TryGetHelper.Failed(out point);

            return plane1.TryGetPointInPlane(ray, out point);
        }

        #endregion

        public bool CancelInteraction()
        {
            // Both cancel hooks return false, leaving cancellation to other handlers.
            return false;
        }

        public bool CancelMode()
        {
            return false;
        }

        public override bool AbortMouseOperation()
        {
            // The command is aborted and the scenes are redrawn before the drag state is cleared.
            base.AbortMouseOperation();
            Session.Current.AbortCommand();
            Window.UpdateScenes();
            Cleanup();
            return true;
        }
    }

    /// <summary>
    /// Offers snaps that make the bent arc meet a neighbouring curve tangentially, or lie on the
    /// straight chord between the endpoints.
    /// </summary>
    internal class ThreePointArcTangentNeighborSnapProvider : ISnapProvider
	{
		private readonly IThreePointArcLikeTool handler;

		/// <summary>
		/// A snap point plus the curve used to draw its tangent indicator and, optionally, serve as
		/// the intersection track.
		/// </summary>
		private class ThreePointArcTangentNeighborSnapInstance : SnapInstance
		{
			private readonly ITrimmedCurve ourArc;

			private readonly bool startTangent;

			private readonly bool endTangent;
			private readonly bool useSnapCurve;

			public ThreePointArcTangentNeighborSnapInstance(bool useSnapCurve, Point3D snapPoint, ITrimmedCurve ourArc, bool startTangent, bool endTangent)
				: base(snapPoint, SnapCategory.SnapEndpointTangent)
			{
				this.ourArc = ourArc;
				this.startTangent = startTangent;
				this.endTangent = endTangent;
                this.useSnapCurve = useSnapCurve;
			}

			public override void Render(IGraphics render, RenderMode renderMode)
			{
                // The start indicator uses the tangent at proportion 0 and the end indicator the
                // tangent at the projected end point.
                if (startTangent)
                    IndicatorHelper.DrawVertexTangentIndicator(render, ourArc.StartPoint, ourArc.EvalProportion(0).Tangent);
                if (endTangent)
                    IndicatorHelper.DrawVertexTangentIndicator(render, ourArc.EndPoint, ourArc.ProjectPoint(ourArc.EndPoint).Tangent);
			}

            public override IHasCurve IntersectionTrack
			{
				get
				{
					// When useSnapCurve is true, the arc becomes the track for intersection
					// snapping; otherwise the base track is used.
					if (useSnapCurve)
						return ourArc;
					else
						return base.IntersectionTrack;
				}
			}

			public override SnapInstance Clone()
			{
                // Clones and context conversions keep the category; the conversions transform both
                // the point and the curve.
                return new ThreePointArcTangentNeighborSnapInstance(useSnapCurve, SnapPoint, ourArc, startTangent, endTangent) { Category = Category };
			}

			public override SnapInstance ConvertToContext(IInteractionContext context)
			{
                return new ThreePointArcTangentNeighborSnapInstance(useSnapCurve, context.TransformToContext * SnapPoint, TrimmedCurve.Create(ourArc, context.TransformToContext), startTangent, endTangent) { Category = Category };
			}

			public override SnapInstance ConvertToWindow(IInteractionContext context)
			{
                return new ThreePointArcTangentNeighborSnapInstance(useSnapCurve, context.TransformToWindow * SnapPoint, TrimmedCurve.Create(ourArc, context.TransformToWindow), startTangent, endTangent) { Category = Category };
			}

			public override string Name
			{
				get
				{
					return OblaLio.Properties.Resources.SnapToTangentNeighbor;
				}
			}

		}

		public ThreePointArcTangentNeighborSnapProvider(IThreePointArcLikeTool handler)
		{
			this.handler = handler;
		}

		/// <summary>
		/// Builds the arc through start, end and cursor, and continues only when it is circular. A
		/// chord-line snap is yielded when the cursor lies within the hit distance of the start-end
		/// segment. Each tangent gives a circle through both endpoints, tangent to it at its own
		/// endpoint, and the cursor is projected onto that circle. With a hit distance of 5, a
		/// projection 3 away qualifies and one 5 away does not.
		/// </summary>
		public IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
		{
			if (handler.EnableSnap)
			{
				Direction? startDir = null;
				Direction? endDir = null;

				var arc = ArcFactory.CreateThreePointArc(handler.Start, handler.End, cursorPoint);
				if (arc != null && arc.IsGeometry<ICircle>())
				{
					if (handler.SnapToLine)
					{
						var line = new LineSegment(handler.Start, handler.End);
						var projection = cursorPoint - line.ProjectPointToCurve(cursorPoint).Point;

						if (projection.Magnitude < snapInfo.HitDistance)
						{
							var lineSnapPoint = line.ProjectPointToCurve(cursorPoint).Point;
							yield return new ThreePointArcTangentNeighborSnapInstance(false, lineSnapPoint, line, false, false);
						}
					}
					ICircle circle = (ICircle) arc.Curve;
					SortedDictionary<double, object[]> tangentCandidates = new SortedDictionary<double, object[]>();
					foreach (var dir in handler.StartTangents)
					{
						if (dir.IsZero) continue;
						var toBeTangentCircle = CircleFactory.CreateTangentCircle(handler.Start, handler.End, dir);
						if (toBeTangentCircle == null) continue;
						// the candidate point = the cursor point projected onto the toBeTangentCircle
						var candidatePoint = toBeTangentCircle.ProjectPoint(cursorPoint).Point;
						var projection = candidatePoint - cursorPoint;
						if (projection.Magnitude >= snapInfo.HitDistance) continue;
						// add a ranking based on the deviation between the centers of the circles (true by way of the start direction)
						tangentCandidates[(circle.Origin - toBeTangentCircle.Origin).Magnitude] = new object[]{true, dir, candidatePoint};
					}
					foreach (var dir in handler.EndTangents)
					{
						if (dir.IsZero) continue;
						var toBeTangentCircle = CircleFactory.CreateTangentCircle(handler.End, handler.Start, dir);
						if (toBeTangentCircle == null) continue;
						var candidatePoint = toBeTangentCircle.ProjectPoint(cursorPoint).Point;
						var projection = candidatePoint - cursorPoint;
						if (projection.Magnitude >= snapInfo.HitDistance) continue;
						tangentCandidates[(circle.Origin - toBeTangentCircle.Origin).Magnitude] = new object[] { false, dir, candidatePoint};
					}

					if (tangentCandidates.Count > 0)
					{
						List<double> keys = new List<double>(tangentCandidates.Keys);
						keys.Sort();

						// SortedDictionary keys are already ascending, so keys[0] is the candidate
						// closest to the arc. With deviations 0.4 and 1.2, the 0.4 entry wins and
						// only that one snap is yielded.
						if ((bool)tangentCandidates[keys[0]][0])
							startDir = (Direction)tangentCandidates[keys[0]][1];
						else
							endDir = (Direction)tangentCandidates[keys[0]][1];

						var minPoint = (Point3D)tangentCandidates[keys[0]][2];
						// The arc is rebuilt through the winning point so the indicator shows the
						// tangent arc, and the flags mark only the winning end.
						arc = ArcFactory.CreateThreePointArc(handler.Start, handler.End, minPoint);
						yield return new ThreePointArcTangentNeighborSnapInstance(!handler.SnapToLine, minPoint, arc, startDir.HasValue, endDir.HasValue);
					}
				}
			}
		}

		public bool NeedsCurve
		{
			// False, as the candidates come from the tool's endpoints and tangents, not from a
			// hovered curve.
			get { return false; }
		}

		public SnapCategory Category
		{
			get { return SnapCategory.SnapEndpointTangent; }
		}

		/// <summary>
		/// Holds no per-snap state, so there is nothing to reset.
		/// </summary>
		public void Reset()
		{
		}

	    /// <summary>
	    /// Uses the tool's context, so the snap works in the same space as the drag.
	    /// </summary>
	    public IInteractionContext CurrentContext { get { return handler.CurrentContext; } }
	}

}
