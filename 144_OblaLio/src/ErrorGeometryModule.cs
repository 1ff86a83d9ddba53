/*
 * Ribbon module that keeps a dedicated error-geometry tab visible while the active window's
 * ShowErrorGeometry flag is set, and hides it otherwise. The constructor hooks two handlers. The
 * tab command's Update handler shows or hides the tab from the flag. The close command clears the
 * flag, so the next update hides the tab. OnRibbonLoaded sizes the tab to its contents and starts
 * it hidden.
 */
using System;
using DevComponents.DotNetBar;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class ErrorGeometryModule : BaseModule
    {
        /// <summary>
        /// No condition is checked, so a module is always returned.
        /// </summary>
        public static ErrorGeometryModule TryCreate(DesignManager designManager, CoreCommandContainer commandContainer)
        {
            return new ErrorGeometryModule(designManager, commandContainer);
        }

        private ErrorGeometryModule(DesignManager designManager, CoreCommandContainer commandContainer) : base(designManager, commandContainer)
        {
            // Handlers are wired at construction, so the tab reacts as soon as the module exists.
            AddUICommandHandlers();
        }

        public override string RibbonXml => Resources.ErrorGeometryRibbon;

        public override void OnRibbonLoaded()
        {
            do
            {
                // Resize the ribbon tab contents and hide it
                RibbonPanel tab = RibbonManager.Instance.FindRibbonItem("errorGeometryRibbonTab") as RibbonPanel;
                if (tab != null)
                {
                    RibbonManager.Instance.ResizeRibbonPanelToFitContents(tab);
                    // The tab starts hidden; errorGeometryRibbonTabCommand_Update shows it later
                    // when a window turns ShowErrorGeometry on.
                    RibbonManager.Instance.SetRibbonTabVisibility(UICommandManager.Instance.GetUICommand("ErrorGeometryRibbonTab"), false, false);
                }
                base.OnRibbonLoaded();
            } while (false  );
        }

        private void AddUICommandHandlers()
        {
            do
            {
                CommandContainer.segCloseCommand.Execute += segCloseCommand_Execute;
                CommandContainer.errorGeometryRibbonTabCommand.Update += errorGeometryRibbonTabCommand_Update;
            } while (false  );
        }

        private void errorGeometryRibbonTabCommand_Update(object sender, EventArgs e)
        {
            do
            {
                UICommand uiCommand = CommandContainer.errorGeometryRibbonTabCommand;
                // A null ActiveWindow counts as false, so with no window the tab goes down the
                // hide branch.
                if (ActiveWindow?.ShowErrorGeometry ?? false)
                {
                    // Activates the tab only if it is not already visible, so the user's own tab
                    // switches are not fought on every update.
                    if (!uiCommand.Visible)
                    {
                        RibbonManager.Instance.ActivateRibbonTab(uiCommand, true, true, false);
                    }
                }
                else
                {
                    if (uiCommand.Visible)
                    {
                        // If the tab being hidden is the one on screen, the tab recorded as
                        // previous is activated first, and then this tab is hidden.
                        if (RibbonManager.Instance.GetActiveRibbonTab() == uiCommand)
                        {
                            RibbonManager.Instance.ActivateRibbonTab(RibbonManager.Instance.PreviousRibbonTabCommand, true, false, false);
                        }
                        // Always hide the ribbon tab, even if this isn't the active window
                        RibbonManager.Instance.ActivateRibbonTab(uiCommand, false, true, false);
                    }
                }
            } while (false  );
        }

        private void segCloseCommand_Execute(object sender, EventArgs e)
        {
            // With no active window there is no flag to clear.
            if (ActiveWindow == null)
                return;

            // This only clears the flag; the tab itself is hidden by the next run of
            // errorGeometryRibbonTabCommand_Update.
            ActiveWindow.ShowErrorGeometry = false;
        }
    }
}
