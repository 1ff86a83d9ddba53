/*
 * Splits meshes into separate bodies. In All mode a picked mesh is split into all its pieces; in
 * One mode only the piece under the cursor is split off. Pieces are defined either by connectivity
 * or by manifold boundaries. Two independent switches drive this: detachOption, set by the
 * connected and manifold commands, and State, set by the tool-guide buttons. In One mode,
 * PreselectionHitListChanged finds the facet set of the piece under the cursor and stores it in
 * Target and Facets; IsValid checks these and Render highlights them through a MeshAreaDisplay.
 * ExecuteCommand builds a whole-mesh or single-piece detach command from the root context's
 * preselection and passes the Manifold flag to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class MeshDetachPiecesHandler : BaseMeshClickHandler
    {
        //<ToolGuideButtonGroup_Split>
        private enum DetachOption
        {
            Connected,///< A group of connected triangles is separated into a new body.
            Manifold,///< A group of manifold triangles is separated into a new body.
        }
        //</ToolGuideButtonGroup_Split>
        private DetachOption detachOption;
        /// <summary>
        /// detachOption starts as Connected, the enum's first and default value, and is changed by
        /// the connected and manifold Execute handlers below; these two persistent options are
        /// moved in and out through TransferValue in EnableToolOptions.
        /// </summary>
        readonly PersistentToolOption<bool> detachMeshManifold;
        readonly PersistentToolOption<bool> detachMeshConnected;
        /// <summary>
        /// Draws the highlighted facets of the current piece in One mode. It is created when the
        /// tool is enabled or State becomes One, and disposed and set to null when the tool is
        /// disabled or State becomes All.
        /// </summary>
        MeshAreaDisplay meshAreaDisplay;

        #region ToolOptionPanel

        //<ToolGuideButtonGroup_Split>
        public bool Manifold
        {
            // Passed to ExtractShell and to both detach commands, and read by the extended options
            // list to choose its first selected entry.
            get { return detachOption == DetachOption.Manifold; }
        }
        //</ToolGuideButtonGroup_Split>

        private sealed partial class MeshDetachOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            protected override string HeaderText
            {
                get { return Properties.Resources.MeshDetachOptionsTitle; }
            }

            /// <summary>
            /// The two ways to detach, one of them chosen: the connected pieces or the manifold pieces.
            /// </summary>
            public MeshDetachOptionsGroup(IDynamicToolOptionsPanel optionsPanel, MeshDetachPiecesHandler handler)
                : base(optionsPanel)
            {
                // Adds one radio button per command name, connected first and manifold second.
                foreach (ICheckBoxOption radioButton in CreateRadioButtons(new[] { "MeshDetachConnected", "MeshDetachManifold" }))
                {
                    SubItems.Add(radioButton);
                }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get
                {
                    return Properties.ImageResources.ToolOptionsHeader16;
                }
            }
        }

        public MeshDetachPiecesHandler(IInteractionWindow window)
            : base(window)
        {
            // Connected is the detach option a new handler starts with, so its option starts true.
            detachMeshManifold = new PersistentToolOption<bool>("MeshDetachManifold", false);
            detachMeshConnected = new PersistentToolOption<bool>("MeshDetachConnected", true);
        }

        MeshDetachOptionsGroup optionsGroup;
        /// <summary>
        /// Builds the panel when enable is true and disposes it otherwise. optionsGroup is not
        /// checked for null, so a call with false must follow one with true.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)

        {
            if (enable)
                optionsGroup = new MeshDetachOptionsGroup(optionsPanel, this);
            else
            {
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        /// <summary>
        /// Transfers both persistent options and registers or removes the connected and manifold
        /// command handlers together; the IsEnabled setter calls this on every set.
        /// </summary>
        public void EnableToolOptions(bool value)
        {
            detachMeshConnected.TransferValue(this, value);
            detachMeshManifold.TransferValue(this, value);
            SetToolOptionCommandHandlers(value);
        }

        protected void SetToolOptionCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("MeshDetachManifold",
                new UICommandEventHandler(detachMeshManifold_Execute),
                detachMeshManifold_Update,
                add);

            UICommandHelper.SetCommandHandlers("MeshDetachConnected",
                new UICommandEventHandler(detachMeshConnected_Execute),
                detachMeshConnected_Update,
                add);
        }

        /// <summary>
        /// The Execute handlers only set detachOption, and each Update handler derives its
        /// command's check mark from it, so exactly one of the two commands shows as checked.
        /// </summary>
        private void detachMeshManifold_Execute(object sender, EventArgs e)
        {
            detachOption = DetachOption.Manifold;
        }

        private void detachMeshManifold_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = sender as UICommand;
            uiCommand.Checked = detachOption == DetachOption.Manifold;
        }

        private void detachMeshConnected_Execute(object sender, EventArgs e)
        {
            detachOption = DetachOption.Connected;
        }

        private void detachMeshConnected_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = sender as UICommand;
            uiCommand.Checked = detachOption == DetachOption.Connected;
        }
        #endregion

        /// <summary>
        /// In One mode, PreselectionHitListChanged sets these to the mesh and the facet indices of
        /// the piece under the cursor. They become null in All mode or when the nearest shell
        /// covers the whole mesh.
        /// </summary>
        private IMesh Target { get; set; }
        private HashSet<int> Facets { get; set; }

        //<ToolGuideButtonGroup_Split>
        //An enumeration of options available for the Mesh Split Tool tool.
        public enum DetachOptions {
            All,    ///<  Split all meshes into multiple bodies.
            One     ///<  Split one mesh into multiple bodies.
        }
        //</ToolGuideButtonGroup_Split>

        DetachOptions state = MeshDetachPiecesHandler.DetachOptions.All;
        //<ToolGuideButtonGroup_Split>
        public DetachOptions State
        {
            get { return state; }
            // Ignores a repeated value. Switching to One keeps an existing area display or creates
            // one, and switching to All disposes it and clears the reference.
            set
            {
                if (value == state) return;
                state = value;
                switch (state)
                {
                    case DetachOptions.One:
                        meshAreaDisplay = meshAreaDisplay ?? new MeshAreaDisplay();
                        break;
                    case DetachOptions.All:
                        if (meshAreaDisplay != null)
                        {
                            meshAreaDisplay.Dispose();
                            meshAreaDisplay = null;
                        }
                        break;
                }
            }
        }
        //</ToolGuideButtonGroup_Split>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Runs on every set, even when the value does not change: it registers or removes
                // both sets of command handlers and either creates a new area display or disposes
                // the current one.
                base.IsEnabled = value;
                SetCommandHandlers(value);
                EnableToolOptions(value);

                if (value)
                    meshAreaDisplay = new MeshAreaDisplay();
                else
                {
                    if (!value && meshAreaDisplay != null)
                    {
                        meshAreaDisplay.Dispose();
                        meshAreaDisplay = null;
                    }
                }
            }
        }
        /// <summary>
        /// Registers the handlers for the two tool-guide buttons, which switch State between All
        /// and One.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideMeshSeparateAll", new UICommandEventHandler(MeshSeparateAll_Execute), MeshSeparateAll_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideMeshSeparate", new UICommandEventHandler(MeshSeparateOne_Execute), MeshSeparateOne_Update, add);
        }

        private void MeshSeparateAll_Execute(object sender, UICommandEventArgs e)
        {
            State = DetachOptions.All;
        }

        private void MeshSeparateAll_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = sender as UICommand;
            uiCommand.Checked = State == DetachOptions.All;
        }

        private void MeshSeparateOne_Execute(object sender, UICommandEventArgs e)
        {
            State = DetachOptions.One;
        }

        private void MeshSeparateOne_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = sender as UICommand;
            uiCommand.Checked = State == DetachOptions.One;
        }

        /// <summary>
        /// In All mode any mesh is valid. In One mode the target argument is ignored, and validity
        /// depends only on preselection having found a piece, meaning Target and Facets are both
        /// set.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            //<ToolGuideButtonGroup_Split>
            switch (State) {
            //</ToolGuideButtonGroup_Split>
                case DetachOptions.All:
                    return target is IMesh;
                //<ToolGuideButtonGroup_Split>
                case DetachOptions.One:
                //</ToolGuideButtonGroup_Split>
                    return Target != null && Facets != null;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Scans every hit and keeps the nearest one that lands on a mesh surface, meaning its code
        /// is not Unknown, Port or Volume. For that hit it computes the facet set of the connected
        /// or manifold shell that contains the hit facet. If that facet already belongs to the
        /// stored Facets of the same mesh, the stored set is reused instead of being extracted
        /// again.
        /// </summary>
        public override void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            IMesh newTarget = null;
            HashSet<int> newFacets = null;

            // An empty hit list returns early, leaving Target and Facets from the previous call
            // unchanged.
            if (e.Hitlist.Count == 0)
                return;

            // maxDist holds the smallest DistanceAlong seen so far; only a strictly closer hit
            // replaces the candidate.
            double maxDist = double.MaxValue;
            foreach (SelectionHit hit in e.Hitlist)
            {
                IMeshPoint point = hit.TargetEvaluation as IMeshPoint;
                if (point != null && point.Code != MeshPointCode.Unknown &&
                    point.Code != MeshPointCode.Port && point.Code != MeshPointCode.Volume)
                {
                    if (hit.DistanceAlong < maxDist)
                    {
                        maxDist = hit.DistanceAlong;
                        // Skips the shell lookup when a closer hit lies on the same mesh as the
                        // current candidate and Facets is already set, so that candidate's facet
                        // set is kept.
                        if (newTarget != point.Parent || Facets == null)
                        {
                            if (Facets != null && Target == point.Parent && Facets.Contains(point.FacetIndex))
                            {
                                newTarget = Target;
                                newFacets = Facets;
                            }
                            else
                            {
                                newTarget = point.Parent;
                                ConnectedMesh mesh = ((BodyDisplay)GraphicsSceneContext.GetMeshDisplay(newTarget)).ConnectedMesh;
                                int[] faceIndexArray;
                                ConnectedMesh cMesh;
                                // Asks for the shell containing the hit facet, with Manifold
                                // deciding the shell type, and faceIndexArray receives that
                                // shell's facet indices. If the call returns false, newTarget
                                // already names this mesh while newFacets keeps whatever value it
                                // had before.
                                if (mesh.ExtractShell(point.FacetIndex, Manifold, false, null, out cMesh, out faceIndexArray))
                                {
                                    // A shell covering every face of the mesh is the whole mesh,
                                    // so both candidates are cleared. For example, with a mesh of
                                    // 200 faces, a shell of 200 indices gives no target, while a
                                    // shell of 150 indices gives a 150-facet set.
                                    if (faceIndexArray.Length != mesh.Faces.Count)
                                        newFacets = new HashSet<int>(faceIndexArray);
                                    else
                                    {
                                        newFacets = null;
                                        newTarget = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //<ToolGuideButtonGroup_Split>
            switch (State) {
            //</ToolGuideButtonGroup_Split>
                case DetachOptions.All:
                    // In All mode, the faces are upselected to their bodies only when a piece was
                    // found, and the piece state is always cleared.
                    if (newFacets != null)
                        ToolHelper.UpselectFacesToBodies(e);
                    Target = null;
                    Facets = null;
                    break;
                //<ToolGuideButtonGroup_Split>
                case DetachOptions.One:
                //</ToolGuideButtonGroup_Split>
                    Target = newTarget;
                    // In One mode the candidate becomes the current piece, and is null when no hit
                    // qualified.
                    Facets = newFacets;
                    break;
            }
        }


        /// <summary>
        /// The hint follows State: one text for picking a whole body, another for picking a single
        /// piece.
        /// </summary>
        public override string Hint
        {
            get
            {
                //<ToolGuideButtonGroup_Split>
                switch (State) {
                //</ToolGuideButtonGroup_Split>
                    case DetachOptions.All:
                        return Properties.HintResources.MeshDetachPiecesSelectBody;
                    //<ToolGuideButtonGroup_Split>
                    case DetachOptions.One:
                    //</ToolGuideButtonGroup_Split>
                        return Properties.HintResources.MeshDetachPiecesSelectLump;
                    default:
                        return string.Empty;
                }
            }
        }

        //<ToolGuideButtonGroup_Split>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Adds the buttons for One and All mode as a single group, in that order.
            dialog.AddButtonGroup(new UICommand[] {
                UICommandManager.Instance.GetUICommand("ToolGuideMeshSeparate"),
                UICommandManager.Instance.GetUICommand("ToolGuideMeshSeparateAll")
            });
        }
        //</ToolGuideButtonGroup_Split>
        public override bool ExecuteCommand()
        {
            // Handles two kinds of preselection: a whole mesh, which is detached into all its
            // pieces, and a single mesh point, which is detached as one piece.
            var mesh = Window.RootContext.Preselection as IMesh;
            if (mesh != null)
            {
                // Const time check to see if we have already ascended to wrapper level.
                MeshDetachPiecesCommand command;
                // When the preselected mesh equals the preselection point's target, the point is
                // passed; otherwise the mesh itself is passed.
                if (mesh.Equals(Window.RootContext.PreselectionPoint.Target))
                {
                    command = new MeshDetachPiecesCommand(
                        Window,
                        Window.RootContext.PreselectionPoint,
                        Manifold);
                }
                else
                {
                    // If we are preselecting a body, we want to command to execute
                    // on the MasterObject, so pass in the appropriate object
                    command = new MeshDetachPiecesCommand(
                        this.Window,
                        mesh,
                        Manifold);
                }
                Session.Current.ExecuteCommand(command);
            }

            var pickedMeshPoint = Window.RootContext.Preselection as IMeshPoint;
            if (pickedMeshPoint != null)
            {
                // Const time check to see if we have already ascended to wrapper level.
                MeshDetachPieceCommand command;
                // The same choice as above applies to a single piece: the preselection point is
                // passed when its target equals the preselection, and otherwise the picked mesh
                // point is passed.
                if (Window.RootContext.PreselectionPoint.Target.Equals(Window.RootContext.Preselection))
                {
                    command = new MeshDetachPieceCommand(
                        Window,
                        Window.RootContext.PreselectionPoint,
                        Manifold);
                }
                else
                {
                    // If we are preselecting a body, we want to command to execute
                    // on the MasterObject, so pass in the appropriate object
                    command = new MeshDetachPieceCommand(
                        this.Window,
                        pickedMeshPoint,
                        Manifold);
                }
                Session.Current.ExecuteCommand(command);

                // Clears only Target. Facets stays set, but IsValid in One mode fails and Render
                // draws nothing until the next hit list sets Target again.
                Target = null;
            }

            return true;
        }

        //<ToolGuideButtonGroup_Split>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // All mode uses the base rendering. One mode draws the stored facets in the
            // prehighlight style and returns false whether or not anything was drawn.
            switch (State)
            {
                case DetachOptions.All:
                    return base.Render(render, pixelSize, highLight);
                case DetachOptions.One:

                    // Nothing is drawn when no piece is stored or when its mesh has been deleted
                    // since preselection found it.
                    if (Target != null && !Target.IsDeleted)
                    {
                        GraphicsScene scene = render.OriginalScene as GraphicsScene;
                        if (scene != null)
                        {
                            ITransformOcc transformOcc = Target as ITransformOcc;
                            // An occurrence is drawn with its transform from master; any other
                            // mesh is drawn with the identity matrix.
                            Matrix matrix = transformOcc == null ? Matrix.Identity : transformOcc.TransformFromMaster;
                            // EnsureGraphics is given the current mesh and facet set on every
                            // render, so the highlight follows each change of the hovered piece.
                            meshAreaDisplay.EnsureGraphics(Target, Facets);
                            scene.RenderMeshArea(meshAreaDisplay, matrix, SelectionStyle.Prehighlight);
                        }
                    }
                    return false;
            }
            return false;
        }
        //</ToolGuideButtonGroup_Split>
    }
}
