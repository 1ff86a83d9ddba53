/*
 * Shared ribbon logic for sheet metal assignment buttons. A subclass supplies the root command
 * name, the assignment tool type and four hooks, and AddHandlers must be called to bind the root
 * command's execute and update handlers. On execute, an empty selection starts the assignment
 * tool, while a non-empty one reapplies the current default type to the selection. The update
 * handler checks the root button while the active tool is of the assignment tool type.
 */
using OblaLio.Core;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Diagnostics;

namespace OblaLio
{

    internal abstract class SmtBaseRibbonButtonHandler<TEval, TType>
      where TEval : class, ISheetMetalBase
      where TType : struct
    {

        protected readonly string assignmentToolString;
        private readonly DesignManager designManager;
        private readonly CoreCommandContainer commandContainer;
        private readonly string rootButtonCommand;
        private readonly Type assignmentToolType;

        /// <summary>
        /// The hooks start the interactive tool, read the type common to the selection, apply a
        /// type, and read the current default type.
        /// </summary>
        protected abstract void StartAssignmentTool();
        protected abstract bool TryGetSelectedType(out TType selectedType);
        protected abstract bool TrySetType(TType type);
        protected abstract TType GetCurrentType();

        protected SmtBaseRibbonButtonHandler(DesignManager designManager, CoreCommandContainer commandContainer, string rootButtonCommand, Type assignmentToolType, string assignmentToolString)
        {
            this.designManager = designManager;
            this.commandContainer = commandContainer;
            this.rootButtonCommand = rootButtonCommand;
            this.assignmentToolType = assignmentToolType;
            this.assignmentToolString = assignmentToolString;
        }

        protected IInteractionWindow ActiveWindow
        {
            get
            {
                return this.designManager.ActiveWindow;
            }
        }

        protected UpdateInfo UpdateInfo
        {
            get
            {
                return this.commandContainer.UpdateInfo;
            }
        }

        protected IInteractionTool ActiveTool
        {
            get
            {
                return MainForm.ActiveTool;
            }
        }

        /// <summary>
        /// ConditionalAttribute removes every call to this method unless DEBUG is defined.
        /// </summary>
        [Conditional("DEBUG")]
        protected void CommandShouldNotBeEnabled()
        {
        }

        public virtual void AddHandlers()
        {
            UICommandHelper.SetCommandHandlers(this.rootButtonCommand, rootCommand_Execute, rootCommand_Update, true);
        }

        protected virtual void rootCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow interactionWindow = this.ActiveWindow;
            if (interactionWindow == null)
            {
                return;
            }
            // With nothing selected the user picks targets through the tool instead. In the other
            // case the result of TrySetType is ignored.
            if (interactionWindow.RootContext.Selection.Count == 0)
            {
                this.StartAssignmentTool();
                return;
            }
            this.TrySetType(GetCurrentType());
        }

        protected virtual void rootCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            // The active tool is read from MainForm, not from the active window.
            uiCommand.Checked = (this.ActiveTool != null && TypeHelper.IsType(this.ActiveTool, this.assignmentToolType));
        }

        protected virtual bool IsActiveDesignUnitNanometer()
        {
            IInteractionWindow activeWindow = this.ActiveWindow;
            // A null window or a null document counts as not nanometer.
            return activeWindow != null && activeWindow.Document != null && DocumentUnitHelper.IsDocumentUnitNanometer(activeWindow.Document);
        }

    }

}
