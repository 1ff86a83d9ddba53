/*
 * Finds sharp edges on the meshes and bodies picked as targets, highlights them, and can turn them
 * into a selection. ExecuteCommand is the core: it clears four result lists, runs a per-target
 * search using the stored angle and convex/concave settings, and fills the lists that Render later
 * draws from. The options group, the two option commands and the HUD groups all change those
 * settings and then call ExecuteCommand again. Enabling the handler registers the commands and
 * adopts the current selection as targets; disabling it unregisters them and disposes the options
 * group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UICommands;
using Point = OblaLio.Geometry.Point3D;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.UserInterface
{
    internal partial class FindSharpsHandler : BaseMeshClickHandler
    {
        /// <summary>
        /// Created in InitializeToolOptions; ExecuteCommand, HudValueChange and the IsEnabled
        /// setter all read it, so it must exist before a search runs.
        /// </summary>
        private FindSharpsOptionsGroup optionsGroup;
        /// <summary>
        /// Holds the threshold angle in radians; ExecuteCommand reads the angle through the options
        /// group input instead.
        /// </summary>
        public TextInputPersistentToolOption persistentMaxEdgeAngle;
        private PersistentToolOption<bool> persistentFindConcave;
        private PersistentToolOption<bool> persistentFindConvex;

        /// <summary>
        /// Two-point line segments to draw; their count is not tied to the number of found edges.
        /// </summary>
        private List<Point[]> sharpEdges;
        /// <summary>
        /// The found edges themselves; the two box lists below use the same index, so Render can
        /// pair entry i of all three.
        /// </summary>
        private List<IEvaluation> sharpEdgeEvals;
        private List<Box> sharpEdgeBoxes;
        /// <summary>
        /// Box of the mesh or body display that owns the edge at the same index; ShowSpot compares
        /// it against the edge box.
        /// </summary>
        private List<Box> sharpEdgeParentBoxes;

        private FindSharpsTool tool;

        public FindSharpsHandler(IInteractionWindow window, FindSharpsTool tool)
            : base(window)
        {
            this.tool = tool;
            // Edges bending more than 30 degrees count as sharp; both convex and concave are found.
            persistentMaxEdgeAngle = new TextInputPersistentToolOption("FindSharpsMaxEdgeAngle", Math.PI / 6);
            persistentFindConcave = new PersistentToolOption<bool>("FindSharpsFindConcave", true);
            persistentFindConvex = new PersistentToolOption<bool>("FindSharpsFindConvex", true);
            sharpEdges = new List<Point[]>();
            sharpEdgeEvals = new List<IEvaluation>();
            sharpEdgeBoxes = new List<Box>();
            sharpEdgeParentBoxes = new List<Box>();
        }

        public double PersistentMaxEdgeAngle
        {
            get { return persistentMaxEdgeAngle.CurrentValue; }
            set { persistentMaxEdgeAngle.CurrentValue = value; }
        }
        /// <summary>
        /// Store 'find concave' setting
        /// </summary>
        bool PersistentFindConcave
        {
            get { return persistentFindConcave.CurrentValue; }
            set { persistentFindConcave.CurrentValue = value; }
        }
        /// <summary>
        /// Store 'find convex' setting
        /// </summary>
        bool PersistentFindConvex
        {
            get { return persistentFindConvex.CurrentValue; }
            set { persistentFindConvex.CurrentValue = value; }
        }

        /// <summary>
        /// With add true the three commands get their handlers, with false they lose them; the
        /// IsEnabled setter calls this, so the commands respond only while the tool is enabled.
        /// </summary>
        protected void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers(
                "ToolGuideFacetsConvertToSelection",
                ToolGuideFacetsConvertToSelection_Execute,
                ToolGuideFacetsConvertToSelection_Update,
                add);

            UICommandHelper.SetCommandHandlers(
                "FindSharpEdgesConcaveOption",
                FindSharpEdgesConcaveOption_Execute,
                FindSharpEdgesConcaveOption_Update,
                add);

            UICommandHelper.SetCommandHandlers(
                "FindSharpEdgesConvexOption",
                FindSharpEdgesConvexOption_Execute,
                FindSharpEdgesConvexOption_Update,
                add);
        }

        /// <summary>
        /// Enabling builds a fresh group and subscribes to it; disabling unsubscribes from the
        /// group built by the last enable, so a disable must follow an enable.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsGroup = new FindSharpsOptionsGroup(optionsPanel, this);
                this.optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                this.optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
            }
        }

        /// <summary>
        /// Copies an angle from the HUD into the options panel input; does nothing until
        /// InitializeToolOptions has built the group.
        /// </summary>
        public void HudValueChange(double angle)
        {
            if (this.optionsGroup == null)
            {
                return;
            }
            this.optionsGroup.MaxEdgeAngle.Value = angle;
        }

        /// <summary>
        /// Any change in the options group reruns the whole search with the new values.
        /// </summary>
        void optionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            this.ExecuteCommand();
        }

        private void FindSharpEdgesConcaveOption_Execute(object sender, UICommandEventArgs e)
        {
            // Flips the stored setting and searches again; turning both settings off makes
            // ExecuteCommand find nothing.
            this.PersistentFindConcave = !this.PersistentFindConcave;
            this.ExecuteCommand();
        }

        /// <summary>
        /// Keeps the command's check mark in step with the stored setting.
        /// </summary>
        private void FindSharpEdgesConcaveOption_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = this.PersistentFindConcave;
        }

        private void FindSharpEdgesConvexOption_Execute(object sender, UICommandEventArgs e)
        {
            this.PersistentFindConvex = !this.PersistentFindConvex;
            this.ExecuteCommand();
        }

        private void FindSharpEdgesConvexOption_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = this.PersistentFindConvex;
        }
        /// <summary>
        /// Allows the user to copy the sharp edge list to a selection list.
        /// </summary>
        /// <param name="sender">The command object.</param>
        /// <param name="e">The command context.</param>
        private void ToolGuideFacetsConvertToSelection_Execute(
            object sender,
            UICommandEventArgs e)
        {
            // The break means the body runs at most once, and only while the handler is active.
            while (this.IsActive)
            {
                if (this.sharpEdgeEvals != null && (this.sharpEdgeEvals.Count > 0))
                {
                    // Copies the found edges into a new list, so clearing sharpEdgeEvals in a
                    // later search leaves the selection unchanged.
                    ICollection<IEvaluation> selected = new List<IEvaluation>(this.sharpEdgeEvals);
                    this.Window.RootContext.Selection = selected;
                }
                break;
            }
        }

        /// <summary>
        /// Updates the ToolGuideFacetsConvertToSelection Command state.
        /// </summary>
        /// <param name="sender">The command object.</param>
        /// <param name="e">The command context.</param>
        private void ToolGuideFacetsConvertToSelection_Update(object sender, EventArgs e)
        {
            // While inactive the enabled state is left as it is; otherwise the button is enabled
            // only when at least one edge was found.
            if (!this.IsActive)
            {
                return;
            }
            ((UICommand)sender).Enabled = (this.sharpEdgeEvals != null && (this.sharpEdgeEvals.Count > 0));
        }

        /// <summary>
        /// Accepts a mesh or a nominal body, and rejects a target already in Targets so the same
        /// object is not added twice.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            var mesh = target as IMesh;
            INominalBody body = target as INominalBody;
            if (((mesh == null) &&
                 (body == null)))
            {
                return false;
            }
            return !this.Targets.Contains(target);
        }

        /// <summary>
        /// Replaces every target point with the given ones and searches again.
        /// </summary>
        public void Convert(ICollection<ISelectionPoint> targets)
        {
            this.TargetPoints.Clear();
            this.TargetPoints.AddRange(targets);
            this.ExecuteCommand();
        }

        /// <summary>
        /// Always returns true; the loop body runs once.
        /// </summary>
        public override bool ExecuteCommand()
        {
            while (true)
            {
                // All four lists are emptied first, so a run with no targets or no matches leaves
                // nothing to draw and reports zero.
                this.sharpEdges.Clear();
                this.sharpEdgeBoxes.Clear();
                this.sharpEdgeParentBoxes.Clear();
                this.sharpEdgeEvals.Clear();
                if ((this.AliveTargets.Count > 0))
                {
                    // With neither setting on, the search is skipped and the lists stay empty.
                    if (this.PersistentFindConcave || this.PersistentFindConvex)
                    {
                        var sharpVertices = new List<Point>();
                        MeshBodyHelper.FixSharpsFindConvexConcaveOption
                            findConvexConcaveOption = MeshBodyHelper.FixSharpsFindConvexConcaveOption.Default;
                        // Both settings map to Default, convex alone to Convex; the final else is
                        // reached only when concave alone is on.
                        if (this.PersistentFindConcave && this.PersistentFindConvex)
                        {
                            findConvexConcaveOption = MeshBodyHelper.FixSharpsFindConvexConcaveOption.Default;
                        }
                        else if (this.PersistentFindConvex)
                        {
                            findConvexConcaveOption = MeshBodyHelper.FixSharpsFindConvexConcaveOption.Convex;
                        }
                        else
                        {
                            findConvexConcaveOption = MeshBodyHelper.FixSharpsFindConvexConcaveOption.Concave;
                        }
                        foreach (IEvaluation target in this.AliveTargets)
                        {
                            IMesh mesh = target as IMesh;
                            if ((mesh != null))
                            {
                                // The mesh helper does the angle test itself; a null result adds
                                // nothing for this target.
                                var edges =
                                    MeshBodyHelper.MeshFindSharps(
                                        mesh,
                                        MeshBodyHelper.FixSharpsFindVerticesEdgesOption
                                            .JustEdges,
                                        findConvexConcaveOption,
                                        -1,
                                        this.optionsGroup.MaxEdgeAngle.Value);
                                if (edges != null)
                                {
                                    foreach (var edge in edges)
                                    {
                                        // The walked positions go into the same flat list as the
                                        // body segments, which is cut into consecutive pairs after
                                        // the loop.
                                        sharpVertices.AddRange(edge.WalkPositions(true));
                                        sharpEdgeEvals.Add(edge);
                                        sharpEdgeBoxes.Add(edge.GetBoundingBox(Matrix.Identity));
                                        sharpEdgeParentBoxes.Add(GraphicsSceneContext.GetMeshDisplay(mesh).BoundingBox);
                                    }
                                }
                            }
                            else
                            {
                                var body = target as INominalBody;
                                if (body != null)
                                {
                                    // Edges are measured on the master body; for an occurrence,
                                    // TransformFromMaster moves the rendered points into the
                                    // occurrence's place.
                                    var master = body.GetMaster();
                                    IBody masterBody = master.Form.Body;
                                    Matrix transform = Matrix.Identity;
                                    INominalBodyOcc occ = body as INominalBodyOcc;
                                    if (occ != null)
                                    {
                                        transform = occ.TransformFromMaster;
                                    }
                                    BodyDisplay display = GraphicsSceneContext.GetBodyDisplay(master) as BodyDisplay;
                                    // Subtracting the fit tolerance makes the threshold slightly
                                    // larger, so an edge bent exactly at the limit still counts;
                                    // e.g. a 30 degree limit gives a cosine just above 0.866.
                                    double cosMaxEdgeAngle = Math.Cos(this.optionsGroup.MaxEdgeAngle.Value - Accuracy.FitTolerance);
                                    foreach (var edge in body.Edges)
                                    {
                                        IEdge masterEdge = edge.GetMaster().ModelerEdge;
                                        // The normal test needs one face normal from each side, so
                                        // edges without exactly two fins are skipped.
                                        if (masterEdge.Fins.Count != 2)
                                        {
                                            continue;
                                        }
                                        // Only an edge of the opposite kind is dropped; an edge
                                        // whose convexity is neither Convex nor Concave passes
                                        // this filter.
                                        if (findConvexConcaveOption != MeshBodyHelper.FixSharpsFindConvexConcaveOption.Default &&
                                            ((findConvexConcaveOption == MeshBodyHelper.FixSharpsFindConvexConcaveOption.Convex &&
                                              masterEdge.Convexity == EdgeConvexity.Concave) ||
                                             (findConvexConcaveOption == MeshBodyHelper.FixSharpsFindConvexConcaveOption.Concave &&
                                              masterEdge.Convexity == EdgeConvexity.Convex)))
                                        {
                                            continue;
                                        }
                                        Point[] points;
                                        // Edges with no rendering in the master's display are
                                        // skipped, since the test samples the rendered segments.
                                        if (!display.TryGetEdgeRendering(masterEdge, out points))
                                        {
                                            continue;
                                        }
                                        bool sharp = false;
                                        // The rendering points are read in pairs, each pair one
                                        // drawn segment of the edge.
                                        for (int i = 0; (i < points.Length); i += 2)
                                        {
                                            Point mp = Point.GetMidPoint(points[i], points[i + 1]);
                                            // The segment midpoint is projected onto the edge to
                                            // get the parameter at which both face normals are
                                            // evaluated.
                                            double t = masterEdge.ProjectPoint(mp).Param;
                                            Direction[] dirs = new Direction[2];
                                            bool first = true;
                                            // The first fin's normal goes into dirs[0] and the
                                            // second into dirs[1].
                                            foreach (IFin fin in masterEdge.Fins)
                                            {
                                                Direction dir = fin.EvaluateOutwardNormalAtParameter(t);
                                                if (first)
                                                {
                                                    dirs[0] = dir;
                                                    first = false;
                                                }
                                                else
                                                {
                                                    dirs[1] = dir;
                                                }
                                            }
                                            // A dot product below the cosine threshold means the
                                            // normals differ by more than the angle: normals 90
                                            // degrees apart give 0 and count as sharp, while 20
                                            // degrees apart gives about 0.94 and does not.
                                            if (Vector.Dot(dirs[0], dirs[1]) < cosMaxEdgeAngle)
                                            {
                                                // Only the segments that fail the test are drawn, so
                                                // an edge can be highlighted along part of its
                                                // length.
                                                sharpVertices.Add(transform*points[i]);
                                                sharpVertices.Add(transform*points[i + 1]);
                                                sharp = true;
                                            }
                                        }
                                        if (!sharp)
                                        {
                                            continue;
                                        }
                                        // The edge is listed once if any of its segments is sharp;
                                        // its box uses the occurrence edge with the identity
                                        // matrix.
                                        sharpEdgeEvals.Add(edge);
                                        sharpEdgeBoxes.Add(edge.GetBoundingBox(Matrix.Identity));
                                        sharpEdgeParentBoxes.Add(display.BoundingBox);
                                    }
                                }
                            }
                        }
                        // Consecutive points become one line segment each: points 0 and 1, then 2
                        // and 3, and so on.
                        if ((sharpVertices.Count > 0))
                        {
                            for (int i = 0; (i < sharpVertices.Count); i += 2)
                            {
                                var points = new Point[2];
                                points[0] = sharpVertices[i];
                                points[1] = sharpVertices[i + 1];
                                sharpEdges.Add(points);
                            }
                        }
                    }
                }
                // Redraws the window so Render shows the new results.
                InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.WindowSelectionAndFlags, false, true);
                // update status pane
                int count = sharpEdgeEvals.Count;
                string s;
                if ((count == 0))
                {
                    s = Resources.FindStatusNone;
                }
                else if ((count == 1))
                {
                    s = string.Format(Resources.FindStatusSingular, count);
                }
                else
                {
                    s = string.Format(Resources.FindStatusPlural, count);
                }
                StatusMessageType type = StatusMessageType.Information;
                Session.Current.StatusQueue.ReportStatus(s, type);
                return true;
            }
        }

        public override string Hint
        {
            get { return HintResources.FindSharpEdgesSelectBody; }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Setting the same value again returns at once, so the steps below run only on a
                // real change.
                while (true)
                {
                    if ((value == this.IsEnabled))
                    {
                        return;
                    }
                    base.IsEnabled = value;
                    // The persistent values are transferred in both directions of the change; this
                    // line reads optionsGroup, so the group must already be built.
                    this.persistentMaxEdgeAngle.TransferValue(this, this.optionsGroup.MaxEdgeAngle, value);
                    this.persistentFindConcave.TransferValue(this, value);
                    this.persistentFindConvex.TransferValue(this, value);
                    this.SetCommandHandlers(value);
                    this.tool.PanelSetValues();
                    // When enabling outside an undo or redo roll, the current selection is taken
                    // over as targets.
                    if ((value && (!UndoManagerBase.Instance.IsRolling)))
                    {
                        // The selection is read now, but the targets are added later inside the
                        // delegate.
                        var selection = this.CurrentContext.SelectionPoints;
                        // BeginInvoke runs the delegate later on the view's UI thread, after the
                        // enable has finished.
                        this.Window.ActiveView.BeginInvoke(
                            new MethodInvoker(delegate
                            {
                                foreach (SelectionPoint sel in selection)
                                {
                                    // IsValid drops unsupported objects and objects that are
                                    // already targets.
                                    if (this.IsValid(sel.Target, true, true))
                                    {
                                        this.TargetPoints.Add(sel);
                                    }
                                }
                                if ((this.AliveTargets.Count > 0))
                                {
                                    this.ExecuteCommand();
                                }
                                // The selection is cleared even when no target was accepted.
                                this.CurrentContext.ClearSelection();
                            }));
                    }
                    if (!value)
                    {
                        // The options group is disposed only after the persistent values were
                        // taken from it above.
                        this.optionsGroup.Dispose();
                    }
                    break;
                }
            }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Adds the convert-to-selection button, which uses the command registered in
            // SetCommandHandlers.
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFacetsConvertToSelection"));
        }

        /// <summary>
        /// Always returns true; draws nothing when no segments were found.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            while (true)
            {
                if ((this.sharpEdges.Count > 0))
                {
                    // Spots are tried for every found edge, using the same index in the two box
                    // lists; the segments are then drawn as red lines of width 3.
                    for (int i = 0; (i < this.sharpEdgeEvals.Count); i++)
                    {
                        SpotInfo spot;
                        if (ShowSpot(graphics, sharpEdgeBoxes[i], sharpEdgeParentBoxes[i], out spot))
                        {
                            Point p = sharpEdgeBoxes[i].Center;
                            // An alpha of 110 out of 255 keeps the spot see-through.
                            Color col = Color.FromArgb(110, Color.Red);
                            graphics.DrawSpot(p, spot.RadiusPixels, col);
                        }
                    }
                    (graphics.OriginalScene as GraphicsScene).DrawLines(this.sharpEdges, 3f, Color.Red);
                }
                return true;
            }
        }

        /// <summary>
        /// A spot's size in model units and in pixels, filled in by ShowSpot.
        /// </summary>
        protected struct SpotInfo
        {
            internal double Radius;
            internal float RadiusPixels;
        }

        /// <summary>
        /// The radius is half the edge box diameter, scaled to pixels at the box center. For
        /// example, a diameter of 2 at a pixel size of 0.05 gives 20 pixels, inside the 15 to 30
        /// range, so the result depends on the body box check at the end.
        /// </summary>
        protected bool ShowSpot(IGraphics graphics, Box edgeBoundingBox, Box bodyBoundingBox, out SpotInfo spot)
        {
            Box bb = edgeBoundingBox;
            spot = new SpotInfo();
            double radius = bb.Diameter / 2;
            spot.Radius = radius;
            double pxSize = graphics.GetPixelSize(bb.Center);
            spot.RadiusPixels = (float)(radius / pxSize);
            // Spots larger than the maximum would cover too much of the view and are not drawn.
            if (spot.RadiusPixels > SphereProblemAreaHelper.MaxSphereRadiusPixels)
            {
                return false;
            }
            // Small edges get the minimum spot size and are always shown, without the body box
            // check below.
            if (spot.RadiusPixels < SphereProblemAreaHelper.MinSphereRadiusPixels)
            {
                spot.Radius = SphereProblemAreaHelper.MinSphereRadiusPixels * pxSize;
                spot.RadiusPixels = SphereProblemAreaHelper.MinSphereRadiusPixels;
                return true;
            }
            Box parentBB = bodyBoundingBox;
            if ((bb.IsEmpty || parentBB.IsEmpty))
            {
                return false;
            }
            // Shown only when the edge box is less than half the size of its owner's box.
            return ((bb.Diameter*2) < parentBB.Diameter);
        }

        /// <summary>
        /// This is the group used to show the options.
        /// </summary>
        private sealed partial class FindSharpsOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// One row: the maximum edge angle, starting at the handler's persistent value.
            /// </summary>
            public FindSharpsOptionsGroup(IDynamicToolOptionsPanel optionsPanel, FindSharpsHandler handler)
                : base(optionsPanel)
            {
                IOptionGroup itemContainer = CreateItemContainer();
                this.maxEdgeAngle = CreateTextInput(itemContainer.SubItems, OptionValueType.Angle, () => Resources.FindSharpMaxEdgeAngleLabel, handler, 0);
                this.maxEdgeAngle.Value = handler.PersistentMaxEdgeAngle;
                SubItems.Add(itemContainer);
            }

            protected override string HeaderText
            {
                get
                {
                    return Resources.FindSharpsOptionsTitle;
                }
            }

            protected override Image HeaderImage
            {
                get
                {
                    return ImageResources.ToolOptionsHeader16;
                }
            }

            readonly INumericInputOption maxEdgeAngle;

            public INumericInputOption MaxEdgeAngle
            {
                get { return maxEdgeAngle; }
            }
        }
    }

    /// <summary>
    /// Pixel limits for highlight spot radii, shared by ShowSpot.
    /// </summary>
    internal class SphereProblemAreaHelper
    {
        public static int MinSphereRadiusPixels = 15;
        public static int MaxSphereRadiusPixels = 30;
    }
}
