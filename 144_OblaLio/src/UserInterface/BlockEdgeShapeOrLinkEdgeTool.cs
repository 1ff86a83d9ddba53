/*
 * Reshapes block edges with the mouse in the modes of EdgeShapeOrLinkEdgeMode. While hovering,
 * SelectEdgePoint snaps to an existing shape point or projects onto the hovered segment, switching
 * between BlockEdgeShape and MoveBlockEdgeShapePoint, and Render marks that point. Mouse down
 * fixes blockEdge and may run ModifyBlockEdgeShapeCommand; in move mode the mouse moves open an
 * undo group and reshape the edge live, and mouse up records the undo step, closes the group and
 * clears the gesture state. The static flags and curve type are shared by every instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.BlockModeler;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class BlockEdgeShapeOrLinkEdgeTool : BaseTool<BlockEdgeShapeOrLinkEdgeToolHandler>
	{
	    /// <summary>
	    /// This tool sets it on mouse down and clears it on mouse up, so it is null while hovering;
	    /// Render and OnMouseMove rely on that.
	    /// </summary>
	    public IBlockEdge blockEdge;   // the selected edge...

	    public Point3D? edgePoint;

	    public static bool SplitEdgeAutomatic = false;

        public static bool AllEdges = false;

	    public static HexaEdgeCurveType CurveType = HexaEdgeCurveType.Spline;

	    int edgeSegment    = -1;

		public BlockEdgeShapeOrLinkEdgeTool(IInteractionWindow window)
			: base(window)
		{
			this.Handler = new BlockEdgeShapeOrLinkEdgeToolHandler(window, this);
			this.RegisterPlugin(new EdgeShapeOrLinkPickboxPlugin(this, PickBoxFilter.BlockEdges, null));
		}
		/// <summary>
		/// Index of the existing shape point under the cursor, or -1; SegmentPoints is read at
		/// editVertex + 1, so index 0 maps to its second entry.
		/// </summary>
		int editVertex     = -1;

		bool DraggingEdgePoint = false;
	    private Point3D startPoint;
	    private ILine startRay;
	    private ILine endRay;

	    public EdgeShapeOrLinkEdgeMode mode = EdgeShapeOrLinkEdgeMode.ModifyEdgeShape;

        private IToolPlugin pickboxPlugin;

        public void OnPickBoxSelect(ICollection<IEvaluation> selection)
        {
            if (selection.Any() == false)
                return;

            this.Handler.HandlePickboxOrKeyboardSelection(selection);
        }

        /// <summary>
        /// Reads the root context preselection on each call; with AllEdges set only the edge is
        /// returned and edgePoint, edgeSegment, editVertex and mode keep their values.
        /// </summary>
        internal IBlockEdge SelectEdgePoint()
	    {
	        var edge = Window.RootContext.Preselection as IBlockEdge;
	        if (edge == null)
	            return null;

            if (!AllEdges)
            {
                SelectionPoint point = Window.RootContext.PreselectionPoint;
                // editVertex is the index of the point in the entire points array...
                edgePoint = point.RefinedPoint;
                edgeSegment = BlockingHelper.GetBlockEdgeSegment(edge, edgePoint.Value);
                editVertex = BlockingHelper.GetBlockEdgePointIndex(edge, edgePoint.Value);
                // On an existing shape point the marker snaps onto it and BlockEdgeShape becomes
                // MoveBlockEdgeShapePoint; elsewhere the point is projected onto its segment and
                // the mode switches back.
                if (editVertex > -1)
                {
                    edgePoint = edge.SegmentPoints[editVertex + 1];
                    if (mode == EdgeShapeOrLinkEdgeMode.BlockEdgeShape)
                        mode = EdgeShapeOrLinkEdgeMode.MoveBlockEdgeShapePoint;
                }
                else
                {
                    edgePoint = edge.ProjectPoint(edgePoint.Value, edgeSegment);
                    if (mode == EdgeShapeOrLinkEdgeMode.MoveBlockEdgeShapePoint)
                        mode = EdgeShapeOrLinkEdgeMode.BlockEdgeShape;
                }
            }
            return edge;
        }

		/// <summary>
		/// Uses the current context, not the root context, so edgePoint and editVertex are
		/// recomputed here, while edgeSegment stays as SelectEdgePoint found it.
		/// </summary>
		internal void ModifyEdgeShape()
		{
			var pre = this.CurrentContext.Preselection;
			SelectionPoint point = this.CurrentContext.PreselectionPoint;
			// editVertex is the index of the point in the entire points array...
			edgePoint = point.RefinedPoint;
			editVertex = BlockingHelper.GetBlockEdgePointIndex(blockEdge, edgePoint.Value);
			// BlockEdgeShape sends the hovered segment; other modes send the shape point index,
			// which may be -1.
			var seg = mode == EdgeShapeOrLinkEdgeMode.BlockEdgeShape ? edgeSegment : editVertex;
			if (blockEdge != null)
			{
                if (edgePoint != null || SplitEdgeAutomatic || AllEdges)
				{
					var blkEdges = new List<IBlockEdge>();
					blkEdges.Add(blockEdge);
					Session.Current.ExecuteCommand(new ModifyBlockEdgeShapeCommand(Window, blkEdges, edgePoint.GetValueOrDefault(), seg, mode, CurveType, SplitEdgeAutomatic, AllEdges));
					Window.UpdateScenes();
					if (mode == EdgeShapeOrLinkEdgeMode.BlockEdgeShape)
						editVertex = seg;
				}
			}
		}

		/// <summary>
		/// Runs only with SplitEdgeAutomatic set and a non-null collection; the command gets the
		/// origin and no vertex, so seg is edgeSegment in BlockEdgeShape mode and -1 otherwise.
		/// </summary>
		internal void ModifyEdgeShapeAutomatic(ICollection<IBlockEdge> blockEdges)
		{
			if (!SplitEdgeAutomatic)
				return;

			if (blockEdges != null)
			{
				var pre = this.CurrentContext.Preselection;
				edgePoint = Point3D.Origin;
				editVertex = -1;
				var seg = mode == EdgeShapeOrLinkEdgeMode.BlockEdgeShape ? edgeSegment : editVertex;
				Session.Current.ExecuteCommand(new ModifyBlockEdgeShapeCommand(Window, blockEdges, edgePoint.Value, seg, mode, CurveType, SplitEdgeAutomatic, AllEdges));
				Window.UpdateScenes();
				if (mode == EdgeShapeOrLinkEdgeMode.BlockEdgeShape)
					editVertex = seg;
			}
		}

		public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
	    {
		    if (eventArgs.Button != MouseButtons.Left)
			    return;

			blockEdge = SelectEdgePoint();

			if (blockEdge != null)
		    {
			    // With Control held, or in any mode but BlockEdgeShape and LinkEdge, no command
			    // runs here; in MoveBlockEdgeShapePoint mode the change comes from the drag in
			    // OnMouseMove.
			    if (!ModifierKeyHelper.IsPressed(Keys.Control))
			    {
				    if (mode == EdgeShapeOrLinkEdgeMode.BlockEdgeShape || mode == EdgeShapeOrLinkEdgeMode.LinkEdge)
				    {
					    ModifyEdgeShape();
				    }
			    }
		    }

		    if (AllEdges)
		    {
				// move mouse to execute a command
			    this.SelectedHandle = (IInteractionHandler)Handler;
		    }
		    else
                this.SelectedHandle = null; // to clear preview graphics when command is executed...

		    if (SplitEdgeAutomatic || mode == EdgeShapeOrLinkEdgeMode.LinkEdge)
			    pickboxPlugin.OnMouseDown(eventArgs, cursorRay);
	    }

        /// <summary>
        /// dir is the part of the origin shift perpendicular to the start ray, scaled by the
        /// direction's squared length. Example: start origin (0,0,0), direction (0,0,1), end origin
        /// (1,0,5): the inner cross gives (0,-1,0), then dir is (1,0,0), dropping the 5 along the
        /// ray. A zero dir keeps the identity; otherwise the matrix moves startPoint to the origin,
        /// rotates by the two ray directions, and moves it to startPoint + dir.
        /// </summary>
        private static bool GetTransform(IBlockEdge blkEdge, Point3D startPoint, ILine startRay, ILine endRay, out Matrix transform)
		{
			transform = Matrix.Identity;

			Vector dir = Vector.Cross(startRay.Direction, Vector.Cross(endRay.Origin - startRay.Origin, startRay.Direction));
			if (dir.Direction.IsZero)
			{
				return true;
			}

			var newPos = startPoint + dir;
			transform = Matrix.CreateTranslation(newPos - Point3D.Origin) * 
						AngleHelper.CreateRotation(endRay.Direction, startRay.Direction) * 
						Matrix.CreateTranslation(Point3D.Origin - startPoint);

			return true;
		}

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
	    {
		    if (blockEdge != null)
		    {
				if (mode == EdgeShapeOrLinkEdgeMode.MoveBlockEdgeShapePoint)   // here we are dragging a point on the edge
				{
					// The first move only opens the undo group and stores the start point and ray;
					// later moves measure from that fixed start, so shifts do not pile up.
					if (!DraggingEdgePoint)
					{
						DraggingEdgePoint = true;
						BlockingUndoHelper.BlockingUndoGroupBegin(blockEdge.Parent);
						startPoint = blockEdge.SegmentPoints[editVertex + 1];
						startRay = cursorRay.Ray;
						return;
					}
					else
					{
						endRay = cursorRay.Ray;

						// The shift is found in the edge's component space and conjugated back, so
						// it applies to the world-space startPoint.
						var worldToComp = TransformOcc.GetTransformFromMaster(blockEdge).Inverse;

						var startRayLocal = new Line(worldToComp * startRay.Origin, worldToComp * startRay.Direction);
						var endRayLocal = new Line(worldToComp * endRay.Origin, worldToComp * endRay.Direction);

						Matrix transform;
						if (!GetTransform(blockEdge, worldToComp * startPoint, startRayLocal, endRayLocal, out transform))
							transform = Matrix.Identity;

						transform = worldToComp.Inverse * transform * worldToComp;

						var newLoc = transform * startPoint;
						edgePoint = blockEdge.ProjectPoint(newLoc, edgeSegment);

						// The edge changes directly on every move; the undoable command runs once,
						// on mouse up.
						BlockingHelper.ModifyBlockEdgeShape(new List<IBlockEdge>(){ blockEdge }, edgePoint.Value, editVertex, mode, CurveType, SplitEdgeAutomatic, false);
						Window.UpdateScenes();
					}
				}
		    }
		    else
		    {
			    SelectEdgePoint();
		    }

		    if (SplitEdgeAutomatic || mode == EdgeShapeOrLinkEdgeMode.LinkEdge)
				pickboxPlugin.OnMouseMove(eventArgs, cursorRay);
		}

	    public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
	    {
		    base.OnMouseUp(eventArgs, cursorRay);

			// Only a drag opened an undo group, so only then is the undo action added, the mesh
			// updated and the group closed.
			if (blockEdge != null && DraggingEdgePoint)
			{
					Session.Current.ExecuteCommand(Resources.MoveBlockEdgePointCommandName, () =>
					{
						BlockingUndoHelper.AddBlockingUndoAction(blockEdge.Parent, false,
							BlockingOperation.ModifyBlockEdge, null);
						BlockingHelper.BlockingMeshAutoUpdate(new[] { blockEdge.Parent }, true);
					});
					BlockingUndoHelper.BlockingUndoGroupEnd(blockEdge.Parent);
			}

			blockEdge = null;
		    edgePoint = null;
		    edgeSegment = -1;
		    editVertex  = -1;

		    DraggingEdgePoint = false;

			if (SplitEdgeAutomatic || mode == EdgeShapeOrLinkEdgeMode.LinkEdge)
				pickboxPlugin.OnMouseUp(eventArgs, cursorRay);
		}

	    public override bool Render(IGraphics render, double pixelSize, bool highLight)
	    {
		    if (SplitEdgeAutomatic || mode == EdgeShapeOrLinkEdgeMode.LinkEdge)
			    pickboxPlugin.Render(render, pixelSize, highLight);

            if (!AllEdges)
            {
                if (edgePoint != null && edgeSegment >= 0)
                {

                    var color = System.Drawing.Color.Purple;
                    string spriteName;
                    if (mode == EdgeShapeOrLinkEdgeMode.BlockEdgeShape && blockEdge != null)
                    {
                        spriteName = @"OblaLio.Resources.BallSmallColored.png";
                        // edgeSegment is clamped to the last segment, becoming -1 with no segments
                        // so nothing is drawn; that segment's dimension sets the colour: 1 green,
                        // 3 cyan, else purple.
                        if (edgeSegment >= blockEdge.SegmentDimensions.Length)
                            edgeSegment = blockEdge.SegmentDimensions.Length - 1;

                        if (edgeSegment < 0)
                            return true;

                        var cells = blockEdge.SegmentDimensions[edgeSegment];
                        if (cells == 1)
                            color = System.Drawing.Color.Green;
                        else if (cells == 3)
                            color = System.Drawing.Color.Cyan;

                    }
                    else
                    {
                        // As blockEdge is null while hovering, hovering in BlockEdgeShape mode
                        // also lands here and draws only on an existing shape point.
                        if (editVertex < 0)
                            return true;

                        spriteName = @"OblaLio.Resources.BallLargeColoredHighlit.png";
                        color = System.Drawing.Color.Yellow;
                    }
                    SnapAnnotation.RenderSprite(render, spriteName, edgePoint.Value, Vector.Zero, color);
                    base.Render(render, pixelSize, highLight);
                }
            }
            else
            {
                // highlight all edges in this blocking
                IBlockEdge edge = Window.RootContext.Preselection as IBlockEdge;
                // With AllEdges set, every block edge of the blocking holding the hovered edge is
                // highlighted instead.
                if (edge != null)
                {
                    IBlocking blk = BlockingHelper.GetBlocking(new List<IEvaluation> { edge });
                    var edges = new Collections.CollectionConverter<IBlockEdge, IEvaluation>(blk.BlockEdges);
                    SelectionStyle highlight = new SelectionStyle(SelectionType.PreHighlightSup);
                    foreach (var evaluation in blk.BlockEdges)
                    {
                        render.DrawObject(evaluation, highlight);
                    }
                }
            }
            return true;
	    }

		private class EdgeShapeOrLinkPickboxPlugin : PickboxPlugin
		{
			private readonly BlockEdgeShapeOrLinkEdgeTool tool;

			public EdgeShapeOrLinkPickboxPlugin(BlockEdgeShapeOrLinkEdgeTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
				: base(tool, pickBoxFilter, showDelegate, true)
			{
				this.tool = tool;
			}

			protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
			{
				tool.OnPickBoxSelect(pickboxSelection.Select(selectionPoint => selectionPoint.Target).ToList());
			}

			protected override void UpdatePreview(IPickBox pickBox)
			{
				// The filter is reset before each preview and apply, so a filter set elsewhere
				// does not carry into these steps.
				Filter = PickBoxFilter.BlockEdge;
				base.UpdatePreview(pickBox);
			}

			protected override void ApplyPickbox(IPickBox pickBox)
			{
				Filter = PickBoxFilter.BlockEdge;
				base.ApplyPickbox(pickBox);
			}
		}
	}
}
