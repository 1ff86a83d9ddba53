/*
 * Produces UI diagnostics: an HTML table of the ribbon's commands, text lists of journaled
 * commands, and cropped screenshots of main-window areas for validation. UIReport.Write walks the
 * ribbon's tabs and bars, writing one table section per tab and rows per bar while it collects
 * each command it finds. It then writes all registered commands and the ribbon's commands to two
 * text files in the report directory. Each snapshot command derives from
 * AbstractValidateImageCommand and supplies a bitmap through GetBitmap, plus its Name and
 * StatusMessage. When a journal is running, two of them force layout and repaint on the UI thread
 * before capturing.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace OblaLio
{
    static class UIReport
    {
        public static void Write(RibbonControl ribbonControl)
        {
            string pathname;
            // The HTML file is closed and opened only when the writer is non-null. Closing it
            // before Process.Start flushes the content, and Process.Start then opens the file with
            // its associated application.
            TextWriter writer = UIReportHelper.CreateHtmlFile("report.html", out pathname);
            ICollection<UICommand> ribbonCommands;
            WriteRibbonReport(writer, ribbonControl, out ribbonCommands);
            if (writer != null)
            {
                writer.Close();
                Process.Start(pathname);
            }

            // The text files are written whether or not the HTML writer was created, using the
            // commands gathered by WriteRibbonReport.
            string directory = UIReportHelper.GetReportDirectory();

            WriteUICommandsToTextFile(Path.Combine(directory, "AllUICommands.txt"), UICommandManager.Instance.UICommands);
            WriteUICommandsToTextFile(Path.Combine(directory, "RibbonUICommands.txt"), ribbonCommands);
        }

        private static void WriteRibbonReport(TextWriter writer, RibbonControl ribbonControl, out ICollection<UICommand> ribbonCommands)
        {
            string directory = UIReportHelper.GetReportDirectory();

            UIReportHelper.InitializeUICommandTable(writer);
            // Accumulates commands from every bar of every tab for RibbonUICommands.txt, while
            // each bar's own list drives only that bar's rows.
            ribbonCommands = new Set<UICommand>();

            ICollection<string> topics;
            // The boolean result is not checked, and topics is passed to the row writer either
            // way.
            HelpReport.TryGetTopics(MainForm.HelpFileName, out topics);

            // Only RibbonTabItem entries of the ribbon, and only RibbonBar controls on each tab's
            // panel, are reported; other items and controls are skipped.
            foreach (BaseItem item in ribbonControl.Items)
            {
                RibbonTabItem ribbonTabItem = item as RibbonTabItem;
                if (ribbonTabItem != null)
                {
                    string ribbonTabName = UIReportHelper.GetControlName(item);
                    UIReportHelper.WriteUICommandTableSpannedHeader(writer, ribbonTabName + " tab");
                    UIReportHelper.WriteUICommandTableHeader(writer);

                    foreach (Control child in ribbonTabItem.Panel.Controls)
                    {
                        RibbonBar ribbonBar = child as RibbonBar;
                        if (ribbonBar != null)
                        {
                            string name = UIReportHelper.GetControlName(ribbonBar);

                            ICollection<UICommand> ribbonBarCommands = new List<UICommand>();

                            // RibbonHelper.GetUICommands is given the bar's list for each bar
                            // item, and that list is then used for both the overall set and the
                            // bar's rows.
                            foreach (BaseItem barItem in ribbonBar.Items)
                                RibbonHelper.GetUICommands(barItem, ribbonBarCommands);

                            CollectionHelper.AddRange(ribbonCommands, ribbonBarCommands);

                            UIReportHelper.WriteUICommandTableRows(writer, directory, ribbonBarCommands, topics, name);
                        }
                    }
                }
            }
            // Closed after all tabs, so a single table holds every tab section.
            UIReportHelper.CloseUICommandTable(writer);
        }

        private static void WriteUICommandsToTextFile(string pathname, ICollection<UICommand> commands)
        {
            TextWriter writer = new StreamWriter(pathname);
            foreach (var command in commands)
            {
                // Only journaled commands whose names contain no '.' are listed, one
                // "CommandName,Text" line each; a command named Undo with text Undo gives
                // "Undo,Undo". The text is written as is, so a comma in it is not escaped.
                if (command.Journal && !command.CommandName.Contains("."))
                    writer.WriteLine(string.Format("{0},{1}", command.CommandName, command.Text));
            }
            writer.Close();
        }
    }

    [Command(ModifiesDocument = false)]
    public sealed class ValidateRibbonSnapshotCommand : AbstractValidateImageCommand
    {
        protected override System.Drawing.Bitmap GetBitmap()
        {
            RibbonControl ribbonControl = MainForm.Instance.RibbonControl;

            // The first RibbonStrip among the ribbon's direct child controls supplies the selected
            // tab used for cropping; without one, no image is produced.
            RibbonStrip ribbonStrip = null;
            foreach (Control control in ((Control)ribbonControl).Controls)
            {
                ribbonStrip = (control as RibbonStrip);
                if (ribbonStrip != null)
                    break;
            }
            if (ribbonStrip == null)
                return null;

            // Raising the idle event lets idle-time handlers run before the capture.
            System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);

            if (Session.Current.IsJournalRunning)
            {
                // Returns a list copy of a control's direct children for the recursive walk.
                Func<Control, IEnumerable<Control>> getChildren = parent =>
                {
                    var children = new List<Control>();
                    foreach (Control child in parent.Controls)
                        children.Add(child);
                    return children;
                };

                ((Control)ribbonControl).Invoke((MethodInvoker)delegate
                    {
                        // Runs on the ribbon's UI thread. After the idle update, each descendant
                        // control is laid out, refreshed, laid out again and has its parent
                        // repainted, and then the ribbon itself recalculates its layout and
                        // repaints before the screenshot is taken.
                        UICommandManager.Instance.DoOnIdle(true, false);
                        foreach (Control child in Walk.WalkRecursively<Control>(ribbonControl, getChildren))
                        {
                            child.PerformLayout();
                            child.Refresh();
                            child.PerformLayout();
                            child.Parent.Refresh();
                        }
                        ribbonControl.RecalcLayout();
                        ((Control)ribbonControl).PerformLayout();
                        ((Control)ribbonControl).Refresh();
                    });
            }

            // The screenshot covers the whole ribbon, and the crop keeps the bottom band that
            // holds the selected tab's strip and its panel.
            System.Drawing.Bitmap bitmap = ImageOperations.GetScreenshot(ribbonControl);

            System.Drawing.Rectangle rect = ((Control)ribbonControl).DisplayRectangle;
            RibbonTabItem selectedTab = ribbonStrip.SelectedRibbonTabItem;
            int tabHeight = ((BaseItem)selectedTab).Size.Height;
            int panelHeight = selectedTab.Panel.Height;
            // offset is the space above that band. With a display height of 150, a tab height of
            // 25 and a panel height of 100, offset is 25 and the crop spans 125 pixels starting 25
            // below the top.
            int offset = rect.Height - tabHeight - panelHeight;
            System.Drawing.Rectangle crop = new System.Drawing.Rectangle(
                rect.Left,
                rect.Top + offset,
                rect.Width,
                tabHeight + panelHeight
            );
            // The full screenshot is disposed once Clone has copied the cropped area into the new
            // bitmap that the caller receives.
            using (bitmap)
            {
                return bitmap.Clone(crop, bitmap.PixelFormat);
            }
        }

        public override string Name
        {
            get { return "Validate Ribbon"; }
        }

        protected override string StatusMessage
        {
            get
            {
                return "Wrote Ribbon validation";
            }
        }
    }

    [Command(ModifiesDocument = false)]
    public sealed class ValidateStructureTreeSnapshotCommand : AbstractValidateImageCommand
    {
        protected override System.Drawing.Bitmap GetBitmap()
        {
            StructureViewPanel structureView = MainForm.Instance.StructureView;

            // Layout and repaint are forced on the panel's UI thread only during a journal run;
            // otherwise the panel is captured as it is.
            if (Session.Current.IsJournalRunning)
            {
                structureView.Invoke((MethodInvoker)delegate
                    {
                        structureView.PerformLayout();
                        structureView.Refresh();
                    });
            }

            return ImageOperations.GetScreenshot(structureView);
        }

        public override string Name
        {
            get { return "Validate Structure Tree"; }
        }

        protected override string StatusMessage
        {
            get
            {
                return "Wrote Structure Tree validation";
            }
        }
    }

    [Command(ModifiesDocument = false)]
    public sealed class ValidateGroupsPanelSnapshotCommand : AbstractValidateImageCommand
    {
        protected override System.Drawing.Bitmap GetBitmap()
        {
            // The group tab is activated before the control is captured.
            MainForm.ActivateGroupTab();
            return ImageOperations.GetScreenshot(MainForm.Instance.NamedGroupsControl);
        }

        public override string Name
        {
            get { return "Validate Groups Panel"; }
        }

        protected override string StatusMessage
        {
            get
            {
                return "Wrote Groups panel validation";
            }
        }
    }

    [Command(ModifiesDocument = false)]
    public sealed class ValidateStatusBarSnapshotCommand : AbstractValidateImageCommand
    {
        protected override System.Drawing.Bitmap GetBitmap()
        {
            // Returns null when the main form has no status bar.
            Bar statusBar = MainForm.Instance.StatusBar;
            if (statusBar == null)
                return null;

            // The whole main form is captured and the status bar is cut from its bottom edge, one
            // pixel shorter than the bar's display height. With an 800x600 capture and a 24-pixel
            // bar, the crop starts at y 577 and is 23 pixels high across the full width.
            System.Drawing.Bitmap bitmap = ImageOperations.GetScreenshot(MainForm.Instance);

            System.Drawing.Rectangle rect = statusBar.DisplayRectangle;
            System.Drawing.Rectangle crop = new System.Drawing.Rectangle(
                0,
                bitmap.Height - (rect.Height - 1),
                bitmap.Width,
                rect.Height - 1
            );
            // Disposing the full capture after cloning leaves only the cropped copy.
            using (bitmap)
            {
                return bitmap.Clone(crop, bitmap.PixelFormat);
            }
        }

        public override string Name
        {
            get { return "Validate Status Bar"; }
        }

        protected override string StatusMessage
        {
            get
            {
                return "Wrote Status Bar validation";
            }
        }
    }
}
