/*
 * Drives the sheet metal miter ribbon group: a root button plus Bisector, Perpendicular and None
 * commands. The root button shows the image of the current miter type kept by the window's sheet
 * metal manager. It is enabled only with a window, non-nanometer units, a manager, and non-empty
 * geometry that is not an unfolded part. Bisector and Perpendicular apply their type to selected
 * miters, while None runs a remove-miter command. Their check marks come from the type shared by
 * the selected miters.
 */
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.SheetMetal;
using OblaLio.Core;
using System.Collections.Generic;
using OblaLio.Properties;
using System.Windows.Forms;
  
namespace OblaLio
{
    internal class SmtMiterRibbonButtonHandler : SmtBaseRibbonButtonHandler<ISheetMetalMiter, SheetMetalMiterType>
    {
        /// <summary>
        /// Binds the root command name and SmtMiterTool, so the base class can both start the tool
        /// and recognise it as active.
        /// </summary>
        public SmtMiterRibbonButtonHandler(DesignManager designManager, CoreCommandContainer commandContainer)
          : base(designManager, commandContainer, "SmtMiterRoot", typeof(SmtMiterTool), Resources.AssignMiters)
        {
        }

        public override void AddHandlers()
        {
            // Registers the root button through the base class, then the three type commands.
            base.AddHandlers();
            UICommandHelper.SetCommandHandlers("SmtMiterBisector", SmtMiterBisector_Execute, SmtMiterBisector_Update, true);
            UICommandHelper.SetCommandHandlers("SmtMiterPerpendicular", SmtMiterPerpendicular_Execute, SmtMiterPerpendicular_Update, true);
            UICommandHelper.SetCommandHandlers("SmtMiterNone", SmtMiterNone_Execute, SmtMiterNone_Update, true);
        }

        protected override void rootCommand_Update(object sender, System.EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            IInteractionWindow activeWindow = this.ActiveWindow;
            IHasSheetMetalManager hasDesignPartServerSmManager = (IHasSheetMetalManager)activeWindow;
            // Nanometer document units disable the button outright.
            if (activeWindow == null
                || this.IsActiveDesignUnitNanometer())
            {
                uiCommand.Enabled = false;
            }
            else if (hasDesignPartServerSmManager.SheetMetalManager == null)
            {
                uiCommand.Enabled = false;
            }
            else if (this.UpdateInfo.IsGeometryEmpty ||
                     this.UpdateInfo.IsSheetMetalUnfoldedPartActive)
            {
                UICommand currentMiterCommand = GetSmtMiterCommand(
                  hasDesignPartServerSmManager.SheetMetalManager.CurrentMiterType);
                if (currentMiterCommand != null)
                {
                    uiCommand.Image = currentMiterCommand.Image;
                }
                uiCommand.Enabled = false;
            }
            else
            {
                UICommand currentMiterCommand = GetSmtMiterCommand(
                  hasDesignPartServerSmManager.SheetMetalManager.CurrentMiterType);
                uiCommand.Enabled = true;
                if (currentMiterCommand != null)
                {
                    uiCommand.Image = currentMiterCommand.Image;
                }
                // Only this enabled branch lets the base class set the checked state from the
                // active tool.
                base.rootCommand_Update(sender, e);
            }
        }

        private void SmtMiterBisector_Execute(object sender, UICommandEventArgs e)
        {
            TrySetType(SheetMetalMiterType.Bisector);
        }

        private void SmtMiterBisector_Update(object sender, System.EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            this.UpdateSmtMiterCommand(uiCommand, SheetMetalMiterType.Bisector);
        }

        private void SmtMiterPerpendicular_Execute(object sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalMiterType.Perpendicular);
        }

        private void SmtMiterPerpendicular_Update(object sender, System.EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            this.UpdateSmtMiterCommand(uiCommand, SheetMetalMiterType.Perpendicular);
        }

        private void SmtMiterNone_Execute(object sender, UICommandEventArgs e)
        {
            // The pattern match also rejects a null window. The command runs only when
            // TryGetArguments finds miters to remove.
            if (base.ActiveWindow is IInteractionWindow activeWindow &&
                RemoveSheetMetalMiterCommand.TryGetArguments(activeWindow.RootContext, out ICollection<ISheetMetalMiter> miters))
            {
                Session.Current.ExecuteCommand(new RemoveSheetMetalMiterCommand(activeWindow, miters));
            }
        }

        private void SmtMiterNone_Update(object sender, System.EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            bool isEnabled = false;
            if (base.ActiveWindow is IInteractionWindow activeWindow)
            {
                // None is enabled exactly when there is something to remove, matching the test
                // used on execute.
                isEnabled = RemoveSheetMetalMiterCommand.TryGetArguments(activeWindow.RootContext, out ICollection<ISheetMetalMiter> miters);
            }
            uiCommand.Enabled = isEnabled;
        }

        private void UpdateSmtMiterCommand(UICommand command, SheetMetalMiterType miterType)
        {
            SheetMetalMiterType selectedType;
            // When the selected miters disagree, or no miter is selected, the command is unchecked
            // and its Enabled state is left as it was.
            if (!this.TryGetSelectedType(out selectedType))
            {
                command.Checked = false;
                return;
            }
            // Example: three selected miters that are all Bisector make TryGetSelectedType return
            // Bisector, so the Bisector command is checked and Perpendicular is not.
            command.Enabled = !this.UpdateInfo.IsGeometryEmpty;
            command.Checked = (selectedType == miterType);
        }

        protected override void StartAssignmentTool()
        {
            // Installs a new SmtMiterTool on the active window, passing the localized assignment
            // string and a default operation.
            SetToolCommand.Execute(this.ActiveWindow, new SmtMiterTool(this.ActiveWindow), this.assignmentToolString, default(SetToolOperation));
        }

        protected override bool TryGetSelectedType(out SheetMetalMiterType type)
        {
            if (ActiveWindow == null)
            {
                return TryGetHelper.Failed(out type);
            }
            var window = ActiveWindow;
            var rootContext = window.RootContext;
            if (rootContext == null)
            {
                return TryGetHelper.Failed(out type);
            }
            // Filters the selection down to miters and reports the Type they all share. When there
            // is none, TryGetHelper.Failed supplies the out value and the result, as in the
            // null-window paths above.
            return (CollectionHelper.TryGetCommonValue(Walk.Filter<ISheetMetalMiter>(rootContext.Selection),
                delegate (ISheetMetalMiter miter)
                {
                    return miter.Type;
                },
                out type))
                || TryGetHelper.Failed(out type);
        }

        protected override bool TrySetType(SheetMetalMiterType type)
        {
            if (ActiveWindow == null)
            {
                return false;
            }
            IInteractionWindow window = ActiveWindow;
            if (window.RootContext == null)
            {
                return false;
            }
            ((IHasSheetMetalManager)window).SheetMetalManager.CurrentMiterType = type;
            // The new type is stored as the manager's default before any miter is touched, so it
            // sticks even when nothing suitable is selected or the command does not run. The
            // miters come from UpdateInfo.Selection, not from the root context.
            return ModifySheetMetalMiterCommand.TryGetArguments(this.UpdateInfo.Selection, out ICollection<ISheetMetalMiter> miters)
                && Session.Current.ExecuteCommand(
                new ModifySheetMetalMiterCommand(window, miters, type, null)
                );
        }

        protected override SheetMetalMiterType GetCurrentType()
        {
            // Reads the manager's stored default, which the root button reapplies to a non-empty
            // selection.
            return ((IHasSheetMetalManager)ActiveWindow).SheetMetalManager.CurrentMiterType;
        }

        private static UICommand GetSmtMiterCommand(SheetMetalMiterType miterType)
        {
            // Types other than Bisector and Perpendicular map to no command, so callers keep the
            // root button's existing image.
            switch (miterType)
            {
                case SheetMetalMiterType.Bisector:
                    return UICommandManager.Instance.GetUICommand("SmtMiterBisector");
                case SheetMetalMiterType.Perpendicular:
                    return UICommandManager.Instance.GetUICommand("SmtMiterPerpendicular");
                default:
                    return null;
            }
        }
    }
}
