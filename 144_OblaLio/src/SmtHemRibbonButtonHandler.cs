/*
 * Drives the ribbon buttons for sheet metal hems. AddHandlers wires five hem-type buttons. Their
 * update handlers check the button whose type matches the one hem type shared by the selected
 * hems, while rootCommand_Update gives the root button the image of the window's current hem type
 * and enables it only when hems can be applied. The Simple, U-bend, Teardrop and Rolled buttons go
 * through TrySetType, which stores the chosen type on the window's sheet metal manager and then
 * removes, creates or modifies hems. The None button has its own removal path, and
 * StartAssignmentTool launches SmtHemTool in the active window.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using Commands;
    using Commands.SheetMetal;
    using Core;
    using Geometry;
    using Properties;
    using UserInterface;
    using SheetMetal;
    using UICommands;
    using Collections;

    /// <summary>
    /// Represents sheet metal hem related UI command handler.
    /// </summary>
    /// <seealso cref="OblaLio.SmtBaseRibbonButtonHandler{OblaLio.SheetMetal.ISheetMetalHem, OblaLio.UserInterface.DisplaySheetMetalHemType}" />
    internal class SmtHemRibbonButtonHandler : SmtBaseRibbonButtonHandler<ISheetMetalHem, DisplaySheetMetalHemType>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtHemRibbonButtonHandler"/> class.
        /// </summary>
        /// <param name="designManager">The design manager.</param>
        /// <param name="commandContainer">The command container.</param>
        public SmtHemRibbonButtonHandler(DesignManager designManager, CoreCommandContainer commandContainer) 
            : base(designManager, commandContainer, "SmtHemRoot", typeof(SmtHemTool), Resources.AssignHems)
        {
        }
        #endregion

        #region Overridden methods

        /// <summary>
        /// Adds the handlers.
        /// </summary>
        public override void AddHandlers()
        {
            // The base registration runs first, then each hem-type button gets an execute and an
            // update handler; these command names are the same ones GetSmtHemCommand looks up,
            // which is how the root button can copy a hem button's image.
            base.AddHandlers();

            UICommandHelper.SetCommandHandlers("SmtHemSimple", this.smtHemSimpleCommand_Execute, this.smtHemSimpleCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtHemUBend", this.smtHemUBendCommand_Execute, this.smtHemUBendCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtHemTeardrop", this.smtHemTeardropCommand_Execute, this.smtHemTeardropCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtHemRolled", this.smtHemRolledCommand_Execute, this.smtHemRolledCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtHemNone", this.smtHemNoneCommand_Execute, this.smtHemNoneCommand_Update, true);
        }

        /// <summary>
        /// Called when the root command updates.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected override void rootCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            IInteractionWindow activeWindow = this.ActiveWindow;

            // Both failure cases return before SheetMetalManager is read, so the later checks can
            // assume a window exists.
            if (activeWindow == null || IsActiveDesignUnitNanometer())
            {
                uiCommand.Enabled = false;
                return;
            }

            if (activeWindow.SheetMetalManager == null)
            {
                uiCommand.Enabled = false;
                return;
            }

            // With empty geometry or an unfolded part active, the root button still shows the
            // current hem type's image but stays disabled; the null check covers a hem type that
            // has no matching button.
            if (this.UpdateInfo.IsGeometryEmpty || this.UpdateInfo.IsSheetMetalUnfoldedPartActive)
            {
                UICommand hemSelectionCommand = GetSmtHemCommand(activeWindow.SheetMetalManager.CurrentHemType);

                if (hemSelectionCommand != null)
                {
                    uiCommand.Image = hemSelectionCommand.Image;
                }

                uiCommand.Enabled = false;

                return;
            }

            // On the enabled path the root image follows the current hem type's button, and only
            // then does the base update run.
            UICommand smtHemSelectionCommand = GetSmtHemCommand(activeWindow.SheetMetalManager.CurrentHemType);
            uiCommand.Enabled = true;
            uiCommand.Image = smtHemSelectionCommand.Image;

            // The base update is reached only on this path; every disabled case above returns
            // before it.
            base.rootCommand_Update(sender, e);
        }

        #endregion

        #region Event handlers

        private void smtHemSimpleCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Clicking a hem-type button applies that type at once; the boolean result of
            // TrySetType is not used here.
            this.TrySetType(DisplaySheetMetalHemType.Simple);
        }

        private void smtHemSimpleCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            this.UpdateSmtHemCommand(uiCommand, DisplaySheetMetalHemType.Simple);
        }

        private void smtHemUBendCommand_Execute(object sender, UICommandEventArgs e)
        {
            this.TrySetType(DisplaySheetMetalHemType.UBend);
        }

        private void smtHemUBendCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            this.UpdateSmtHemCommand(uiCommand, DisplaySheetMetalHemType.UBend);
        }

        private void smtHemTeardropCommand_Execute(object sender, UICommandEventArgs e)
        {
            this.TrySetType(DisplaySheetMetalHemType.Teardrop);
        }

        private void smtHemTeardropCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            this.UpdateSmtHemCommand(uiCommand, DisplaySheetMetalHemType.Teardrop);
        }

        private void smtHemRolledCommand_Execute(object sender, UICommandEventArgs e)
        {
            this.TrySetType(DisplaySheetMetalHemType.Rolled);
        }

        private void smtHemRolledCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            this.UpdateSmtHemCommand(uiCommand, DisplaySheetMetalHemType.Rolled);
        }

        /// <summary>
        /// A button is checked only when the selected hems share one type equal to its own. For
        /// example, if two selected hems are both Rolled, only the Rolled button is checked. If no
        /// common type is found, for example with mixed types or no window, the button is unchecked
        /// and its Enabled state is left as it was.
        /// </summary>
        private void UpdateSmtHemCommand(UICommand command, DisplaySheetMetalHemType hemType)
        {
            DisplaySheetMetalHemType displayHemType;
            if (!this.TryGetSelectedType(out displayHemType))
            {
                command.Checked = false;
                return;
            }

            // Enabled is updated only when a common type exists, and it depends only on whether
            // the geometry is empty.
            command.Enabled = !this.UpdateInfo.IsGeometryEmpty;
            command.Checked = displayHemType == hemType;
        }

        private void smtHemNoneCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Unlike TrySetType(None), this handler never falls through to creating or modifying
            // hems; it only removes them.
            IInteractionWindow activeWindow = this.ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }

            if (activeWindow.RootContext == null)
            {
                return;
            }

            // The None type is remembered before the removal arguments are checked, so it sticks
            // even when the selection has nothing to remove.
            activeWindow.SheetMetalManager.CurrentHemType = DisplaySheetMetalHemType.None;

            ICollection<ISheetMetalHem> sheetMetalHemArguments;
            if (RemoveSheetMetalHemCommand.TryGetArguments(activeWindow.RootContext, out sheetMetalHemArguments))
            {
                // The remove command runs only when TryGetArguments finds hems for it in the root
                // context.
                Session.Current.ExecuteCommand(new RemoveSheetMetalHemCommand(activeWindow, sheetMetalHemArguments));
            }
        }

        private void smtHemNoneCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            this.UpdateSmtHemCommand(uiCommand, DisplaySheetMetalHemType.None);
        }

        #endregion

        #region Overrides for Base Ribbon Button Handler

        /// <summary>
        /// Starts the assignment tool.
        /// </summary>
        protected override void StartAssignmentTool()
        {
            // A fresh SmtHemTool is started in the active window under the shared assignment tool
            // string.
            SetToolCommand.Execute(this.ActiveWindow, new SmtHemTool(this.ActiveWindow), assignmentToolString, SetToolOperation.Start);
        }

        /// <summary>
        /// Tries to get the currently selected hem type.
        /// </summary>
        /// <param name="displayType">The hem type common to the selected hems.</param>
        /// <returns><c>True</c> if and only if the selected hems share a common type.</returns>
        protected override bool TryGetSelectedType(out DisplaySheetMetalHemType displayType)
        {
            IInteractionWindow activeWindow = this.ActiveWindow;
            if (activeWindow == null)
            {
                return TryGetHelper.Failed(out displayType);
            }

            if (activeWindow.RootContext == null)
            {
                return TryGetHelper.Failed(out displayType);
            }

            SheetMetalHemType valueType;
            // The common value is read from each selected hem's Type, and the call succeeds only
            // when the helper finds a single shared value. That internal hem type is then mapped
            // to the display type the buttons use.
            if (!CollectionHelper.TryGetCommonValue<ISheetMetalHem, SheetMetalHemType>(
                    activeWindow.RootContext.Selection.Filter<ISheetMetalHem>(),
                    delegate (ISheetMetalHem hem)
                    {
                        return hem.Type;
                    },
                    out valueType))
            {
                return TryGetHelper.Failed(out displayType);
            }

            displayType = SheetMetalManager.GetDisplayHemType(valueType);
            return true;
        }

        /// <summary>
        /// Sets the type of the hem.
        /// </summary>
        /// <param name="displayHemType">Type of the display hem.</param>
        protected override bool TrySetType(DisplaySheetMetalHemType displayHemType)
        {
            IInteractionWindow activeWindow = this.ActiveWindow;
            if (activeWindow == null)
            {
                return false;
            }

            if (activeWindow.RootContext == null)
            {
                return false;
            }

            // The type is stored before any command runs, so the window keeps it as the current
            // choice even if nothing is applied, and the root button image follows it.
            activeWindow.SheetMetalManager.CurrentHemType = displayHemType;

            // The variable starts as an empty collection so it holds a value on every path; the
            // modify branch below reuses it.
            ICollection<ISheetMetalHem> sheetMetalHemArguments = EmptyCollection<ISheetMetalHem>.Default;

            // If the type is None and there are hems to remove, the result of the remove command
            // is returned. If it is None and there is nothing to remove, control goes on to the
            // type conversion below.
            if (activeWindow.SheetMetalManager.CurrentHemType == DisplaySheetMetalHemType.None &&
                RemoveSheetMetalHemCommand.TryGetArguments(activeWindow.RootContext, out sheetMetalHemArguments))
            {
                return Session.Current.ExecuteCommand(new RemoveSheetMetalHemCommand(activeWindow, sheetMetalHemArguments));
            }

            SheetMetalHemType sheetMetalHemType;
            // Turns the display type into the internal hem type used by the create and modify
            // commands; if that fails, nothing runs and false is returned.
            if (!SheetMetalManager.TryGetSheetMetalHemTypeFromDisplay(activeWindow.SheetMetalManager.CurrentHemType, out sheetMetalHemType))
            {
                return false;
            }

            // Selected nominal edges decide between creating new hems and modifying existing ones;
            // the relief type is read once for the create command.
            ICollection<INominalEdge> edges = activeWindow.RootContext.FilterSelection<INominalEdge>();
            SheetMetalBendReliefType reliefType = activeWindow.SheetMetalManager.CurrentReliefType;

            // Check if edge chain selection is valid or not
            if (CreateSheetMetalHemCommand.IsValidSelection(edges) || ExtrudeSheetMetalEdgesCommand.IsContinuousHemChain(edges))
            {
                // When the active tool is a PullTool, its end points become the pick points for
                // the new hem; otherwise both stay null.
                PullTool pullTool = activeWindow.ActiveTool as PullTool;
                Point3D? pickPoint1 = null;
                Point3D? pickPoint2 = null;
                if (pullTool != null)
                {
                    pullTool.TryGetEndPoints(out pickPoint1, out pickPoint2);
                }

                // Creation also takes the manager's current creation option and relief type, so
                // hems follow the window's stored settings.
                return Session.Current.ExecuteCommand(
                    new CreateSheetMetalHemCommand(activeWindow, sheetMetalHemType, edges, pickPoint1, pickPoint2, activeWindow.SheetMetalManager.CurrentHemCreationOption, reliefType));
            }

            // Hems to modify come from UpdateInfo.Selection, not from RootContext. Because of the
            // && operator, the modify command runs only when arguments are found, and its last
            // argument is passed as null.
            return ModifySheetMetalHemCommand.TryGetArguments(this.UpdateInfo.Selection, out sheetMetalHemArguments) &&
                Session.Current.ExecuteCommand(new ModifySheetMetalHemCommand(
                                        activeWindow,
                                        sheetMetalHemArguments,
                                        sheetMetalHemType,
                                        null));
        }

        /// <summary>
        /// Gets the current type.
        /// </summary>
        protected override DisplaySheetMetalHemType GetCurrentType()
        {
            // Reads the remembered type from the active window's sheet metal manager, the same
            // value TrySetType writes.
            return ActiveWindow.SheetMetalManager.CurrentHemType;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Gets the specific hem command based on hem type.
        /// </summary>
        /// <param name="hemType">Type of the hem.</param>
        /// <returns>Returns the valid UI command.</returns>
        private static UICommand GetSmtHemCommand(DisplaySheetMetalHemType hemType)
        {
            // Maps each display hem type to its command name, using the same names registered in
            // AddHandlers; any value not listed here falls through to the null return.
            switch (hemType)
            {
                case DisplaySheetMetalHemType.Simple:
                    return UICommandManager.Instance.GetUICommand("SmtHemSimple");
                case DisplaySheetMetalHemType.UBend:
                    return UICommandManager.Instance.GetUICommand("SmtHemUBend");
                case DisplaySheetMetalHemType.Teardrop:
                    return UICommandManager.Instance.GetUICommand("SmtHemTeardrop");
                case DisplaySheetMetalHemType.Rolled:
                    return UICommandManager.Instance.GetUICommand("SmtHemRolled");
                case DisplaySheetMetalHemType.None:
                    return UICommandManager.Instance.GetUICommand("SmtHemNone");
            }

            return null;
        }
        #endregion
    }
}
