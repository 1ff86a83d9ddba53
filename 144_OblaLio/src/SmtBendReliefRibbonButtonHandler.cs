namespace OblaLio
{
    using System.Collections.Generic;

    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.SheetMetal;
    using OblaLio.Core;
    using OblaLio.SheetMetal;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;

    /// <summary>
    /// The Assign Bend Reliefs tool ribbon button handler.
    /// </summary>
    internal class SmtBendReliefRibbonButtonHandler :
        SmtBaseRibbonButtonHandler<ISheetMetalBendRelief, SheetMetalBendReliefType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SmtBendReliefRibbonButtonHandler"/> class.
        /// </summary>
        /// <param name="designManager">The design manager.</param>
        /// <param name="commandContainer">The command container.</param>
        public SmtBendReliefRibbonButtonHandler(
            DesignManager designManager, CoreCommandContainer commandContainer) :
            base(designManager, commandContainer,
                "SmtBendReliefRoot",
                typeof(SmtBendReliefTool),
                Properties.Resources.AssignBendReliefs)
        {
        }

        /// <summary>
        /// Adds the handlers.
        /// </summary>
        public override void AddHandlers()
        {
            // Registers one execute/update pair per relief type; the command ids must match the
            // ids returned by GetSmtBendReliefCommand so the root button can show the current
            // type's image.
            base.AddHandlers();

            UICommandHelper.SetCommandHandlers("SmtBendReliefRound",
                smtBendReliefRoundCommand_Execute, smtBendReliefRoundCommand_Update, true);

            UICommandHelper.SetCommandHandlers("SmtBendReliefSquare",
                smtBendReliefSquareCommand_Execute, smtBendReliefSquareCommand_Update, true);

            UICommandHelper.SetCommandHandlers("SmtBendReliefRip",
                smtBendReliefRipCommand_Execute, smtBendReliefRipCommand_Update, true);

            UICommandHelper.SetCommandHandlers("SmtBendReliefCircular",
                smtBendReliefCircularCommand_Execute, smtBendReliefCircularCommand_Update, true);

            UICommandHelper.SetCommandHandlers("SmtBendReliefSmooth",
                smtBendReliefSmoothCommand_Execute, smtBendReliefSmoothCommand_Update, true);

            // "None" removes reliefs instead of setting a type, so it uses its own handlers rather
            // than TrySetType.
            UICommandHelper.SetCommandHandlers("SmtBendReliefNone",
                smtBendReliefNoneCommand_Execute, smtBendReliefNoneCommand_Update, true);
        }

        #region Root command

        /// <summary>
        /// Updates the root command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event args.</param>
        protected override void rootCommand_Update(object sender, System.EventArgs e)
        {
            // Starts disabled so every early return below leaves the root button off.
            var command = (UICommand)sender;
            command.Enabled = false;

            var window = this.ActiveWindow;
            // Nanometer design units are excluded along with a missing window.
            if (window == null || this.IsActiveDesignUnitNanometer())
            {
                command.Enabled = false;
                return;
            }

            if (window.SheetMetalManager == null)
            {
                command.Enabled = false;
                return;
            }

            // With empty geometry or an unfolded part active the button stays disabled, but its
            // image still follows the current relief type so the ribbon shows the default that new
            // reliefs would get.
            if (this.UpdateInfo.IsGeometryEmpty ||
                this.UpdateInfo.IsSheetMetalUnfoldedPartActive)
            {
                var currentReliefTypeCommand = GetSmtBendReliefCommand(window.SheetMetalManager.CurrentReliefType);
                // A null command here means the current type has no button of its own, for example
                // None, and the image is left as it was.
                if (currentReliefTypeCommand != null)
                {
                    command.Image = currentReliefTypeCommand.Image;
                }

                command.Enabled = false;
                return;
            }

            // As in the branch above, a current type outside the five mapped values leaves the
            // image as it was.
            var currentReliefCommand = GetSmtBendReliefCommand(
                window.SheetMetalManager.CurrentReliefType);
            command.Enabled = true;
            if (currentReliefCommand != null)
            {
                command.Image = currentReliefCommand.Image;
            }

            // Runs last so the base handler can adjust the state set above.
            base.rootCommand_Update(sender, e);
        }

        #endregion

        #region Round

        /// <summary>
        /// Executes the smt bend relief round command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void smtBendReliefRoundCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalBendReliefType.Round);
        }

        /// <summary>
        /// Updates the smt bend relief round command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Thje event args.</param>
        private void smtBendReliefRoundCommand_Update(object sender, System.EventArgs e)
        {
            var command = (UICommand)sender;
            this.UpdateSmtBendReliefCommand(command, SheetMetalBendReliefType.Round);
        }

        #endregion

        #region Square

        /// <summary>
        /// Executes the smt bend relief square command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void smtBendReliefSquareCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            // The "Square" button maps to the Box relief type.
            this.TrySetType(SheetMetalBendReliefType.Box);
        }

        /// <summary>
        /// Updates the smt bend relief square command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void smtBendReliefSquareCommand_Update(object sender, System.EventArgs e)
        {
            var command = (UICommand)sender;
            this.UpdateSmtBendReliefCommand(command, SheetMetalBendReliefType.Box);
        }

        #endregion

        #region Rip

        /// <summary>
        /// Executes the smt bend relief rip command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void smtBendReliefRipCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            // The "Rip" button maps to the SlitBox relief type.
            this.TrySetType(SheetMetalBendReliefType.SlitBox);
        }

        /// <summary>
        /// Updates the smt bend relief rip command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void smtBendReliefRipCommand_Update(object sender, System.EventArgs e)
        {
            var command = (UICommand)sender;
            this.UpdateSmtBendReliefCommand(command, SheetMetalBendReliefType.SlitBox);
        }

        #endregion

        #region Circular

        /// <summary>
        /// Executes the smt bend relief circular command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void smtBendReliefCircularCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalBendReliefType.Circular);
        }

        /// <summary>
        /// Updates the smt bend relief circular command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void smtBendReliefCircularCommand_Update(object sender, System.EventArgs e)
        {
            var command = (UICommand)sender;
            this.UpdateSmtBendReliefCommand(command, SheetMetalBendReliefType.Circular);
        }

        #endregion

        #region Smooth

        /// <summary>
        /// Executes the smt bend relief smooth command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void smtBendReliefSmoothCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalBendReliefType.Smooth);
        }

        /// <summary>
        /// Updates the smt bend relief smooth command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void smtBendReliefSmoothCommand_Update(object sender, System.EventArgs e)
        {
            var command = (UICommand)sender;
            this.UpdateSmtBendReliefCommand(command, SheetMetalBendReliefType.Smooth);
        }

        #endregion

        #region None

        /// <summary>
        /// Executes the smt bend relief none command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void smtBendReliefNoneCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            var window = this.ActiveWindow;
            // Runs only when the selection yields reliefs that can be removed; otherwise the click
            // does nothing.
            if (window != null &&
                RemoveSheetMetalBendReliefCommand.TryGetArguments(window.RootContext, out ICollection<ISheetMetalBendRelief> args))
            {
                Session.Current.ExecuteCommand(
                    new RemoveSheetMetalBendReliefCommand(window, args));
            }
        }

        /// <summary>
        /// Updates the smt bend relief none command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void smtBendReliefNoneCommand_Update(object sender, System.EventArgs e)
        {
            var command = (UICommand)sender;

            // Stays disabled without an active window or when there is nothing in the selection to
            // remove.
            var canExecute = false;

            var window = this.ActiveWindow;
            if (window != null)
            {
                canExecute = RemoveSheetMetalBendReliefCommand.TryGetArguments(
                    window.RootContext, out ICollection<ISheetMetalBendRelief> args);
            }

            command.Enabled = canExecute;
        }

        #endregion

        /// <inheritdoc />
        protected override void StartAssignmentTool()
        {
            // AlwaysPush places the assignment tool on the tool stack even if a tool is already
            // active.
            SetToolCommand.Execute(this.ActiveWindow, new SmtBendReliefTool(this.ActiveWindow), this.assignmentToolString,
                SetToolOperation.AlwaysPush);
        }

        /// <inheritdoc />
        protected override bool TryGetSelectedType(out SheetMetalBendReliefType selectedType)
        {
            // Reports the single relief type shared by every selected relief.
            var window = this.ActiveWindow;
            if (window is null)
            {
                return TryGetHelper.Failed(out selectedType);
            }

            if (window.RootContext is null)
            {
                return TryGetHelper.Failed(out selectedType);
            }

            // Fails when no common value exists, for example a mix of types among the selected
            // reliefs.
            if (!window.RootContext.Selection.Filter<ISheetMetalBendRelief>()
                .TryGetCommonValue(
                    relief => relief.Type,
                    out selectedType))
            {
                return TryGetHelper.Failed(out selectedType);
            }

            // None counts as no selected type, so the type buttons show unchecked for a
            // relief-free selection.
            return selectedType != SheetMetalBendReliefType.None;
        }

        /// <inheritdoc />
        protected override bool TrySetType(SheetMetalBendReliefType reliefType)
        {
            var window = this.ActiveWindow;
            if (window is null)
            {
                return false;
            }

            if (window.RootContext is null)
            {
                return false;
            }

            // Applies the type to the selected reliefs when it can.
            var setBendReliefs = SmtToolHelper.TrySetBendReliefs(window, window.RootContext.Selection, reliefType);
            // When nothing was changed, the type becomes the window's current type instead, so a
            // click with no fitting selection sets the default for later reliefs.
            if (!setBendReliefs)
            {
                window.SheetMetalManager.CurrentReliefType = reliefType;
            }

            return setBendReliefs;
        }

        /// <inheritdoc />
        protected override SheetMetalBendReliefType GetCurrentType()
        {
            // Assumes an active window with a sheet-metal manager, which rootCommand_Update checks
            // before enabling the button.
            return this.ActiveWindow.SheetMetalManager.CurrentReliefType;
        }

        /// <summary>
        /// Updates the smt bend relief command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="reliefType">Type of the relief.</param>
        private void UpdateSmtBendReliefCommand(UICommand command, SheetMetalBendReliefType reliefType)
        {
            // Without one common selected type the button is unchecked and its Enabled state is
            // left untouched.
            if (!this.TryGetSelectedType(out SheetMetalBendReliefType actualType))
            {
                command.Checked = false;
                return;
            }

            command.Enabled = !this.UpdateInfo.IsGeometryEmpty;
            // Exactly one type button is checked when the selection shares a type.
            command.Checked = actualType == reliefType;
        }

        /// <summary>
        /// Gets the smt bend relief command.
        /// </summary>
        /// <param name="reliefType">Type of the relief.</param>
        /// <returns>The UI command.</returns>
        private static UICommand GetSmtBendReliefCommand(SheetMetalBendReliefType reliefType)
        {
            // None and any other unmapped type give null, which callers must handle.
            switch (reliefType)
            {
                case SheetMetalBendReliefType.Round:
                    return UICommandManager.Instance.GetUICommand("SmtBendReliefRound");
                case SheetMetalBendReliefType.Box:
                    return UICommandManager.Instance.GetUICommand("SmtBendReliefSquare");
                case SheetMetalBendReliefType.SlitBox:
                    return UICommandManager.Instance.GetUICommand("SmtBendReliefRip");
                case SheetMetalBendReliefType.Circular:
                    return UICommandManager.Instance.GetUICommand("SmtBendReliefCircular");
                case SheetMetalBendReliefType.Smooth:
                    return UICommandManager.Instance.GetUICommand("SmtBendReliefSmooth");
                default:
                    return null;
            }
        }
    }
}
