/*
 * Drives the sheet metal notch ribbon group: a root command that shows the image of the current
 * notch type, one command per notch type, and a None command that removes notches. Each type
 * command's Execute goes through TrySetType. TrySetType stores the type on the window's
 * SheetMetalManager, then either creates a notch from the selection or changes the selected
 * notches to that type. The type commands are checked against the type that TryGetSelectedType
 * reports for the selection. The root image follows the stored type through GetSmtNotchCommand,
 * and the base class is given the root command name, the tool type and a resource string.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Core;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class SmtNotchRibbonButtonHandler : SmtBaseRibbonButtonHandler<ISheetMetalNotch, SheetMetalNotchType>
    {
        public SmtNotchRibbonButtonHandler(DesignManager designManager, CoreCommandContainer commandContainer)
            : base(designManager, commandContainer, "SmtNotchRoot", typeof(SmtNotchTool), Properties.Resources.AssignNotches)
        {
        }

        public override void AddHandlers()
        {
            // Base handlers are set first, then the six command names; five of them match the
            // names GetSmtNotchCommand looks up, and SmtNotchNone has no entry there.
            base.AddHandlers();
            UICommandHelper.SetCommandHandlers("SmtNotchSquare", smtNotchSquareCommand_Execute, smtNotchSquareCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtNotchRectangle", smtNotchRectangleCommand_Execute, smtNotchRectangleCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtNotchSymmetricBevel", smtNotchSymmetricBevelCommand_Execute, smtNotchSymmetricBevelCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtNotchAsymmetricBevel", smtNotchAsymmetricBevelCommand_Execute, smtNotchAsymmetricBevelCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtNotchRadius", smtNotchRadiusCommand_Execute, smtNotchRadiusCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtNotchNone", smtNotchNoneCommand_Execute, smtNotchNoneCommand_Update, true);
        }

        protected override void rootCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            var window = ActiveWindow;
            // The command is disabled when there is no active window or
            // IsActiveDesignUnitNanometer is true, before SheetMetalManager is touched.
            if (window == null || IsActiveDesignUnitNanometer())
            {
                command.Enabled = false;
                return;
            }

            if (window.SheetMetalManager == null)
            {
                command.Enabled = false;
                return;
            }

            // With empty geometry or an unfolded part active, the command stays disabled, but its
            // image is still updated so that it shows the stored notch type.
            if (UpdateInfo.IsGeometryEmpty || UpdateInfo.IsSheetMetalUnfoldedPartActive)
            {
                var currentCommand = GetSmtNotchCommand(window.SheetMetalManager.CurrentNotchType);
                if (currentCommand != null)
                    command.Image = currentCommand.Image;

                command.Enabled = false;
                return;
            }

            // As above, a type with no command leaves the image as it was.
            var notchCommand = GetSmtNotchCommand(window.SheetMetalManager.CurrentNotchType);
            // Only this enabled path goes on to the base update, so the base never runs for a
            // disabled root command.
            command.Enabled = true;
            if (notchCommand != null)
                command.Image = notchCommand.Image;
            base.rootCommand_Update(sender, e);
        }

        private void smtNotchSquareCommand_Execute(object sender, UICommandEventArgs e)
        {
            TrySetType(SheetMetalNotchType.Square);
        }

        private void smtNotchSquareCommand_Update(object sender, EventArgs e)
        {
            UpdateSmtNotchCommand((UICommand)sender, SheetMetalNotchType.Square);
        }

        private void smtNotchRectangleCommand_Execute(object sender, UICommandEventArgs e)
        {
            TrySetType(SheetMetalNotchType.Rectangle);
        }

        private void smtNotchRectangleCommand_Update(object sender, EventArgs e)
        {
            UpdateSmtNotchCommand((UICommand)sender, SheetMetalNotchType.Rectangle);
        }

        private void smtNotchSymmetricBevelCommand_Execute(object sender, UICommandEventArgs e)
        {
            TrySetType(SheetMetalNotchType.SymmetricBevel);
        }

        private void smtNotchSymmetricBevelCommand_Update(object sender, EventArgs e)
        {
            UpdateSmtNotchCommand((UICommand)sender, SheetMetalNotchType.SymmetricBevel);
        }

        private void smtNotchAsymmetricBevelCommand_Execute(object sender, UICommandEventArgs e)
        {
            TrySetType(SheetMetalNotchType.AsymmetricBevel);
        }

        private void smtNotchAsymmetricBevelCommand_Update(object sender, EventArgs e)
        {
            UpdateSmtNotchCommand((UICommand)sender, SheetMetalNotchType.AsymmetricBevel);
        }

        private void smtNotchRadiusCommand_Execute(object sender, UICommandEventArgs e)
        {
            TrySetType(SheetMetalNotchType.Radius);
        }

        private void smtNotchRadiusCommand_Update(object sender, EventArgs e)
        {
            UpdateSmtNotchCommand((UICommand)sender, SheetMetalNotchType.Radius);
        }

        private void UpdateSmtNotchCommand(UICommand command, SheetMetalNotchType notchType)
        {
            SheetMetalNotchType selectedType;
            // When no selected type is found, the command is only unchecked; Enabled keeps its
            // previous value.
            if (!TryGetSelectedType(out selectedType))
            {
                command.Checked = false;
                return;
            }

            // For example, when TryGetSelectedType yields Square and geometry is present, the
            // Square command is enabled and checked, and every other type command is enabled but
            // unchecked.
            command.Enabled = !UpdateInfo.IsGeometryEmpty;
            command.Checked = selectedType == notchType;
        }

        private void smtNotchNoneCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = ActiveWindow;
            ICollection<ISheetMetalNotch> notches;
            // This uses the same TryGetArguments test as the Update handler below, so removal runs
            // only when that test would enable the None button.
            if (window != null && RemoveSheetMetalNotchCommand.TryGetArguments(window.RootContext, out notches))
                Session.Current.ExecuteCommand(new RemoveSheetMetalNotchCommand(window, notches));
        }

        private void smtNotchNoneCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            var enabled = false;
            var window = ActiveWindow;
            if (window != null)
            {
                ICollection<ISheetMetalNotch> notches;
                enabled = RemoveSheetMetalNotchCommand.TryGetArguments(window.RootContext, out notches);
            }

            command.Enabled = enabled;
        }

        protected override void StartAssignmentTool()
        {
            SetToolCommand.Execute(ActiveWindow, new SmtNotchTool(ActiveWindow), assignmentToolString, default(SetToolOperation));
        }

        protected override bool TryGetSelectedType(out SheetMetalNotchType type)
        {
            var window = ActiveWindow;
            if (window == null)
                return TryGetHelper.Failed(out type);

            if (window.RootContext == null)
                return TryGetHelper.Failed(out type);

            // The selection is narrowed to notches and their Type values are compared; if that
            // gives no common value, type is reset through TryGetHelper.Failed, as in the early
            // exits.
            return CollectionHelper.TryGetCommonValue<ISheetMetalNotch, SheetMetalNotchType>(
                       Walk.Filter<ISheetMetalNotch>(window.RootContext.Selection),
                       notch => notch.Type,
                       out type)
                   || TryGetHelper.Failed(out type);
        }

        protected override bool TrySetType(SheetMetalNotchType type)
        {
            var window = ActiveWindow;
            // Without an active window or root context, nothing is stored and false is returned.
            if (window == null)
                return false;

            if (window.RootContext == null)
                return false;

            // The type is stored before either attempt, so the root command shows it even when
            // neither creating nor modifying a notch succeeds.
            window.SheetMetalManager.CurrentNotchType = type;
            // Creating a notch from the selection is tried first. Only if that fails are notches
            // already in the selection changed to the type, and the return value is then what
            // ExecuteCommand reports.
            if (SmtToolHelper.TryCreateNotch(window, type, UpdateInfo.Selection))
                return true;

            ICollection<ISheetMetalNotch> notches;
            return ModifySheetMetalNotchCommand.TryGetArguments(UpdateInfo.Selection, out notches)
                   && Session.Current.ExecuteCommand(new ModifySheetMetalNotchCommand(window, notches, type, null));
        }

        protected override SheetMetalNotchType GetCurrentType()
        {
            // This assumes an active window; a null ActiveWindow throws here.
            return ActiveWindow.SheetMetalManager.CurrentNotchType;
        }

        private static UICommand GetSmtNotchCommand(SheetMetalNotchType notchType)
        {
            // Maps each of the five notch types to the command name registered in AddHandlers; any
            // other value gives null, which callers treat as leaving the root image unchanged.
            switch (notchType)
            {
                case SheetMetalNotchType.Square:
                    return UICommandManager.Instance.GetUICommand("SmtNotchSquare");
                case SheetMetalNotchType.Rectangle:
                    return UICommandManager.Instance.GetUICommand("SmtNotchRectangle");
                case SheetMetalNotchType.SymmetricBevel:
                    return UICommandManager.Instance.GetUICommand("SmtNotchSymmetricBevel");
                case SheetMetalNotchType.AsymmetricBevel:
                    return UICommandManager.Instance.GetUICommand("SmtNotchAsymmetricBevel");
                case SheetMetalNotchType.Radius:
                    return UICommandManager.Instance.GetUICommand("SmtNotchRadius");
                default:
                    return null;
            }
        }
    }
}
