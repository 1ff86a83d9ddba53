/*
 * Gives ribbon modules a shared base. The constructor stores a design manager and a command
 * container, and protected properties reach the active window, active tool, update info and main
 * form through them. Derived modules supply their ribbon XML and may override the ribbon-loaded
 * hook and the visibility flag, which defaults to true.
 */
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Windows.Forms;

namespace OblaLio
{
    internal abstract class BaseModule : IBaseModule
    {
        private Core.DesignManager designManager;

        private readonly CoreCommandContainer commandContainer;

        /// <summary>
        /// Each derived module must return its own ribbon markup.
        /// </summary>
        public abstract string RibbonXml
        {
            get;
        }

        protected BaseModule(Core.DesignManager designManager, CoreCommandContainer commandContainer)
        {
            this.designManager = designManager;
            this.commandContainer = commandContainer;
        }

        /// <summary>
        /// Empty by default, so derived modules override it only when they need it.
        /// </summary>
        public virtual void OnRibbonLoaded()
        {
        }

        public virtual bool Show
        {
            get
            {
                return true;
            }
        }

        protected MainForm MainForm
        {
            get
            {
                return MainForm.Instance;
            }
        }

        protected IInteractionWindow ActiveWindow
        {
            get
            {
                return this.designManager.ActiveWindow;
            }
        }

        protected Core.DesignManager DesignManager
        {
            get
            {
                return this.designManager;
            }
        }

        protected CoreCommandContainer CommandContainer
        {
            get
            {
                return this.commandContainer;
            }
        }

        /// <summary>
        /// Returns null when the design manager has no active window, instead of dereferencing it.
        /// </summary>
        protected IInteractionTool ActiveTool
        {
            get
            {
                if (ActiveWindow == null)
                {
                    return null;
                }

                return ActiveWindow.ActiveTool;
            }
        }

        /// <summary>
        /// Read from the command container on every access rather than cached here.
        /// </summary>
        protected UpdateInfo UpdateInfo
        {
            get
            {
                return this.CommandContainer.UpdateInfo;
            }
        }
    }
}
