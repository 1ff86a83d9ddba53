/*
 * Runs an interactive tool that pairs selected blocking topology (block vertices, edges and faces)
 * with geometry (nominal edges and faces, edge points, meshes and named selections), then runs
 * association commands on the pair. The handler switches between a Blocking and a Geometry
 * selection mode. IsValid filters picks for the current mode, StartClick records what kind of
 * blocking entity was clicked and which geometry targets were picked, and selection events rebuild
 * the cached blocking list and, for Render, arrows from block points to their projections.
 * Tool-guide commands switch the mode, associate, or delete; afterwards they clear the cached
 * lists and usually return to Blocking mode. The nested options group toggles four static,
 * mutually exclusive flags shared by every handler instance, and those flags change both what
 * IsValid accepts and which command Associate builds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class BlockingAssocToolHandler : BaseToolHandler, IKeyboardHandler
    {
        /// <summary>
        /// Created by InitializeToolOptions(enable: true). The IsEnabled setter calls into it, so
        /// the options must be initialized before the tool is enabled.
        /// </summary>
        private BlockingAssocToolOptions blockingAssocOptionsGroup;
        /// <summary>
        /// Passed to the plain AssocBlockingCommand. Only the delete command sets it to true; the
        /// associate command and each enabling of the tool reset it to false.
        /// </summary>
        private bool deleteAssociation;
        /// <summary>
        /// The option flags are static, so every handler instance shares them and they keep their
        /// values across tool activations. The static constructor supplies their starting values.
        /// </summary>
        private static bool decomposeEdges;
        private static bool snapAssociatedVertices;
        private static bool updateAssociations;
        private static bool groupEdgesByAngle;
        /// <summary>
        /// Stored in degrees, because OnValueChanged converts the angle input before assigning it.
        /// It reaches a command only on the group-by-angle/update path; the other commands get a
        /// fixed 10.0 instead.
        /// </summary>
        private static double tangentialAngle;
        /// <summary>
        /// Backing field for Mode. Reading Mode can itself rewrite this field, so code that needs
        /// the raw value must not assume the getter leaves it untouched.
        /// </summary>
        private SelectionMode mode;

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // Enabling builds a fresh options group. Disabling disposes the one an earlier
            // enabling call created, so the two calls must come in pairs.
            if (enable)
            {
                blockingAssocOptionsGroup = new BlockingAssocToolOptions(optionsPanel, this);
            }
            else
            {
                this.blockingAssocOptionsGroup.Dispose();
            }
        }

        public SelectionMode Mode
        {
            get
            {
                // This getter has a side effect. While the window reports NextSelectionAlt during
                // Blocking mode, it writes Geometry into the field itself, so the switch stays in
                // place after the flag clears. Nothing here switches Geometry back to Blocking.
                if (this.Window != null && this.Window.NextSelectionAlt && this.mode == SelectionMode.Blocking)
                    this.mode = SelectionMode.Geometry;
                return this.mode;
            }
            set
            {
                if (this.mode == value)
                    return;
                this.mode = value;
            }
        }

        /// <summary>
        /// Defaults: no decomposing, snapping of associated vertices on, no updating, no grouping
        /// by angle, and a 10-degree tangential angle.
        /// </summary>
        static BlockingAssocToolHandler()
        {
            decomposeEdges = false;
            snapAssociatedVertices = true;
            updateAssociations = false;
            groupEdgesByAngle = false;
            tangentialAngle = 10.0;
        }

        /// <summary>
        /// PreviewAssociation and ShowAssociation replace this with a new list rather than filling
        /// it. The commands clear whichever list is current after they run.
        /// </summary>
        private ICollection<IEvaluation> blockingObjects = (ICollection<IEvaluation>)new List<IEvaluation>();
        private ICollection<IEvaluation> geometryObjects = (ICollection<IEvaluation>)new List<IEvaluation>();
        /// <summary>
        /// Each entry is a pair of points, a block position and its projection, that Render draws
        /// as an arrow.
        /// </summary>
        private ICollection<Point3D[]> associationVectors = (ICollection<Point3D[]>)new List<Point3D[]>();
        /// <summary>
        /// Records the kind of blocking entity clicked last in Blocking mode. In Geometry mode,
        /// IsValid uses it to choose which geometry kinds are pickable. It starts as Edge, so
        /// nominal edges are accepted before any blocking click.
        /// </summary>
        private BlockingAssocToolHandler.BlockingMode blockingMode = BlockingAssocToolHandler.BlockingMode.Edge;

        public BlockingAssocToolHandler(IInteractionWindow window)
          : base(window)
        {
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // The early return also keeps the handlers below from being added twice.
                // Subscribing the same handler twice would make every window event run it twice.
                if (value == this.IsEnabled)
                    return;
                base.IsEnabled = value;
                this.SetCommandHandlers(value);
                // The option commands are bound and unbound together with the tool-guide commands,
                // using the same add flag.
                this.blockingAssocOptionsGroup.SetOptionCommandHandlers(value);
                if (value)
                    this.Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(this.Window_PreselectionHitListChanged);
                else
                    this.Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(this.Window_PreselectionHitListChanged);
                if (value)
                {
                    this.Window.SelectionChanged += new SelectionEventHandler(this.Window_SelectionChanged);
                    // Each activation starts by picking blocking entities, with any pending delete
                    // request dropped.
                    this.Mode = SelectionMode.Blocking;
                    this.deleteAssociation = false;
                }
                else
                    this.Window.SelectionChanged -= new SelectionEventHandler(this.Window_SelectionChanged);
            }
        }

        public bool DecomposeEdges
        {
            get
            {
                return BlockingAssocToolHandler.decomposeEdges;
            }
            set
            {
                BlockingAssocToolHandler.decomposeEdges = value;
                // Only switching the option on discards the cached blocking entities, their arrows
                // and any block edges or faces in the selection. Switching it off leaves
                // everything as it is.
                if (!BlockingAssocToolHandler.decomposeEdges)
                    return;
                this.blockingObjects.Clear();
                this.associationVectors.Clear();
                this.RemoveBlockingObjectsFromSelection();
            }
        }

        public bool UpdateAssociations
        {
            get
            {
                return BlockingAssocToolHandler.updateAssociations;
            }
            set
            {
                BlockingAssocToolHandler.updateAssociations = value;
                // Same discard-on-enable rule as DecomposeEdges. In this mode IsValid lets only
                // block edges through, so any earlier faces or vertices would be stale.
                if (!BlockingAssocToolHandler.updateAssociations)
                    return;
                this.blockingObjects.Clear();
                this.associationVectors.Clear();
                this.RemoveBlockingObjectsFromSelection();
            }
        }

        public bool GroupEdgesByAngle
        {
            get
            {
                return BlockingAssocToolHandler.groupEdgesByAngle;
            }
            set
            {
                BlockingAssocToolHandler.groupEdgesByAngle = value;
                // Grouping by angle also restricts Blocking-mode picks to block edges, so enabling
                // it drops the cached blocking state in the same way.
                if (!BlockingAssocToolHandler.groupEdgesByAngle)
                    return;
                this.blockingObjects.Clear();
                this.associationVectors.Clear();
                this.RemoveBlockingObjectsFromSelection();
            }
        }

        /// <summary>
        /// Unlike the boolean options, changing the angle clears nothing. It only affects the next
        /// group-by-angle association.
        /// </summary>
        public double TangentialAngle
        {
            get
            {
                return BlockingAssocToolHandler.tangentialAngle;
            }
            set
            {
                BlockingAssocToolHandler.tangentialAngle = value;
            }
        }

        public bool SnapAssociatedVertices
        {
            get
            {
                return BlockingAssocToolHandler.snapAssociatedVertices;
            }
            set
            {
                BlockingAssocToolHandler.snapAssociatedVertices = value;
            }
        }

        /// <summary>
        /// Keeps every selected item that is not a block edge or block face; block vertices and
        /// geometry stay selected. Example: a selection of three items holding one block edge keeps
        /// two. Because 2 is less than 3, the selection points are rebuilt from those two.
        /// </summary>
        private void RemoveBlockingObjectsFromSelection()
        {
            ICollection<IEvaluation> evaluationObjects = (ICollection<IEvaluation>)new List<IEvaluation>();
            foreach (IEvaluation selection in this.CurrentContext.Selection)
            {
                if (!(selection is IBlockEdge) && !(selection is IBlockFace))
                    evaluationObjects.Add(selection);
            }
            // If nothing was filtered out, the selection is already free of block edges and faces,
            // and it is left untouched.
            if (evaluationObjects.Count >= this.CurrentContext.Selection.Count)
                return;
            bool filterChanged;
            this.CurrentContext.SelectionPoints = SelectionHelper.IncrementSelection(this.CurrentContext.SelectionPoints, false, evaluationObjects, out filterChanged);
            this.Window.ControlSelection = true;
        }

        /// <summary>
        /// In Blocking mode, grouping or updating accepts only block edges; otherwise vertices,
        /// edges and faces are accepted. In Geometry mode, updating accepts nothing and decomposing
        /// accepts only nominal edges. Otherwise the choice follows blockingMode, and meshes are
        /// accepted in every case. Example: after a block vertex click, nominal edges and edge
        /// points pass, but a nominal face passes only if it is also an IMesh.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            switch (this.Mode)
            {
                case SelectionMode.Blocking:
                    if (this.GroupEdgesByAngle || this.UpdateAssociations)
                        return target is IBlockEdge;
                    if (!(target is IBlockVertex) && !(target is IBlockEdge))
                        return target is IBlockFace;
                    return true;
                case SelectionMode.Geometry:
                    if (this.UpdateAssociations)
                        return false;
                    if (this.DecomposeEdges)
                        return target is INominalEdge;
                    // Vertex accepts nominal edges or edge points, Edge accepts nominal edges, and
                    // Face accepts nominal faces. Any other combination falls through to the mesh
                    // test.
                    if (this.blockingMode == BlockingAssocToolHandler.BlockingMode.Vertex && (target is INominalEdge || target is IEdgePoint) || this.blockingMode == BlockingAssocToolHandler.BlockingMode.Edge && target is INominalEdge || this.blockingMode == BlockingAssocToolHandler.BlockingMode.Face && target is INominalFace)
                        return true;
                    return target is IMesh;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Rewrites the hover hit list in place: each hit on a mesh point becomes a hit on that
        /// point's parent, with the same approximate point and distance. Hovering a mesh point
        /// therefore preselects its parent.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // An empty hit list is left alone, and no preview is recomputed.
            if (((List<SelectionHit>)e.Hitlist).Count == 0)
                return;
            SelectionHitList selectionHitList = new SelectionHitList();
            foreach (SelectionHit hit in (List<SelectionHit>)e.Hitlist)
            {
                IEvaluation targetEvaluation = hit.TargetEvaluation;
                if (targetEvaluation is IMeshPoint)
                    selectionHitList.Add(new SelectionHit(targetEvaluation.Parent, hit.ApproximatePoint, hit.DistanceAlong));
                else
                    selectionHitList.Add(hit);
            }
            ((List<SelectionHit>)e.Hitlist).Clear();
            // The caller's list is cleared and refilled rather than replaced, because the event
            // argument holds the list the window goes on to use.
            e.Hitlist.AddRange((IEnumerable<SelectionHit>)selectionHitList);
            // The preview is rebuilt from the current selection, not from the hovered item, so it
            // refreshes on every hover change.
            this.PreviewAssociation(this.CurrentContext.Selection);
        }

        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // ShowAssociation acts only in Blocking mode, so selection changes in Geometry mode do
            // not touch the arrows.
            this.ShowAssociation(this.CurrentContext.Selection);
        }

        public override void StartClick(ILine cursorRay)
        {
            // A click on empty space drops the geometry targets when picking geometry, clears the
            // selection, and returns to Blocking mode. When decomposing, it stays in the current
            // mode, which the decompose option set to Geometry.
            if (this.CurrentContext.Preselection == null)
            {
                if (this.Mode == SelectionMode.Geometry)
                    this.geometryObjects.Clear();
                this.CurrentContext.ClearSelection();
                if (!this.DecomposeEdges)
                    this.Mode = SelectionMode.Blocking;
            }
            else
            {
                IEvaluation preselection = this.CurrentContext.Preselection;
                if (this.Mode == SelectionMode.Blocking)
                {
                    // Only the three blocking kinds update blockingMode. Any other preselection
                    // keeps the previous kind.
                    if (preselection is IBlockEdge)
                        this.blockingMode = BlockingAssocToolHandler.BlockingMode.Edge;
                    else if (preselection is IBlockVertex)
                        this.blockingMode = BlockingAssocToolHandler.BlockingMode.Vertex;
                    else if (preselection is IBlockFace)
                        this.blockingMode = BlockingAssocToolHandler.BlockingMode.Face;
                    this.Window.HandleSelection(this.CurrentContext, true, false);
                }
                else if (this.Mode == SelectionMode.Geometry)
                {
                    // For a nominal edge, Ctrl toggles the edge in geometryObjects and a plain
                    // click replaces the targets with it. ControlSelection is forced on only
                    // around activeTool.Click and then restored to its earlier value.
                    if (preselection is INominalEdge)
                    {
                        BlockingAssocTool activeTool = InteractionWindow.ActiveWindow.ActiveTool as BlockingAssocTool;
                        this.Window.HandleSelection(this.CurrentContext, true, false);
                        if (ModifierKeyHelper.IsPressed(Keys.Control))
                        {
                            if (this.geometryObjects.Contains(preselection))
                                this.geometryObjects.Remove(preselection);
                            else
                                this.geometryObjects.Add(preselection);
                        }
                        else
                        {
                            this.geometryObjects.Clear();
                            this.geometryObjects.Add(preselection);
                        }
                        bool controlSelection = this.Window.ControlSelection;
                        this.Window.ControlSelection = true;
                        activeTool.Click();
                        this.Window.ControlSelection = controlSelection;
                    }
                    else if (preselection is INominalFace || preselection is IEdgePoint || (preselection is IMesh || preselection is INamedSelection))
                    {
                        // With Ctrl held and something already selected, clicks on faces, edge
                        // points, meshes or named selections are ignored. The early return also
                        // skips the preview below.
                        if (ModifierKeyHelper.IsPressed(Keys.Control) && this.CurrentContext.Selection.Count > 0)
                            return;
                        this.geometryObjects.Clear();
                        this.geometryObjects.Add(preselection);
                        this.Window.HandleSelection(this.CurrentContext);
                    }
                }
                // In Geometry mode this replaces geometryObjects with the filtered selection. The
                // selection, rather than the Ctrl bookkeeping above, therefore decides the final
                // targets.
                this.PreviewAssociation(this.CurrentContext.Selection);
            }
        }

        /// <summary>
        /// Refreshes only the list belonging to the current mode: blocking sources in Blocking
        /// mode, geometry targets in Geometry mode. It never touches the arrows.
        /// </summary>
        public void PreviewAssociation(ICollection<IEvaluation> selection)
        {
            if (this.Mode == SelectionMode.Blocking)
            {
                this.blockingObjects = this.BuildBlockingSources(selection);
                return;
            }
            if (this.Mode != SelectionMode.Geometry)
                return;
            this.geometryObjects = this.BuildGeometryTargets(selection);
        }

        public void ShowAssociation(ICollection<IEvaluation> selection)
        {
            if (this.Mode != SelectionMode.Blocking)
                return;
            this.blockingObjects = this.BuildBlockingSources(selection);
            // When no blocking entity is selected, the old arrows stay in associationVectors.
            // Render still skips them, because it requires blocking objects.
            if (!this.blockingObjects.Any<IEvaluation>())
                return;
            this.associationVectors = this.BuildAssociationVectors(this.blockingObjects);
        }

        /// <summary>
        /// Filters the selection down to block edges, faces and vertices, keeping their order and
        /// any repeats.
        /// </summary>
        private ICollection<IEvaluation> BuildBlockingSources(ICollection<IEvaluation> selection)
        {
            List<IEvaluation> evaluationList = new List<IEvaluation>();
            foreach (IEvaluation selection1 in (IEnumerable<IEvaluation>)selection)
            {
                if (selection1 is IBlockEdge || selection1 is IBlockFace || selection1 is IBlockVertex)
                    evaluationList.Add(selection1);
            }
            return (ICollection<IEvaluation>)evaluationList;
        }

        /// <summary>
        /// Filters the selection down to the geometry kinds that can be association targets,
        /// keeping their order.
        /// </summary>
        private ICollection<IEvaluation> BuildGeometryTargets(ICollection<IEvaluation> selection)
        {
            List<IEvaluation> evaluationList = new List<IEvaluation>();
            foreach (IEvaluation selection1 in (IEnumerable<IEvaluation>)selection)
            {
                if (selection1 is INominalEdge || selection1 is INominalFace || (selection1 is IEdgePoint || selection1 is IMesh || selection1 is INamedSelection))
                    evaluationList.Add(selection1);
            }
            return (ICollection<IEvaluation>)evaluationList;
        }

        /// <summary>
        /// Builds one arrow per point that moves under projection. Block edges are handled first:
        /// each endpoint projects onto its edge, as does the midpoint of each segment. Selected
        /// block vertices are handled second. blockVertexList records vertices already drawn, so an
        /// endpoint shared by two selected edges gets one arrow. Example: edges A-B and B-C, each
        /// with three segment points, give arrows at A, B and C, plus four midpoints. Any pair
        /// whose ends are equal is dropped.
        /// </summary>
        private ICollection<Point3D[]> BuildAssociationVectors(ICollection<IEvaluation> selection)
        {
            List<IBlockVertex> blockVertexList = new List<IBlockVertex>();
            List<Point3D[]> point3DArrayList = new List<Point3D[]>();
            foreach (IEvaluation evaluation in (IEnumerable<IEvaluation>)selection)
            {
                if (evaluation is IBlockEdge blockEdge)
                {
                    if (!blockVertexList.Contains(blockEdge.StartVertex))
                    {
                        Point3D[] point3DArray = new Point3D[2]
                        {
              blockEdge.StartVertex.Position,
              blockEdge.ProjectPoint(blockEdge.StartVertex.Position, -1)
                        };
                        if (point3DArray[0] != point3DArray[1])
                            point3DArrayList.Add(point3DArray);
                    }
                    blockVertexList.AddUnique<IBlockVertex>(blockEdge.StartVertex);
                    if (!blockVertexList.Contains(blockEdge.EndVertex))
                    {
                        Point3D[] point3DArray = new Point3D[2]
                        {
              blockEdge.EndVertex.Position,
              blockEdge.ProjectPoint(blockEdge.EndVertex.Position, -1)
                        };
                        if (point3DArray[0] != point3DArray[1])
                            point3DArrayList.Add(point3DArray);
                    }
                    blockVertexList.AddUnique<IBlockVertex>(blockEdge.EndVertex);
                    Point3D[] segmentPoints = blockEdge.SegmentPoints;
                    // Segments are consecutive pairs of segment points, so n points give n-1
                    // midpoint arrows, and an edge with fewer than two points gives none.
                    for (int index = 1; index < ((IEnumerable<Point3D>)segmentPoints).Count<Point3D>(); ++index)
                    {
                        Point3D[] point3DArray = new Point3D[2];
                        point3DArray[0] = Point3D.GetMidPoint(segmentPoints[index - 1], segmentPoints[index]);
                        point3DArray[1] = blockEdge.ProjectPoint(point3DArray[0], -1);
                        if (point3DArray[0] != point3DArray[1])
                            point3DArrayList.Add(point3DArray);
                    }
                }
            }
            foreach (IEvaluation evaluation in (IEnumerable<IEvaluation>)selection)
            {
                if (evaluation is IBlockVertex vertex)
                {
                    // A dimension-0 vertex uses its own projected location. Other vertices are
                    // projected onto their first block edge, unless the edge pass already drew
                    // them.
                    if (vertex.Dimension == 0)
                    {
                        Point3D[] point3DArray = new Point3D[2]
                        {
              vertex.Position,
              vertex.ProjectedVertexLoc()
                        };
                        if (point3DArray[0] != point3DArray[1])
                            point3DArrayList.Add(point3DArray);
                    }
                    else
                    {
                        // A vertex with no block edges gets no arrow, but it is still recorded
                        // below.
                        IBlockEdge blockEdge = vertex.BlockEdges.FirstOrDefault<IBlockEdge>();
                        if (blockEdge != null && !blockVertexList.Contains(vertex))
                        {
                            Point3D[] point3DArray = new Point3D[2]
                            {
                vertex.Position,
                blockEdge.ProjectPoint(vertex.Position, -1)
                            };
                            if (point3DArray[0] != point3DArray[1])
                                point3DArrayList.Add(point3DArray);
                        }
                    }
                    blockVertexList.AddUnique<IBlockVertex>(vertex);
                }
            }
            return (ICollection<Point3D[]>)point3DArrayList;
        }

        /// <summary>
        /// Two single buttons for choosing the picking mode, then associate and delete stacked as
        /// one group.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideAssocSelectBlock"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideAssocSelectGeometry"));
            dialog.AddButtonGroup((ICollection<UICommand>)new UICommand[2]
            {
        UICommandManager.Instance.GetUICommand("ToolGuideBlockingAssociate"),
        UICommandManager.Instance.GetUICommand("ToolGuideBlockingAssocDelete")
            }, ButtonGroupAlignment.Stacked);
        }

        /// <summary>
        /// Adds or removes the execute and update handlers of the four tool-guide commands,
        /// depending on add. The Mini-prefixed copies are bound only when LegacyBehavior.IsLegacy
        /// reports true.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideAssocSelectBlock", new UICommandEventHandler(this.AssocSelectBlock_Execute), new EventHandler(this.AssocSelectBlock_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideAssocSelectGeometry", new UICommandEventHandler(this.AssocSelectGeometry_Execute), new EventHandler(this.AssocSelectGeometry_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideBlockingAssociate", new UICommandEventHandler(this.BlockingAssociate_Execute), new EventHandler(this.BlockingAssociate_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideBlockingAssocDelete", new UICommandEventHandler(this.BlockingAssocDelete_Execute), new EventHandler(this.BlockingAssocDelete_Update), add);
            if (!LegacyBehavior.IsLegacy(1.326))
                return;
            UICommandHelper.SetCommandHandlers("MiniToolGuideAssocSelectBlock", new UICommandEventHandler(this.AssocSelectBlock_Execute), new EventHandler(this.AssocSelectBlock_Update), add);
            UICommandHelper.SetCommandHandlers("MiniToolGuideAssocSelectGeometry", new UICommandEventHandler(this.AssocSelectGeometry_Execute), new EventHandler(this.AssocSelectGeometry_Update), add);
            UICommandHelper.SetCommandHandlers("MiniToolGuideBlockingAssociate", new UICommandEventHandler(this.BlockingAssociate_Execute), new EventHandler(this.BlockingAssociate_Update), add);
            UICommandHelper.SetCommandHandlers("MiniToolGuideBlockingAssocDelete", new UICommandEventHandler(this.BlockingAssocDelete_Execute), new EventHandler(this.BlockingAssocDelete_Update), add);
        }

        /// <summary>
        /// The pickbox filter is switched only when the active tool is a BlockingAssocTool. The
        /// mode changes either way.
        /// </summary>
        private void AssocSelectBlock_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;
            BlockingAssocTool activeTool = InteractionWindow.ActiveWindow.ActiveTool as BlockingAssocTool;
            if (activeTool != null)
                activeTool.SwitchPickboxPluginFilterToBlocking();
            this.Mode = SelectionMode.Blocking;
        }

        /// <summary>
        /// With no window the button is disabled. In Blocking mode it is enabled, unless
        /// decomposing or grouping by angle forces it off. In Geometry mode without those flags,
        /// its Enabled state is left as it was.
        /// </summary>
        private void AssocSelectBlock_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            UICommand uiCommand = (UICommand)sender;
            if (this.Window == null)
            {
                uiCommand.Enabled = false;
            }
            else
            {
                if (this.Mode == SelectionMode.Blocking)
                    uiCommand.Enabled = true;
                if (this.DecomposeEdges || this.GroupEdgesByAngle)
                    uiCommand.Enabled = false;
                uiCommand.Checked = this.Mode == SelectionMode.Blocking;
            }
        }

        private void AssocSelectGeometry_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;
            BlockingAssocTool activeTool = InteractionWindow.ActiveWindow.ActiveTool as BlockingAssocTool;
            if (activeTool != null)
                activeTool.SwitchPickboxPluginFilterToGeom();
            this.Mode = SelectionMode.Geometry;
        }

        /// <summary>
        /// The check mark always mirrors Geometry mode. The button is enabled while in Geometry
        /// mode and forced off while updating associations.
        /// </summary>
        private void AssocSelectGeometry_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            UICommand uiCommand = (UICommand)sender;
            uiCommand.Checked = this.Mode == SelectionMode.Geometry;
            if (this.Mode == SelectionMode.Geometry)
                uiCommand.Enabled = true;
            if (this.UpdateAssociations)
                uiCommand.Enabled = false;
            if (!uiCommand.Checked || this.Mode == SelectionMode.Geometry)
                return;
            this.Mode = SelectionMode.Geometry;
        }

        /// <summary>
        /// Gathers blocking sources and geometry targets into one list, blocking first. It first
        /// adds the bodies of geometry targets that are not yet part of a blocking, then runs one
        /// association command. Afterwards the cached lists are cleared and picking usually returns
        /// to Blocking mode.
        /// </summary>
        private void BlockingAssociate_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;
            this.deleteAssociation = false;
            // A preview in Geometry mode refreshes only geometryObjects. blockingObjects keeps
            // what was picked earlier in Blocking mode, which is how the two picking stages
            // combine here.
            if (this.CurrentContext.SecondarySelection.Any<IEvaluation>() && this.Mode == SelectionMode.Geometry)
                this.PreviewAssociation(this.CurrentContext.SecondarySelection);
            else
                this.PreviewAssociation(this.CurrentContext.Selection);
            List<IEvaluation> evaluationList = new List<IEvaluation>();
            evaluationList.AddRange((IEnumerable<IEvaluation>)this.blockingObjects);
            evaluationList.AddRange((IEnumerable<IEvaluation>)this.geometryObjects);
            List<INominalBody> source = new List<INominalBody>();
            foreach (IEvaluation geometryObject in (IEnumerable<IEvaluation>)this.geometryObjects)
            {
                // If the owner body's master has no blocking, that body is queued. If it has one
                // but the body has no block material there, every body of the blocking's parent is
                // queued, each only once.
                if (geometryObject.GetParentOrSelf<INominalBody>() is INominalBody parentOrSelf)
                {
                    IBlocking blocking = Blocking.GetBlocking(parentOrSelf.GetMaster<INominalBody>());
                    if (blocking == null)
                    {
                        source.Add(parentOrSelf);
                    }
                    else
                    {
                        if (blocking.GetBlockMaterial(parentOrSelf) == null)
                        {
                            IList<INominalBody> bodies = blocking.Parent.Bodies;
                            if (bodies != null && bodies.Any<INominalBody>())
                            {
                                foreach (INominalBody body in (IEnumerable<INominalBody>)bodies)
                                    source.AddUnique<INominalBody>(body);
                            }
                        }
                    }
                }
            }
            // The flag is raised while both commands run and lowered once they return.
            BlockingHelper.DisableCommandCompleted = (Flag)true;
            if (source.Any<INominalBody>())
                Session.Current.ExecuteCommand((ICommand)new AddGeometryToBlockingCommand(this.Window, (ICollection<INominalBody>)source));
            // Updating or grouping uses the angle-aware path, with delete, decompose and snap
            // passed as false. Otherwise the current delete, decompose and snap settings are used
            // with a fixed angle of 10.0.
            if (this.GroupEdgesByAngle || this.UpdateAssociations)
            {
                OblaLio.Commands.AssocBlockingCommand assocBlockingCommand = new OblaLio.Commands.AssocBlockingCommand(this.Window, (ICollection<IEvaluation>)evaluationList, false, false, false, this.UpdateAssociations, this.GroupEdgesByAngle, this.TangentialAngle);
                Session.Current.ExecuteCommand(assocBlockingCommand);
            }
            else
                Session.Current.ExecuteCommand((ICommand)new AssocBlockingCommand(this.Window, (ICollection<IEvaluation>)evaluationList, this.deleteAssociation, BlockingAssocToolHandler.decomposeEdges, BlockingAssocToolHandler.snapAssociatedVertices, false, false, 10.0));
            BlockingHelper.DisableCommandCompleted = (Flag)false;
            // When decomposing, the tool stays in Geometry mode and keeps the geometry pickbox
            // filter, so the next edges can be picked directly.
            if (!BlockingAssocToolHandler.decomposeEdges)
                this.Mode = SelectionMode.Blocking;
            this.blockingObjects.Clear();
            this.geometryObjects.Clear();
            this.associationVectors.Clear();
            BlockingAssocTool activeTool = InteractionWindow.ActiveWindow.ActiveTool as BlockingAssocTool;
            if (BlockingAssocToolHandler.decomposeEdges || activeTool == null)
                return;
            activeTool.SwitchPickboxPluginFilterToBlocking();
        }

        /// <summary>
        /// Counts nominal edges among the geometry targets, stopping once two are found. The button
        /// is enabled by any blocking source, by two or more target edges, by any target while
        /// decomposing, or by grouping or updating. Example: a single target edge with no blocking
        /// source leaves it disabled unless decomposing is on.
        /// </summary>
        private void BlockingAssociate_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            UICommand uiCommand = (UICommand)sender;
            int edgeCount = 0;
            foreach (IEvaluation geometryObject in (IEnumerable<IEvaluation>)this.geometryObjects)
            {
                if (edgeCount > 1)
                    break;
                if (geometryObject is INominalEdge)
                    ++edgeCount;
            }
            uiCommand.Enabled = this.blockingObjects.Any<IEvaluation>() || edgeCount > 1 || this.DecomposeEdges && this.geometryObjects.Any<IEvaluation>() || this.GroupEdgesByAngle || this.UpdateAssociations;
        }

        /// <summary>
        /// Deletes associations for the blocking and geometry cached from the current selection. It
        /// always uses the plain command with snapping passed as true, then always returns to
        /// Blocking mode.
        /// </summary>
        private void BlockingAssocDelete_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;
            this.deleteAssociation = true;
            this.PreviewAssociation(this.CurrentContext.Selection);
            List<IEvaluation> evaluationList = new List<IEvaluation>();
            evaluationList.AddRange((IEnumerable<IEvaluation>)this.blockingObjects);
            evaluationList.AddRange((IEnumerable<IEvaluation>)this.geometryObjects);
            Session.Current.ExecuteCommand((ICommand)new AssocBlockingCommand(this.Window, (ICollection<IEvaluation>)evaluationList, this.deleteAssociation, false, true, false, false, 10.0));
            this.Mode = SelectionMode.Blocking;
            this.blockingObjects.Clear();
            this.geometryObjects.Clear();
            this.associationVectors.Clear();
            BlockingAssocTool activeTool = InteractionWindow.ActiveWindow.ActiveTool as BlockingAssocTool;
            if (activeTool == null)
                return;
            activeTool.SwitchPickboxPluginFilterToBlocking();
        }

        /// <summary>
        /// Enabled only when blocking sources exist. While grouping or updating, every selected
        /// block edge must also have an association type other than None.
        /// </summary>
        private void BlockingAssocDelete_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            ((UICommand)sender).Enabled = this.blockingObjects.Any<IEvaluation>() && (!this.GroupEdgesByAngle && !this.UpdateAssociations || this.IsAssociatedTopologySelected());
        }

        /// <summary>
        /// When blocking is shown with its projected shape, no arrows are drawn. Otherwise arrows
        /// are drawn in black only while blocking sources exist, which hides stale vectors. The
        /// result is true in every branch.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            if (BlockingVisibility.UseProjectedShape)
                return true;
            if (this.blockingObjects.Any<IEvaluation>() && this.associationVectors.Count > 0)
            {
                foreach (Point3D[] associationVector in (IEnumerable<Point3D[]>)this.associationVectors)
                    graphics.DrawArrow(associationVector[0], associationVector[1], pixelSize, Color.Black, true, false);
            }
            return true;
        }

        /// <summary>
        /// Returns true for an empty selection, or for one with no block edges. Non-edge items are
        /// not checked.
        /// </summary>
        private bool IsAssociatedTopologySelected()
        {
            foreach (IEvaluation selection in this.CurrentContext.Selection)
            {
                if (selection is IBlockEdge blockEdge && blockEdge.AssociationType == AssociationTypes.None)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// All three key hooks return false, leaving every key event to other handlers.
        /// </summary>
        bool IKeyboardHandler.ProcessKeyDown(KeyEventArgs e)
        {
            return false;
        }

        bool IKeyboardHandler.ProcessKeyUp(KeyEventArgs e)
        {
            return false;
        }

        bool IKeyboardHandler.ProcessKeyPress(KeyPressEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Builds the tool's option panel: four check boxes, plus an angle field shown only while
        /// grouping by angle. Each Execute handler flips a static flag, pushes it through the
        /// handler's property so the property's clearing runs, and then calls UpdateOptions to
        /// disable the conflicting options.
        /// </summary>
        public sealed class BlockingAssocToolOptions : DynamicToolOptionsPanelGroupBuilder
        {
            private BlockingAssocToolHandler handler;
            /// <summary>
            /// Written by the toggle handlers only to pass the chosen mode on to the handler.
            /// </summary>
            private SelectionMode mode;
            private readonly INumericInputOption angleInput;
            private readonly ICheckBoxOption doDecomposeEdges;
            private readonly ICheckBoxOption doSnapAssociatedVertices;
            private readonly ICheckBoxOption doAssociateClosestChkBox;
            private readonly ICheckBoxOption doComposeByAngleChkBox;

            public BlockingAssocToolOptions(IDynamicToolOptionsPanel panel, BlockingAssocToolHandler handler)
                : base(panel)
            {
                this.handler = handler;
                // One check box for each command SetOptionCommandHandlers binds; the angle the
                // edges are grouped by sits under the group-by-angle check box.
                this.doDecomposeEdges = this.CreateCheckBox("Blk.DoDecomposeEdges");
                this.doSnapAssociatedVertices = this.CreateCheckBox("Blk.DoSnapAssociatedVertices");
                this.doAssociateClosestChkBox = this.CreateCheckBox("Blk.DoAssociateClosest");
                this.doComposeByAngleChkBox = this.CreateCheckBox("Blk.DoComposeByAngle");
                this.SubItems.Add(this.doDecomposeEdges);
                this.SubItems.Add(this.doSnapAssociatedVertices);
                this.SubItems.Add(this.doAssociateClosestChkBox);
                this.SubItems.Add(this.doComposeByAngleChkBox);
                // The angle field sits in its own container, indented under the check boxes. Its
                // visibility and enabled state are set only by UpdateOptions.
                IOptionGroup angleContainer = this.CreateItemContainer();
                this.angleInput = this.CreateTextInput(angleContainer.SubItems, OptionValueType.Angle, () => Resources.Angle, handler, 0);
                this.SubItems.Add(this.CreateIndentedContainer(angleContainer));
            }

            static BlockingAssocToolOptions()
            {
                BlockingAssocToolOptions.BlockingAssocToolCommands();
            }

            public override void OnValueChanged(IOption source)
            {
                // Changes are ignored after disposal, during undo or redo, and for any option
                // other than the angle field.
                if (this.IsDisposed || UndoManagerBase.Instance.IsRolling || source != this.angleInput)
                    return;
                // The field's value is converted to degrees before it is stored, matching the unit
                // tangentialAngle is kept in.
                this.handler.TangentialAngle = AngleHelper.ToDegrees(this.angleInput.Value);
            }

            protected override string HeaderText
            {
                get
                {
                    return Resources.BlockingAssocToolOptionsGroupHeader;
                }
            }

            protected override Image HeaderImage
            {
                get
                {
                    return ImageResources.ToolOptionsHeader16;
                }
            }

            public INumericInputOption AngleInput
            {
                get
                {
                    return this.angleInput;
                }
            }

            private static void BlockingAssocToolCommands()
            {
            }

            /// <summary>
            /// Called from the handler's IsEnabled setter, so these commands are bound exactly
            /// while the tool is enabled.
            /// </summary>
            public void SetOptionCommandHandlers(bool add)
            {
                UICommandHelper.SetCommandHandlers("Blk.DoDecomposeEdges", new UICommandEventHandler(this.DecomposeEdges_Execute), new EventHandler(this.DecomposeEdges_Update), add);
                UICommandHelper.SetCommandHandlers("Blk.DoSnapAssociatedVertices", new UICommandEventHandler(this.SnapAssociatedVertices_Execute), new EventHandler(this.SnapAssociatedVertices_Update), add);
                UICommandHelper.SetCommandHandlers("Blk.DoAssociateClosest", new UICommandEventHandler(this.AssociateClosest_Execute), new EventHandler(this.AssociateClosest_Update), add);
                UICommandHelper.SetCommandHandlers("Blk.DoComposeByAngle", new UICommandEventHandler(this.ComposeByAngle_Execute), new EventHandler(this.ComposeByAngle_Update), add);
            }

            private void AssociateClosest_Execute(object sender, UICommandEventArgs e)
            {
                if (!this.handler.IsActive)
                    return;
                // Flipping the static directly and then assigning the same value through the
                // property matters only for the property's side effect. Turning the option on
                // discards cached blocking state.
                BlockingAssocToolHandler.updateAssociations = !BlockingAssocToolHandler.updateAssociations;
                this.handler.UpdateAssociations = BlockingAssocToolHandler.updateAssociations;
                this.UpdateOptions(BlockingAssocToolHandler.AssociateOptions.UpdateClosest);
                // Updating always picks block edges first, whichever way the option was toggled.
                this.handler.Mode = SelectionMode.Blocking;
            }

            private void AssociateClosest_Update(object sender, EventArgs e)
            {
                if (!this.handler.IsActive)
                    return;
                ((UICommand)sender).Checked = BlockingAssocToolHandler.updateAssociations;
            }

            private void ComposeByAngle_Execute(object sender, UICommandEventArgs e)
            {
                if (!this.handler.IsActive)
                    return;
                BlockingAssocToolHandler.groupEdgesByAngle = !BlockingAssocToolHandler.groupEdgesByAngle;
                // Turning grouping on moves picking to Geometry mode, and turning it off returns
                // to Blocking mode. The mode is set before the property runs its clearing.
                this.mode = !BlockingAssocToolHandler.groupEdgesByAngle ? SelectionMode.Blocking : SelectionMode.Geometry;
                this.handler.Mode = this.mode;
                this.handler.GroupEdgesByAngle = BlockingAssocToolHandler.groupEdgesByAngle;
                this.UpdateOptions(BlockingAssocToolHandler.AssociateOptions.GroupByAngle);
            }

            private void ComposeByAngle_Update(object sender, EventArgs e)
            {
                if (!this.handler.IsActive)
                    return;
                ((UICommand)sender).Checked = BlockingAssocToolHandler.groupEdgesByAngle;
            }

            private void DecomposeEdges_Execute(object sender, UICommandEventArgs e)
            {
                if (!this.handler.IsActive)
                    return;
                BlockingAssocToolHandler.decomposeEdges = !BlockingAssocToolHandler.decomposeEdges;
                // Decomposing works on picked geometry edges, so enabling it switches to Geometry
                // mode, and disabling it returns to Blocking mode.
                this.mode = !BlockingAssocToolHandler.decomposeEdges ? SelectionMode.Blocking : SelectionMode.Geometry;
                this.handler.Mode = this.mode;
                this.handler.DecomposeEdges = BlockingAssocToolHandler.decomposeEdges;
                this.UpdateOptions(BlockingAssocToolHandler.AssociateOptions.DecomposeEdges);
            }

            private void DecomposeEdges_Update(object sender, EventArgs e)
            {
                if (!this.handler.IsActive)
                    return;
                ((UICommand)sender).Checked = BlockingAssocToolHandler.decomposeEdges;
            }

            private void SnapAssociatedVertices_Execute(object sender, UICommandEventArgs e)
            {
                if (!this.handler.IsActive)
                    return;
                BlockingAssocToolHandler.snapAssociatedVertices = !BlockingAssocToolHandler.snapAssociatedVertices;
                // The SnapAssociatedVertices setter has no side effect, so this assignment only
                // repeats the toggle.
                this.handler.SnapAssociatedVertices = BlockingAssocToolHandler.snapAssociatedVertices;
                this.UpdateOptions(BlockingAssocToolHandler.AssociateOptions.SnapVertices);
            }

            private void SnapAssociatedVertices_Update(object sender, EventArgs e)
            {
                if (!this.handler.IsActive)
                    return;
                ((UICommand)sender).Checked = BlockingAssocToolHandler.snapAssociatedVertices;
            }

            /// <summary>
            /// Re-enables every check box, then disables the boxes that conflict with the chosen
            /// option and clears their static flags. The flags are written directly, bypassing the
            /// handler's properties and their clearing. Example: turning on UpdateClosest clears
            /// decompose, snap and group, so the next associate takes the update path.
            /// </summary>
            private void DisableOptions(BlockingAssocToolHandler.AssociateOptions option)
            {
                this.EnableOptions();
                switch (option)
                {
                    // Snapping disables updating and grouping but leaves decomposing available and
                    // unchanged.
                    case BlockingAssocToolHandler.AssociateOptions.SnapVertices:
                        this.doAssociateClosestChkBox.Enabled = false;
                        this.doComposeByAngleChkBox.Enabled = false;
                        BlockingAssocToolHandler.updateAssociations = false;
                        BlockingAssocToolHandler.groupEdgesByAngle = false;
                        break;
                    case BlockingAssocToolHandler.AssociateOptions.DecomposeEdges:
                        this.doSnapAssociatedVertices.Enabled = false;
                        this.doAssociateClosestChkBox.Enabled = false;
                        this.doComposeByAngleChkBox.Enabled = false;
                        BlockingAssocToolHandler.snapAssociatedVertices = false;
                        BlockingAssocToolHandler.updateAssociations = false;
                        BlockingAssocToolHandler.groupEdgesByAngle = false;
                        break;
                    case BlockingAssocToolHandler.AssociateOptions.UpdateClosest:
                        this.doDecomposeEdges.Enabled = false;
                        this.doSnapAssociatedVertices.Enabled = false;
                        this.doComposeByAngleChkBox.Enabled = false;
                        BlockingAssocToolHandler.decomposeEdges = false;
                        BlockingAssocToolHandler.snapAssociatedVertices = false;
                        BlockingAssocToolHandler.groupEdgesByAngle = false;
                        break;
                    case BlockingAssocToolHandler.AssociateOptions.GroupByAngle:
                        this.doDecomposeEdges.Enabled = false;
                        this.doSnapAssociatedVertices.Enabled = false;
                        this.doAssociateClosestChkBox.Enabled = false;
                        BlockingAssocToolHandler.decomposeEdges = false;
                        BlockingAssocToolHandler.snapAssociatedVertices = false;
                        BlockingAssocToolHandler.updateAssociations = false;
                        break;
                }
            }

            /// <summary>
            /// Makes all four check boxes clickable again without changing any flag.
            /// </summary>
            private void EnableOptions()
            {
                this.doDecomposeEdges.Enabled = true;
                this.doSnapAssociatedVertices.Enabled = true;
                this.doAssociateClosestChkBox.Enabled = true;
                this.doComposeByAngleChkBox.Enabled = true;
            }

            /// <summary>
            /// An option switched on calls DisableOptions for its conflicts. An option switched off
            /// re-enables every check box. The angle field is then shown and enabled only while
            /// grouping by angle is on.
            /// </summary>
            private void UpdateOptions(BlockingAssocToolHandler.AssociateOptions option)
            {
                switch (option)
                {
                    case BlockingAssocToolHandler.AssociateOptions.SnapVertices:
                        if (BlockingAssocToolHandler.snapAssociatedVertices)
                        {
                            this.DisableOptions(option);
                            break;
                        }
                        this.EnableOptions();
                        break;
                    case BlockingAssocToolHandler.AssociateOptions.DecomposeEdges:
                        if (BlockingAssocToolHandler.decomposeEdges)
                        {
                            this.DisableOptions(option);
                            break;
                        }
                        this.EnableOptions();
                        break;
                    case BlockingAssocToolHandler.AssociateOptions.UpdateClosest:
                        if (BlockingAssocToolHandler.updateAssociations)
                        {
                            this.DisableOptions(option);
                            break;
                        }
                        this.EnableOptions();
                        break;
                    case BlockingAssocToolHandler.AssociateOptions.GroupByAngle:
                        if (BlockingAssocToolHandler.groupEdgesByAngle)
                        {
                            this.DisableOptions(option);
                            break;
                        }
                        this.EnableOptions();
                        break;
                }
                this.angleInput.Enabled = BlockingAssocToolHandler.groupEdgesByAngle;
                this.angleInput.Visible = BlockingAssocToolHandler.groupEdgesByAngle;
            }
        }

        /// <summary>
        /// Kind of blocking entity last clicked in Blocking mode.
        /// </summary>
        private enum BlockingMode
        {
            Block,
            Face,
            Edge,
            Vertex,
        }

        /// <summary>
        /// Identifies which option was just toggled, so UpdateOptions and DisableOptions know which
        /// conflicts to apply.
        /// </summary>
        public enum AssociateOptions
        {
            SnapVertices,
            DecomposeEdges,
            UpdateClosest,
            GroupByAngle,
        }
    }
}
