/*
 * Narrows the general split-body tool so that targets must lie on closed bodies and an initial
 * selection must be planar faces, and adds a progressive-cutter mode in which a non-plane cutter
 * is added as transient geometry instead of splitting at once. IsValidCore gates each pick by the
 * current State, UpdatePreview draws a plane preview only while a cutter is being chosen, and
 * SelectTools either splits the target bodies or collects transient geometry. A successful split
 * sets ToolStateHint to RemoveRegion, which is what enables the Region tool-guide button. Five
 * tool-guide commands are wired in SetCommandHandlers and drive ForcedToolState and the
 * progressiveCutter flag.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface.DxUI;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio;

namespace OblaLio.UserInterface
{
    internal class CaeSplitBodyHandler : SplitBodyHandler
    {

        /// <summary>
        /// Set only by the two cutter tool-guide commands: true for the progressive button, false
        /// for the plain one; SelectTools, UpdatePreview, IsValidCore and IsProgressiveCutterMode
        /// all branch on it.
        /// </summary>
        public bool progressiveCutter;

        public CaeSplitBodyHandler(IInteractionWindow window) : base(window) { }

        protected override string InvalidMixedRootPartErrorMessage
        {
            get { return Resources.CannotSplitBodiesInDifferentRootParts; }
        }

        protected override bool InitFromSelectionCore(ICollection<IEvaluation> selection)
        {
            // A selection with no nominal faces is refused, and so is one in which any nominal
            // face is non-planar; only a fully planar face selection reaches the base
            // initialisation.
            ICollection<INominalFace> nomFaces = new List<INominalFace>(Walk.Filter<INominalFace>(selection));
            if(nomFaces.Count == 0)
            {
                return false;
            }
            bool isPlanar = true;
            foreach(INominalFace nomFace in nomFaces)
            {
                if (nomFace.ModelerFace.SurfaceType != SurfaceType.Plane)
                {
                    isPlanar = false;
                    break;
                }
            }
            if(!isPlanar)
            {
                return false;
            }
            return base.InitFromSelectionCore(selection);
        }

        protected override void SetCommandHandlers(bool add)
        {



            UICommandHelper.SetCommandHandlers("ToolGuideSplitBodyByPlaneTarget",
                     new UICommandEventHandler(toolGuideSplitBodyByPlaneTarget_Execute),
                     new EventHandler(toolGuideSplitBodyByPlaneTarget_Update),
                     add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitBodyByPlaneCutter",
                     new UICommandEventHandler(toolGuideSplitBodyByPlaneCutter_Execute),
                     new EventHandler(toolGuideSplitBodyByPlaneCutter_Update),
                     add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitBodyByPlaneProgressiveCutter",
                     new UICommandEventHandler(toolGuideSplitBodyByPlaneProgressiveCutter_Execute),
                     new EventHandler(toolGuideSplitBodyByPlaneProgressiveCutter_Update),
                     add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitBodyByPlaneRegion",
                     new UICommandEventHandler(toolGuideSplitBodyByPlaneRegion_Execute),
                     new EventHandler(toolGuideSplitBodyByPlaneRegion_Update),
                     add);
            UICommandHelper.SetCommandHandlers("IntersectMergeBodies",
                    new UICommandEventHandler(ExecuteMergeBodies),
                    new EventHandler(UpdateMergeBodies),
                    add);


        }

        private void toolGuideSplitBodyByPlaneTarget_Execute(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            // Forces the target state, then refreshes dimming so the display matches the new
            // state.
            ExecuteToolGuide(ForcedToolState.SelectingTarget);
            UpdateTransientDimming();
        }

        private void toolGuideSplitBodyByPlaneTarget_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            UpdateToolGuide((UICommand)sender, ToolState.SelectingTarget, ForcedToolState.SelectingTarget);
        }

        private void toolGuideSplitBodyByPlaneCutter_Execute(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            // If the plain cutter is clicked while the tool is already choosing a cutter in
            // progressive mode and nothing is forced, the forced state is cleared and only the
            // cutter kind changes; any other case forces SelectingTool. For example, State
            // SelectingTool, progressiveCutter true, ForcedToolState None gives None, then the
            // flag drops to false.
            ForcedToolState = (State == ToolState.SelectingTool && progressiveCutter && (ForcedToolState != ForcedToolState.SelectingTool) ? ForcedToolState.None : ForcedToolState.SelectingTool);
            progressiveCutter = false;
            UpdateTransientDimming();
        }

        private void toolGuideSplitBodyByPlaneCutter_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            // Cutter buttons stay disabled until at least one target exists; the check mark shows
            // the plain cutter only when not in progressive mode.
            command.Enabled = Targets.Count > 0;
            command.Checked = State == ToolState.SelectingTool && !progressiveCutter;
            UpdateCutterToolGuideTag(command, ToolState.SelectingTool, ForcedToolState.SelectingTool);
        }

        private void toolGuideSplitBodyByPlaneProgressiveCutter_Execute(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            // Mirror of the plain-cutter rule: switching from plain to progressive while already
            // choosing a cutter unforced leaves ForcedToolState at None, otherwise SelectingTool
            // is forced.
            ForcedToolState = (State == ToolState.SelectingTool && (!progressiveCutter) && (ForcedToolState != ForcedToolState.SelectingTool) ? ForcedToolState.None : ForcedToolState.SelectingTool);
            progressiveCutter = true;
            UpdateTransientDimming();
        }

        private void toolGuideSplitBodyByPlaneProgressiveCutter_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            command.Enabled = Targets.Count > 0;
            command.Checked = State == ToolState.SelectingTool && progressiveCutter;
            UpdateCutterToolGuideTag(command, ToolState.SelectingTool, ForcedToolState.SelectingTool);
        }

        private void toolGuideSplitBodyByPlaneRegion_Execute(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            ForcedToolState = ForcedToolState.None;
            UpdateTransientDimming();
        }

        private void toolGuideSplitBodyByPlaneRegion_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            command.Checked = State == ToolState.RemoveRegion;
            // Only enabled once a split has set ToolStateHint to RemoveRegion in SelectTools.
            command.Enabled = ToolStateHint == ToolState.RemoveRegion;
        }

        private void UpdateCutterToolGuideTag(UICommand command, ToolState toolState, ForcedToolState forcedToolState)
        {
            // This finicky little function sets the 'tag'; the tag tells
            // the dxUI object (the button) how to paint the command.
            command.Tag = (ForcedToolState != forcedToolState) ? ToolGuideButton.ButtonEffects.EffectNone : ToolGuideButton.ButtonEffects.EffectActive;
        }

        protected override void SelectTools(ICollection<IEvaluation> evals)
        {
            // Exactly one cutter is handled; an empty or multiple selection is ignored.
            if (evals.Count != 1)
                return;
            IEvaluation eval = CollectionHelper.GetFirstMember(evals);

            //Rather than rewriting, we added custom preview code so that we can make it easier to preview
            //plane cutters.
            if (progressiveCutter && !(eval is TransientPlane))
            {
                Window.AddTransientGeometry(eval);
            }
            else
            {
                IPlane plane = GetPlane(eval);
                // No plane can be derived from this cutter, so nothing is split.
                if (plane == null)
                    return;
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // Yanked from the standard handler
                this.PreviewSurface.Clear();
                // The handler's undo state is captured before the split and passed with it.
                HandlerUndoState handlerUndoState = GetState();
                if (DoSplitBodyByPlane(TargetBodies, plane, handlerUndoState, eval))
                {
                    // After a successful split the tool hints at removing regions and drops the
                    // gathered transient geometry.
                    ToolStateHint = ToolState.RemoveRegion;
                    Window.RemoveTransientGeometry();
                }
            }
        }

        protected override void UpdatePreview()
        {
            // clear the preview if we aren't selecting the target
            if (State != ToolState.SelectingTool)
            {
                this.PreviewSurface.Clear();
                return;
            }


            IEvaluation preselectedItem = CurrentContext.Preselection;
            if (preselectedItem != null)
            {
                // In progressive mode only transient geometry gets a plane preview; other
                // preselections fall through and clear it.
                if (!progressiveCutter || (progressiveCutter && preselectedItem is TransientGeometryBase))
                {
                    IPlane plane = GetPlane(preselectedItem);
                    if (plane != null)
                    {
                        this.PreviewSurface.Update(TargetBodies, plane);

                        return;
                    }
                }
            }

            this.PreviewSurface.Clear();
        }

        protected override bool IsValidCore(IInteractionContext nativeContext, IEvaluation target, bool preselection)
        {
            if (target == null)
                return false;

            INominalFace face = target as INominalFace;
            INominalBody body = target as INominalBody;

            switch (State)
            {
                case ToolState.SelectingTarget:
                    // Because && binds tighter than ||, this accepts either a face whose parent
                    // body is closed or a body that is itself closed.
                    return face != null && ((IBodyWithFacesInternal)((IBodyForm)face.Parent.Form).Body).IsClosedBody || body != null && ((IBodyWithFacesInternal)((IBodyForm)body.Form).Body).IsClosedBody;

                case ToolState.SelectingTool:
                    // Progressive cutters are accepted before the plane test, since they may not
                    // yield a plane on their own.
                    if (IsProgressiveCutter(target))
                        return true;
                    return GetPlane(target) != null;

                case ToolState.RemoveRegion:
                    {
                        // In region removal only a face or body belonging to one of the current
                        // targets can be picked.
                        if (face != null && IsTarget(face.Parent))
                            return true;
                        if (body != null && IsTarget(body))
                            return true;
                        return false;
                    }
            }

            return false;
        }


        protected override bool IsProgressiveCutterMode
        {
            get
            {
                // Either this handler's own flag or the base handler's own criterion turns the
                // mode on.
                return progressiveCutter || base.IsProgressiveCutterMode;
            }
        }

        public static IPlane GetPlane(IEvaluation eval)
        {
            // A plane taken straight from the object wins; otherwise one is built from a selection
            // point wrapping the evaluation, and the result may still be null, which callers
            // check.
            IPlane cutPlane = PlaneFactory.GetPlaneFromObject(eval);
            if (cutPlane != null)
            {
                return cutPlane;
            }
            return ToolPlaneFactory.CreatePlaneFromSelection(CollectionHelper.Create(new SelectionPoint(eval)));
        }
    }
}
