using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;

using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handles the tool that turns meshes into nominal bodies. Meshes go to the primary selection
    /// and optional reference nominal bodies go to the secondary one. The bad items returned by the
    /// conversion are kept so they can be highlighted.
    /// </summary>
    internal class BackToCADToolHandler : BaseToolHandler
        , ISupportToolComplete //+ completing the UC
        , IKeyboardHandler
        , ICustomSelectionBucket
      {
        #region Private Fields

        private readonly BackToCADTool tool;

        /// <summary>
        /// A table with doubled coordinates of the edges of the fat borders.
        /// </summary>
        private List<OblaLio.Geometry.Point3D[]> badEdges;

        /// <summary>
        /// Parallel to badEdges, badEdgesBoxes and badEdgesParentBoxes: one index means one bad
        /// item in all four. Render indexes the boxes by this list's count, so all four must be
        /// appended and cleared together.
        /// </summary>
        private List<IEvaluation> badEdgesEvals;

        /// <summary>
        /// The list of boxes (for each edge) within which the center of corresponding "localizing sphere" will be.
        /// </summary>
        private List<Box> badEdgesBoxes;

        /// <summary>
        /// A list of "parent" boxes (i.e. boundaries for the mesh objects where the fat edges are located). 
        /// </summary>
        private List<Box> badEdgesParentBoxes;

        /// <summary>
        /// Contains the coordinates of spheres' centers for problem vertices
        /// </summary>
        private List<Point3D> badVertices;

        /// <summary>
        /// Parallel to badVertices, badVerticesBoxes and badVerticesParentBoxes. Keep the same
        /// index rule as the edge lists.
        /// </summary>
        private List<IEvaluation> badVerticesEvals;

        /// <summary>
        /// Contains the points ranges of the small spheres
        /// </summary>
        private List<Box> badVerticesBoxes;

        /// <summary>
        /// A list of "parent" boxes (i.e. boundaries for the mesh objects where the problem vertices are located). 
        /// </summary>
        private List<Box> badVerticesParentBoxes;
        /// <summary>
        /// List of temporary meshes built to replace those ones that were bad (i.e. contained 4+-valence edges) and
        /// did not fit "as is".
        /// The list is a collection of {new temp mesh, original mesh's color} pairs
        /// </summary>
        private ICollection<Pair<BodyDisplay, System.Drawing.Color>> tempMeshes;
        /// <summary>
        /// Indicates that meshes are to be selected to be converted to nominal bodies together with the secondary 
        /// selection used to set partial conversion regions.
        /// </summary>
        private bool selectMeshes;
        /// <summary>
        /// Indicates that nominal bodies (probably facet bodies) are to be selected and converted (back) to 
        /// normal solid nominals.
        /// </summary>
        private bool selectBodies;

        #endregion

        public BackToCADToolHandler(IInteractionWindow window, BackToCADTool tool)
            : base(window)
        {
            this.tool = tool;
            badEdges = new List<Point3D[]>();
            badEdgesEvals = new List<IEvaluation>();
            badEdgesBoxes = new List<Box>();
            badEdgesParentBoxes = new List<Box>();
            badVertices = new List<Point3D>();
            badVerticesEvals = new List<IEvaluation>();
            badVerticesBoxes = new List<Box>();
            badVerticesParentBoxes = new List<Box>();
            selectMeshes = true;
        }

        /// <summary>
        /// This property dynamically updates the the Enable state of the Tool. In addition to base functionality
        /// It also sets up command handlers for the tool's command UCs and listens to preselection changes.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Without this guard, repeated sets would wipe the selections again and register
                // the command handlers and the preselection subscription twice.
                if (value == IsEnabled)
                    return;
                // Both selections are reset on enabling and on disabling, so picks never carry
                // into or out of the tool.
                CurrentContext.Selection = new List<IEvaluation>();
                CurrentContext.SecondarySelection = new List<IEvaluation>();
                SetCommandHandlers(value);
                if (value)
                {
                    Window.PreselectionHitListChanged += PreselectionHitListChanged;
                }
                else
                {
                    Window.PreselectionHitListChanged -= PreselectionHitListChanged;
                }
                base.IsEnabled = value;
            }
        }
        
        /// <summary>
        /// Runs only between enabling and disabling, because it is subscribed and unsubscribed only
        /// in the IsEnabled setter.
        /// </summary>
        public virtual void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            ToolHelper.UpselectFacesToBodies(e);
        }
        /// <summary>
        /// A "normal" processing of clicks - either pure beyond scene area, window area, etc.
        /// </summary>
        /// <param name="cursorRay"></param>
        public override void StartClick(ILine cursorRay)
        {
            // Only mesh mode lets the window apply the click to the normal selection. In body mode
            // the click only toggles the secondary selection in StartClickInternal.
            if (selectMeshes)
            {
                Window.HandleSelection();
            }
            StartClickInternal(CurrentContext.Preselection as OblaLio.IEvaluation);
        }

        public void TreeClick(IEvaluation eval)
        {
            if (selectMeshes)
            {
                // Works on a copy and assigns a new collection back, so the current selection
                // object is never edited in place.
                ICollection<IEvaluation> selection = new List<IEvaluation>(CurrentContext.Selection);

                // With Ctrl the item is toggled in or out. Without it the item replaces the whole
                // selection.
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    if (selection.Contains(eval))
                    {
                        selection.Remove(eval);
                    }
                    else
                    {
                        selection.Add(eval);
                    }
                    Window.RootContext.Selection = selection;
                }
                else
                {
                    Window.RootContext.SingleSelection = eval;
                }
            }
                
            // In mesh mode with a non-null item this does nothing more. The selection was already
            // set above.
            StartClickInternal(eval as OblaLio.IEvaluation);
        }

        public void StartClickInternal(OblaLio.IEvaluation eval)
        {
            // A click on nothing clears both selections in mesh mode. In body mode it clears only
            // the reference bodies and keeps the chosen meshes.
            if (eval == null)
            {
                if (selectMeshes)
                {
                    Window.RootContext.Selection = new List<IEvaluation>();
                    Window.RootContext.SecondarySelection = new List<IEvaluation>();
                }
                else if (selectBodies)
                {
                    Window.RootContext.SecondarySelection = new List<IEvaluation>();
                }
            }
            else if (selectBodies)
            {
                // In body mode, clicks on anything other than a nominal body are ignored.
                if (!(eval is INominalBody nominalBody))
                    return;
                // Toggles the clicked body, then assigns a new list so the context sees a changed
                // selection.
                var secondarySelection = Window.RootContext.SecondarySelection.OfType< INominalBody>().ToList();
                if (secondarySelection.Contains(nominalBody))
                {
                    secondarySelection.Remove(nominalBody);
                }
                else
                {
                    secondarySelection.Add(nominalBody);
                }
                Window.RootContext.SecondarySelection = secondarySelection.ToList<IEvaluation>();
            }
        }

        /// <summary>
        /// A null target is never valid. Mesh mode accepts only IMesh and body mode only
        /// INominalBody. With neither mode set, any non-null target passes.
        /// </summary>
        public override bool IsValid(OblaLio.IEvaluation target, bool preselection, bool initializing)
        {
            if (target == null)
            {
                return false;
            }
            if (selectMeshes)
            {
                if (!(target is IMesh))
                    return false;
            }
            else if (selectBodies)
            {
                if (!(target is INominalBody))
                    return false;
            }
            return true;
        }

        #region UC implementation
        /// <summary>
        /// True when at least one selected mesh's master has persistent mesh points. An empty
        /// selection gives false.
        /// </summary>
        private bool CanSelectBodies()
        {
            bool retValue = false;
            List<IMesh> meshBodies = Window.RootContext.Selection.OfType<IMesh>().ToList();
            if (meshBodies != null)
            {
                foreach (IMesh meshBody in meshBodies)
                {
                    List<IPersistentMeshPoint> list = NamedSelectionHelper.FindPersistentMeshPoints(Occurrence.GetMaster<IMesh>(meshBody));
                    if (list != null && list.Count > 0)
                        retValue = true;
                }
            }
            return retValue;
        }


        /// <summary>
        /// This method encapsulates the logix of UCs setting for the specific tool. This is the only place where a new tool
        /// has to have its UCs specified. 
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            // All three command pairs share the same add flag, so they are registered and removed
            // together with the enabled state.
            UICommandHelper.SetCommandHandlers(CompleteCommandName, ToolGuideBackToCADComplete_Execute, ToolGuideSkinSurfaceComplete_Update, add);

            UICommandHelper.SetCommandHandlers("B2CBodySelection", B2CBodySelection_Execute, B2CBodySelection_Update, add);
            UICommandHelper.SetCommandHandlers("B2CFacetBodySelection", B2CFacetBodySelection_Execute, B2CFacetBodySelection_Update, add);
        }

        /// <summary>
        /// This method controls the Enable\Disable state of the Complete UC. Completion is allowed only when
        /// at least one mesh is selected.
        /// </summary>
        /// <param name="sender">Is used to get the UC which is under management in order to change its Enable state.</param>
        /// <param name="e"></param>
        private void ToolGuideSkinSurfaceComplete_Update(object sender, EventArgs e)
        {
            // These commands are shared UI commands, so every handler ignores them unless this
            // tool is active.
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            ICollection<IEvaluation> selection = Window.RootContext.Selection;
            // Reference bodies are optional. Completion needs only one mesh in the primary
            // selection.
            command.Enabled = selection.OfType<IMesh>().Any();
        }

        /// <summary>
        /// This method handles the actual conversion procedure when the program is instructed to do this by UC execution.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolGuideBackToCADComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            DoConversion();
        }

        private void B2CBodySelection_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            // The two modes are mutually exclusive. Switching mode leaves the current selections
            // untouched.
            selectBodies = true;
            selectMeshes = false;
        }

        private void B2CBodySelection_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            // Body mode can be chosen only when CanSelectBodies finds persistent mesh points.
            command.Enabled = CanSelectBodies();
            command.Checked = selectBodies;
        }
        private void B2CFacetBodySelection_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            selectBodies = false;
            selectMeshes = true;
        }

        private void B2CFacetBodySelection_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            command.Checked = selectMeshes;
        }
        #endregion

        /// <summary>
        /// Executes BackToCADCommand using the current selection.
        /// If problems were found - obtains some info about the bad entities and stores it in context fields for rendering.
        /// </summary>
        private void DoConversion()
        {
            // Clear previous results (if any)
            this.badEdges.Clear();
            this.badEdgesEvals.Clear();
            this.badEdgesBoxes.Clear();
            this.badEdgesParentBoxes.Clear();

            this.badVertices.Clear();
            this.badVerticesEvals.Clear();
            this.badVerticesBoxes.Clear();
            this.badVerticesParentBoxes.Clear();
            // Set to null rather than cleared, because it is later replaced by the command's own
            // collection.
            this.tempMeshes = null;

            // Get current selection and obtain meshes and nominals from them
            List<IMesh> designMeshes = Window.RootContext.Selection.OfType<IMesh>().ToList();
            List<INominalBody> supplementalNominals = Window.RootContext.SecondarySelection.OfType<INominalBody>().ToList();

            // The old highlights are cleared even when there is nothing to convert.
            if (!designMeshes.Any())
                return;

            // Execute main functionality and rebuild last bad items in scene.
            var cmd2 = new BackToCADCommand(Window, designMeshes, supplementalNominals);
            Session.Current.ExecuteCommand(cmd2);
            ICollection<IEvaluation> others = new List<IEvaluation>();
            // Each edge code picks the triangle side it names: Edge gives P0-P1, Edge12 gives
            // P1-P2 and Edge20 gives P2-P0. A vertex keeps only its hit point, and its box is that
            // single point. Mesh points with any other code are dropped. Items that are not mesh
            // points become the new selection.
            if (cmd2.BadItems.Count > 0)
                foreach (var item in cmd2.BadItems)
                {
                    if (item is IMeshPoint)
                    {
                        var meshPoint = (IMeshPoint)item;
                        if (meshPoint.MeshHitInfoInternal.Code == MeshPointCode.Edge)
                        {
                            badEdges.Add(new Point3D[2] { meshPoint.P0, meshPoint.P1 });
                            badEdgesEvals.Add(item);
                            badEdgesBoxes.Add(meshPoint.GetBoundingBox(Matrix.Identity));
                            badEdgesParentBoxes.Add(meshPoint.Parent.GetMeshDisplay().GetBoundingBox(Matrix.Identity));
                        }
                        else if (meshPoint.MeshHitInfoInternal.Code == MeshPointCode.Edge12)
                        {
                            badEdges.Add(new Point3D[2] { meshPoint.P1, meshPoint.P2 });
                            badEdgesEvals.Add(item);
                            badEdgesBoxes.Add(meshPoint.GetBoundingBox(Matrix.Identity));
                            badEdgesParentBoxes.Add(meshPoint.Parent.GetMeshDisplay().GetBoundingBox(Matrix.Identity));
                        }
                        else if (meshPoint.MeshHitInfoInternal.Code == MeshPointCode.Edge20)
                        {
                            badEdges.Add(new Point3D[2] { meshPoint.P2, meshPoint.P0 });
                            badEdgesEvals.Add(item);
                            badEdgesBoxes.Add(meshPoint.GetBoundingBox(Matrix.Identity));
                            badEdgesParentBoxes.Add(meshPoint.Parent.GetMeshDisplay().GetBoundingBox(Matrix.Identity));
                        }
                        else if (meshPoint.Code == MeshPointCode.Vertex)
                        {
                            badVertices.Add(meshPoint.HitPoint);
                            badVerticesEvals.Add(item);
                            badVerticesBoxes.Add(new Box(meshPoint.HitPoint));
                            badVerticesParentBoxes.Add(meshPoint.Parent.GetMeshDisplay().GetBoundingBox(Matrix.Identity));
                        }
                        else if (meshPoint.Code == MeshPointCode.Vertex12)
                        {
                            badVertices.Add(meshPoint.HitPoint);
                            badVerticesEvals.Add(item);
                            badVerticesBoxes.Add(new Box(meshPoint.HitPoint));
                            badVerticesParentBoxes.Add(meshPoint.Parent.GetMeshDisplay().GetBoundingBox(Matrix.Identity));
                        }
                        else if (meshPoint.Code == MeshPointCode.Vertex20)
                        {
                            badVertices.Add(meshPoint.HitPoint);
                            badVerticesEvals.Add(item);
                            badVerticesBoxes.Add(new Box(meshPoint.HitPoint));
                            badVerticesParentBoxes.Add(meshPoint.Parent.GetMeshDisplay().GetBoundingBox(Matrix.Identity));
                        }
                    }
                    else
                    {
                        others.Add(item);
                    }
                }
            // Only a non-empty collection is kept, so Render sees either null or items.
            if (cmd2.TempMeshes != null && cmd2.TempMeshes.Count > 0)
                tempMeshes = cmd2.TempMeshes;
            // After conversion the selection holds only the non-mesh-point bad items. Complete
            // stays enabled only if those include a mesh.
            this.CurrentContext.Selection = others;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            if (!IsActive)
                return;
            base.InitializeToolGuideDialog(dialog);
            // Mesh mode button first, then body mode. Both use the same names registered in
            // SetCommandHandlers.
            dialog.AddButtonGroup(new UICommand[2] { UICommandManager.Instance.GetUICommand("B2CFacetBodySelection"), UICommandManager.Instance.GetUICommand("B2CBodySelection") });
            dialog.AddButton(UICommandManager.Instance.GetUICommand(CompleteCommandName));

        }
        /// <summary>
        /// This property returns the hint to be shown when the Tool is Active.
        /// </summary>
        public override string Hint => selectBodies
                    ? Properties.HintResources.B2CADAutoSkinToolHintSolid
                    : Properties.HintResources.B2CADAutoSkinToolHintMesh;
        #region ISupportToolComplete
        /// <summary>
        /// This property allows completion of the tool whenever it is active.
        /// </summary>
        public bool CanComplete => true;

        /// <summary>
        /// Read both by SetCommandHandlers and by InitializeToolGuideDialog, so the registered
        /// handler and the dialog button always refer to the same command.
        /// </summary>
        public string CompleteCommandName => "ToolGuideBackToCADComplete";

        /// <summary>
        /// Runs the tool's complete command, as the other tools' Complete does.
        /// </summary>
        public void Complete()
        {
            UICommandManager.Instance.ExecuteUICommand(CompleteCommandName, false);
        }
        #endregion

        #region Render (from Base Tool Handler)

        /// <summary>
        /// Overrides the Base Tool Handler Rendering routine in order to use all goodies created by the tool to
/// display them in the context. 
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pixelSize"></param>
        /// <param name="highLight"></param>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            // Edge spots are centred on the edge box centre and vertex spots on the stored point.
            // Alpha 110 of 255 keeps the spots translucent over the mesh.
            if (badEdges.Count > 0)
            {
                // Draw displayed spheres in problem places
                for (int i = 0; i < badEdgesEvals.Count; i++)
                {
                    // Indexes the box lists by the evals count, which relies on the four edge
                    // lists staying parallel.
                    if (ShowSpot(graphics, badEdgesBoxes[i], badEdgesParentBoxes[i], out SpotInfo spot))
                    {
                        var p = badEdgesBoxes[i].Center;
                        var color = Color.FromArgb(110, Color.Red);
                        graphics.DrawSpot(p, spot.RadiusPixels, color);
                    }
                }
                // Draw displayed lines in problem places. The line could consist of several chained segments
                ((GraphicsScene)graphics.OriginalScene).DrawLines(badEdges, 3, Color.Red);
            }
            if (badVertices.Count > 0)
            {
                // Draw displayed spheres in problem places

                for (int i = 0; i < badVerticesEvals.Count; i++)
                {
                     if (ShowSpot(graphics, badVerticesBoxes[i], badVerticesParentBoxes[i], out SpotInfo spot))
                    {
                        var p = badVertices[i];
                        var color = Color.FromArgb(110, Color.Red);
                        graphics.DrawSpot(p, spot.RadiusPixels, color);
                    }
                }
            }
            // Drawn on every render while a conversion result is held. The next DoConversion
            // resets it.
            if (tempMeshes != null && tempMeshes.Count > 0)
                ((GraphicsScene)graphics.OriginalScene).DrawMeshIntersections(tempMeshes);

            return base.Render(graphics, pixelSize, highLight);
        }
        #endregion
        #region IKeyboardHandler
        /// <summary>
        /// Returning false from all three reports every key as not handled by this tool.
        /// </summary>
        public bool ProcessKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            return false;
        }

        public bool ProcessKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            return false;
        }

        public bool ProcessKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            return false;
        }
        #endregion
        #region Helpers
        /// <summary>
        /// This method detects if an object's size allows it to be highlighted - picable size is limited in size. 
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="edgeBoundingBox"></param>
        /// <param name="bodyBoundingBox"></param>
        /// <returns></returns>
        protected bool ShowSpot(IGraphics graphics, Box edgeBoundingBox, Box bodyBoundingBox, out BackToCADToolHandler.SpotInfo spot)
        {
            // Radius is half the item box diameter in model units, converted to pixels at the box
            // centre. For example, diameter 4 at pixel size 0.5 gives a radius of 2, or 4 px.
            // Above the maximum the spot is hidden. Below the minimum it is enlarged to the
            // minimum and shown without the body check. A single-point vertex box lands there
            // whenever the minimum is positive. Otherwise the spot is shown only when the item box
            // is less than half the body box: an edge box of diameter 4 needs a body diameter
            // above 8.
            Box box = edgeBoundingBox;
            spot = default(BackToCADToolHandler.SpotInfo);
            double radius = box.Diameter / 2.0;
            spot.Radius = radius;
            double pixelSize = graphics.GetPixelSize(box.Center);
            spot.RadiusPixels = (float)(radius / pixelSize);
            if ((double)spot.RadiusPixels > (double)SphereProblemAreaHelper.MaxSphereRadiusPixels)
                return false;
            if ((double)spot.RadiusPixels < (double)SphereProblemAreaHelper.MinSphereRadiusPixels)
            {
                spot.Radius = SphereProblemAreaHelper.MinSphereRadiusPixels * pixelSize;
                spot.RadiusPixels = SphereProblemAreaHelper.MinSphereRadiusPixels;
                return true;
            }
            Box bBox1 = bodyBoundingBox;
            if (box.IsEmpty || bBox1.IsEmpty)
                return false;
            return box.Diameter * 2.0 < bBox1.Diameter;
        }
        /// <summary>
        /// Radius is in model units and RadiusPixels in screen pixels. Render uses only
        /// RadiusPixels.
        /// </summary>
        protected struct SpotInfo
        {
            internal double Radius;
            internal float RadiusPixels;
        }
        #endregion

        #region ICustomSelectionBucket
        public SelectionBucket NextSelectionBucket
        {
            get
            {
                // In body mode picks go to the secondary selection, where the reference bodies
                // live.
                return (selectBodies) ? SelectionBucket.Secondary : SelectionBucket.Primary;
            }
        }

        public bool? ControlSelection
        {
            get
            {
                // Mesh mode always reports true whatever keys are held. Body mode reports the real
                // Ctrl state.
                return (selectBodies) ? ModifierKeyHelper.IsPressed(Keys.Control) : new bool?(true);
            }
        }

        #endregion

    }
}
