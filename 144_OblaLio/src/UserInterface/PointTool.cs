/*
 * Provides a sketch tool that places 3D sketch points, with the clicks and preselection handled by
 * a PointHandler. The static constructor registers a wrapper command that copies the text, hint
 * and image of SelectNewSketchPlane. Enabling or disabling the tool subscribes or unsubscribes the
 * handler to window mouse and preselection events, switches four command handlers and clears the
 * selection. The context menu offers either a switch to the object-plane section or the wrapper
 * command, depending on the window's section mode. Two tool-guide buttons share one flag,
 * Window.NextSelectionAlt, which chooses between normal and direction selection.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal class PointTool : SketchTool
    {
        /// <summary>
        /// Runs once, before the type is first used, so the wrapper command exists before any
        /// instance registers its handlers.
        /// </summary>
        static PointTool()
        {
            var command = UICommandManager.Instance.GetUICommand("SelectNewSketchPlane");
            UICommandHelper.AddCommand("SelectNewSketchPlaneWrapper", command.Text, command.Hint, command.Image);
        }

        public PointTool(IInteractionWindow interactionWindow)
            : base(interactionWindow)
        {
            SetHandler(new PointHandler(interactionWindow));
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // The early return keeps event subscriptions from being added twice, or removed
                // when none were added.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;

                // The constructor installs a PointHandler; a handler of any other type would make
                // this null and the subscriptions below would throw.
                PointHandler pointHandlerInstance = handler as PointHandler;
                if (value)
                {
                    Window.MouseDown += pointHandlerInstance.ActiveView_MouseDown;
                    Window.PreselectionHitChanged += pointHandlerInstance.PreselectionHitChanged;
                    Window.PreselectionChanged += pointHandlerInstance.PreselectionChanged;
                }
                else
                {
                    Window.MouseDown -= pointHandlerInstance.ActiveView_MouseDown;
                    Window.PreselectionHitChanged -= pointHandlerInstance.PreselectionHitChanged;
                    Window.PreselectionChanged -= pointHandlerInstance.PreselectionChanged;
                }

                UICommandHelper.SetCommandHandlers("SwitchToSolidMode",
                    SwitchToSolidModeCommand_Execute, SwitchToSolidModeCommand_Update, value);
                UICommandHelper.SetCommandHandlers("SelectNewSketchPlaneWrapper",
                    SelectNewSketchPlaneWrapperCommand_Execute, SelectNewSketchPlaneWrapperCommand_Update, value);
                UICommandHelper.SetCommandHandlers("ToolGuidePointToolSelectNormal",
                    ToolGuidePointToolSelectNormal_Execute, ToolGuidePointToolSelectNormal_Update, value);
                UICommandHelper.SetCommandHandlers("ToolGuidePointToolSelectDirection",
                    ToolGuidePointToolSelectDirection_Execute, ToolGuidePointToolSelectDirection_Update, value);

                // Runs on both enable and disable, so every state change starts from an empty
                // selection.
                CurrentContext.ClearSelection();
            }
        }

        /// <summary>
        /// Switches the window to the object-plane section mode. The empty Update leaves the
        /// command's state untouched.
        /// </summary>
        private void SwitchToSolidModeCommand_Execute(object sender, UICommandEventArgs e)
        {
            ShowSectionCommand.Execute(Window, SectionMode.ObjectPlane);
        }

        private void SwitchToSolidModeCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches the window to the face cutting plane section mode, under the wrapper command's
        /// own name.
        /// </summary>
        private void SelectNewSketchPlaneWrapperCommand_Execute(object sender, UICommandEventArgs e)
        {
            ShowSectionCommand.Execute(Window, SectionMode.FaceCuttingPlane);
        }

        private void SelectNewSketchPlaneWrapperCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Setting the flag false selects normal mode, and the matching Update checks this button
        /// exactly when the flag is false.
        /// </summary>
        private void ToolGuidePointToolSelectNormal_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Window.NextSelectionAlt = false;
        }

        private void ToolGuidePointToolSelectNormal_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = !Window.NextSelectionAlt;
        }

        /// <summary>
        /// Setting the flag true selects direction mode, the opposite state of the normal button.
        /// </summary>
        private void ToolGuidePointToolSelectDirection_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Window.NextSelectionAlt = true;
        }

        private void ToolGuidePointToolSelectDirection_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = Window.NextSelectionAlt;
        }
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            base.InitializeToolGuideDialog(dialog);

            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("ToolGuidePointToolSelectNormal"));
            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("ToolGuidePointToolSelectDirection"));
        }

        /// <summary>
        /// Returns true if this tool creates 3d sketch points.
        /// </summary>
        protected override bool Is3DSketchingTool => true;

        /// <summary>
        /// Inserting at index 0 puts the item first, ahead of the base items: the switch to solid
        /// mode outside the object plane, the new-plane wrapper inside it.
        /// </summary>
        public override void MenuOpening(MenuEventArgs e)
        {
            base.MenuOpening(e);
            if (Window.SectionMode != SectionMode.ObjectPlane)
                e.InsertMenuItem(0, "SwitchToSolidMode");
            else
                e.InsertMenuItem(0, "SelectNewSketchPlaneWrapper");
        }

        /// <summary>
        /// Faces with non-planar geometry are allowed only outside dynamic plane mode; every other
        /// case is left to the base class.
        /// </summary>
        public override bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            if (!DynamicPlaneMode && customSelectionType == CustomSelectionType.ModelFaceWithNonPlanarGeo)
                return true;

            return base.IsSelectionAllowed(customSelectionType);
        }

        public override string CommandName
        {
            get { return "Point"; }
        }

        /// <summary>
        /// The tool reports no state text and no gesture hints.
        /// </summary>
        public override string ToolState => string.Empty;

        public override IList<UICommand> GestureHints
        {
            get
            {
                return EmptyList<UICommand>.Default;
            }
        }
    }
}
