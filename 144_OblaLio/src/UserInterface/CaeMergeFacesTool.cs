/*
 * Runs the merge-faces tool. It creates its own CaeMergeFacesHandler and limits the pickbox to
 * faces. Enabling the tool also enables the handler and pushes the tool as a selection
 * post-filter; disabling does the reverse. The filter rejects null or deleted selections and
 * passes all others to the handler. Escape, hints and completion go to the handler or to the UI
 * command named in completeCommandName.
 */
using System;

using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Merge faces tool implementation.
    /// </summary>
    class CaeMergeFacesTool : WindowTool, ISelectionPostFilter, IToolGuide, IHasToolHints, ISupportToolComplete
    {
        /// <summary>
        /// Created in the constructor and used for enabling, filtering, escape handling and hints.
        /// </summary>
        private readonly CaeMergeFacesHandler handler;

        /// <summary>
        /// Creates a new merge faces tool.
        /// </summary>
        /// <param name="window">defining context</param>
        public CaeMergeFacesTool(IInteractionWindow window)
            : base(window)
        {
            handler = new CaeMergeFacesHandler(window);
            PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.Faces);
        }

        /// <summary>
        /// <see cref="OblaLio.UserInterface.WindowTool.IsEnabled">see
        /// description in base class</see>.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Setting the current value again returns early, which keeps the push and pop of
                // the post-filter paired.
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;
                EnableHandler(handler, value);

                if (value)
                {
                    Window.PushSelectionPostFilter(this, true);
                }
                else
                {
                    Window.PopSelectionPostFilter(this, true);
                }
            }
        }

        /// <summary>
        /// <see cref="OblaLio.UserInterface.WindowTool.SectionRequirement">see
        /// description in base class</see>
        /// </summary>
        public override ToolSectionRequirement SectionRequirement
        {
            get
            {
                return ToolSectionRequirement.None;
            }
        }

        /// <summary>
        /// <see cref="OblaLio.UserInterface.WindowTool.SupportedModes">see
        /// description in base class</see>
        /// </summary>
        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.ThreeD;
            }
        }

        /// <summary>
        /// <see cref="OblaLio.UserInterface.WindowTool.CancelInteraction">see
        /// description in base class</see>
        /// </summary>
        /// <returns>true if handled</returns>
        public override bool CancelInteraction()
        {
            bool result = base.CancelInteraction();
            // The handler is asked to process escape even when the base class already handled it;
            // the result is true if either one handled it.
            if (handler.ProcessEscape())
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// <see cref="OblaLio.UICommands.ISelectionPostFilter.IsValid">see
        /// description in base class</see>
        /// </summary>
        /// <param name="selection">The current selection</param>
        /// <param name="preselection">true if preselection, false if
        /// selection</param>
        bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
        {
            // Deleted or missing selections are rejected before the handler sees them.
            if (selection == null || selection.IsDeleted)
            {
                return false;
            }

            return handler.IsValid(selection);
        }

        #region IToolGuide Members

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Delegates to the current InteractionHandler only if it implements IToolGuide;
            // otherwise the dialog is left as given.
            IToolGuide guideHandler = InteractionHandler as IToolGuide;
            if (guideHandler != null)
            {
                guideHandler.InitializeToolGuideDialog(dialog);
            }
        }

        #endregion

        #region ILockableTool Members

        /// <summary>
        /// Always reports unlocked.
        /// </summary>
        public bool Locked
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region IResetableTool Members

        public event EventHandler Reset;

        /// <summary>
        /// Raises Reset only when something has subscribed; with no subscribers the call does
        /// nothing.
        /// </summary>
        public void OnReset()
        {
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }
        }

        #endregion

        #region IHasToolHints Members

        string IHasToolHints.Hint
        {
            get
            {
                return handler.Hint();
            }
        }

        #endregion

        #region ISupportToolComplete Implementation

        /// <summary>
        /// One command name is shared by CanComplete, Complete and CompleteCommandName, so all
        /// three refer to the same command.
        /// </summary>
        string completeCommandName = "ToolGuideMergeFacesComplete";

        bool ISupportToolComplete.CanComplete
        {
            get
            {
                // Whether the tool can complete follows the enabled state of that UI command.
                return UICommandManager.Instance.IsUICommandEnabled(completeCommandName, true);
            }
        }

        void ISupportToolComplete.Complete()
        {
            UICommandManager.Instance.ExecuteUICommand(completeCommandName, false);
        }

        string ISupportToolComplete.CompleteCommandName
        {
            get
            {
                return completeCommandName;
            }
        }
        #endregion ISupportToolComplete Implementation
    }
}
