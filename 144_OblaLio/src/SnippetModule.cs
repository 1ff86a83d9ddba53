/*
 * Ribbon module for a snippet tab, built only when an incubator option enables it. The constructor
 * binds three commands by name. Two of them switch the active window to a snippet tool and show as
 * checked while that tool is active. The third runs a 100-step progress task.
 */
using System;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal partial class SnippetModule : BaseModule
    {
        /// <summary>
        /// Returns null when the option is off, so no module exists.
        /// </summary>
        public static SnippetModule TryCreate(DesignManager designManager, CoreCommandContainer commandContainer)
        {
            if (!IncubatorOptions.SnippetRibbonTab)
                return null;

            return new SnippetModule(designManager, commandContainer);
        }

        private SnippetModule(DesignManager designManager, CoreCommandContainer commandContainer)
            : base(designManager, commandContainer)
        {
            // Commands are looked up by name here, not through the command container fields.
            UICommandHelper.SetCommandHandlers("SnippetColorizeTool", SnippetColorizeTool_Execute, SnippetColorizeTool_Update);
            UICommandHelper.SetCommandHandlers("SnippetDeleteTool", SnippetDeleteTool_Execute, SnippetDeleteTool_Update);
            UICommandHelper.SetCommandHandlers("SnippetProgress", SnippetProgress_Execute, SnippetProgress_Update);
        }

        public override string RibbonXml => Resources.SnippetRibbon;


        private void SnippetColorizeTool_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            // A new SnippetSelectTool is built for the active window on each run, labelled with
            // the command's text.
            SetToolCommand.Execute(ActiveWindow, new SnippetSelectTool(ActiveWindow), uiCommand.Text, SetToolOperation.Jump);
        }

        private void SnippetColorizeTool_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            // Enabled whenever a window is active; checked only while SnippetSelectTool is the
            // active tool.
            uiCommand.Enabled = InteractionWindow.ActiveWindow != null;
            uiCommand.Checked = ActiveTool is SnippetSelectTool;
        }

        private void SnippetDeleteTool_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            // A new SnippetClickTool is built on each run, labelled with the command's text.
            SetToolCommand.Execute(ActiveWindow, new SnippetClickTool(ActiveWindow), uiCommand.Text, SetToolOperation.Jump);
        }

        private void SnippetDeleteTool_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            uiCommand.Enabled = InteractionWindow.ActiveWindow != null;
            // The check mark follows the active tool, so it clears when another tool takes over.
            uiCommand.Checked = ActiveTool is SnippetClickTool;
        }

        private void SnippetProgress_Execute(object sender, UICommandEventArgs e)
        {
            do
            {
                // The tracker's total of 100 matches the loop, which calls Step once per
                // iteration.
                using (ProgressTrackerTask tracker = new ProgressTrackerTask("Updating Mesh", 100, ProgressTrackerTask.Options.PopupWithDelay))
                {
                    for (int i = 0; i < 100; ++i)
                    {
                        // The message changes at the halfway point: iterations 0–49 say Preparing
                        // and 50–99 say Calculating.
                        var message = i < 50 ? "Preparing" : "Calculating";

                        tracker.SetMessage(message);
                        tracker.Step();
                        // Sleeping 100 ms on each of 100 steps blocks the calling thread for about
                        // 10 seconds.
                        Thread.Sleep(100);

                    }
                }
            } while (false  );
        }

        private void SnippetProgress_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            // Always enabled; the task needs no window.
            uiCommand.Enabled = true;
        }
    }
}
