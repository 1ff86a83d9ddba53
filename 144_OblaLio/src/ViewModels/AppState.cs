/*
 * Gives read-only access to the application state that toolbox rules test: whether a named UI
 * command is checked, the root context's selection, the window's section mode and whether meshes
 * exist. Each getter queries its source when read, so a caller sees the current state rather than
 * a snapshot from construction.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels
{
    public class AppState
    {
        private readonly IInteractionWindow window;

        public AppState(IInteractionWindow window)
        {
            this.window = window;
        }

        /// <summary>
        /// Returns false when no UI command is registered under the name, so an unknown name reads
        /// as unchecked.
        /// </summary>
        public bool IsChecked(string commandName)
        {
            UICommand command = UICommandManager.Instance.GetUICommand(commandName);
            if (command == null)
            {
                return false;
            }
            return command.Checked;
        }

        public ICollection<IEvaluation> Selection
        {
            get
            {
                // With no root context a new empty list is returned, so callers can enumerate it
                // without a null check.
                if (window.RootContext != null)
                {
                    return window.RootContext.Selection;
                }
                return new List<IEvaluation>();
            }
        }

        public SectionMode SectionMode
        {
            get
            {
                return window.SectionMode;
            }
        }

        public bool HasMeshes
        {
            get
            {
                return CoreCommandContainer.Instance.UpdateInfo.HasMeshes;
            }
        }
    }
}
