/*
 * Runs the sheet-metal double-wall tool in two picking steps: sheet faces go into the primary
 * selection, then end edges go into the secondary selection. The user moves between steps with the
 * tool guide buttons, or holds Alt to pick edges for a moment. IsValid accepts or rejects each
 * pick according to the current Mode. The Complete command passes both selections to
 * CreateSheetMetalDoubleWallCommand. The command handlers are attached while the tool is enabled
 * and detached when it is disabled.
 */
using System;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class SmtDoubleWallHandler : AbstractSmtBaseHandler
    {
        public enum ToolMode
        {
            SelectFaces,
            SelectEdges
        }

        /// <summary>
        /// Stored step, changed only by the tool guide commands; read it through Mode so that the
        /// Alt override applies.
        /// </summary>
        ToolMode mode;

        public SmtDoubleWallHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
        }

        public ToolMode Mode
        {
            get
            {
                // Alt overrides the stored step without changing it. For example, with mode at
                // SelectFaces and Alt held, Mode reports SelectEdges; releasing Alt brings back
                // SelectFaces.
                if (ModifierKeyHelper.IsPressed(Keys.Alt))
                    return ToolMode.SelectEdges;

                return mode;
            }
            private set { mode = value; }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Handlers are attached or detached only when the state really changes, so
                // repeated sets never register the same handlers twice.
                if (value == base.IsEnabled)
                    return;

                base.IsEnabled = value;
                this.SetCommandHandlers(value);
            }
        }

        public override void StartClick(ILine cursorRay)
        {
            // With the whitespace option off and nothing preselected, a click on empty space
            // clears the selection. In edge mode only the secondary selection is cleared, so the
            // chosen faces stay. A click over an object does nothing here.
            if (!IncubatorOptions.ClearSelectionInTrueWhitespace && CurrentContext.Preselection == null)
            {
                if (!IsOverObject())
                {
                    if (Mode == ToolMode.SelectEdges)
                        CurrentContext.ClearSecondarySelection();
                    else
                        Window.ResetSelection();
                }
            }
            else
            {
                Window.HandleSelection();
            }
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            base.Render(graphics, pixelSize, highLight);
            return true;
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // While initializing, a target passes if it is either a sheet face or a qualifying end
            // edge, whatever the mode.
            if (initializing)
                return IsValidFace(target) || IsValidEdge(target);

            switch (Mode)
            {
                case ToolMode.SelectFaces: return IsValidFace(target);
                case ToolMode.SelectEdges: return IsValidEdge(target);
                default: return false;
            }
        }

        /// <summary>
        /// A face qualifies only if it is an INominalFace and IsSheetFace reports true.
        /// </summary>
        private static bool IsValidFace(IEvaluation target)
        {
            INominalFace face = target as INominalFace;
            if (face == null)
                return false;

            return face.IsSheetFace();
        }

        /// <summary>
        /// An edge must be an end edge. If any faces are already selected, it must also border at
        /// least one of them. Example: with face A selected, an edge bounding only face B is
        /// rejected; with no faces selected, any end edge passes.
        /// </summary>
        private bool IsValidEdge(IEvaluation target)
        {
            INominalEdge nomEdge = target as INominalEdge;
            if (nomEdge == null)
                return false;

            var faces = CurrentContext.FilterSelection<INominalFace>();
            if (faces.Count > 0 && !faces.ContainsAny(nomEdge.Faces))
                return false;

            return nomEdge.IsEndEdge();
        }

        /// <summary>
        /// Follows Mode, so the hint switches while Alt is held.
        /// </summary>
        public string GetHint()
        {
            if (Mode == ToolMode.SelectEdges)
                return HintResources.SmtDoubleWallSelectEdges;

            return HintResources.SmtDoubleWallSelectFaces;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtDoubleWallSelectFaces"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtDoubleWallSelectEdges"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtDoubleWallComplete"));
        }

        /// <summary>
        /// The same add flag either attaches or detaches all three Execute/Update pairs.
        /// </summary>
        void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideSmtDoubleWallSelectFaces", new UICommandEventHandler(ToolGuideSmtDoubleWallSelectFaces_Execute), new EventHandler(ToolGuideSmtDoubleWallSelectFaces_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSmtDoubleWallSelectEdges", new UICommandEventHandler(ToolGuideSmtDoubleWallSelectEdges_Execute), new EventHandler(ToolGuideSmtDoubleWallSelectEdges_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSmtDoubleWallComplete", new UICommandEventHandler(ToolGuideSmtDoubleWallComplete_Execute), new EventHandler(ToolGuideSmtDoubleWallComplete_Update), add);
        }

        /// <summary>
        /// Each handler returns at once unless this tool is active.
        /// </summary>
        void ToolGuideSmtDoubleWallSelectFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Mode = ToolMode.SelectFaces;
        }

        /// <summary>
        /// Checks the button that matches the effective Mode, including the Alt override.
        /// </summary>
        void ToolGuideSmtDoubleWallSelectFaces_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = Mode == ToolMode.SelectFaces;
        }

        void ToolGuideSmtDoubleWallSelectEdges_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Mode = ToolMode.SelectEdges;
        }

        void ToolGuideSmtDoubleWallSelectEdges_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = Mode == ToolMode.SelectEdges;
        }

        void ToolGuideSmtDoubleWallComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            
            // Both selections are read from the root context; faces are passed as primary and
            // edges as secondary. The tool returns to face picking only when ExecuteCommand
            // reports success.
            var cmd = new CreateSheetMetalDoubleWallCommand(Window, ((IHasSelection)Window.RootContext).Selection, ((IHasSelection)Window.RootContext).SecondarySelection);
            if (Session.Current.ExecuteCommand(cmd))
                Mode = ToolMode.SelectFaces;
        }

        /// <summary>
        /// Complete is enabled only when at least one face is in the primary selection and at least
        /// one edge is in the secondary one.
        /// </summary>
        void ToolGuideSmtDoubleWallComplete_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Enabled = CurrentContext.FilterSelection<INominalFace>().Count > 0 && CurrentContext.FilterSecondarySelection<INominalEdge>().Count > 0;
        }
    }
}
