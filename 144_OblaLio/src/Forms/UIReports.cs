/*
 * Builds two kinds of UI report: ReportForm shows a title, a header line and read-only, unwrapped,
 * scrollable text in a dialog, and UIValidate writes an HTML report about the registered UI
 * commands and the ribbon. Validate opens the output file and writes the page head, then calls the
 * section writers in a fixed order, each adding its own heading and tables to the shared writer:
 * update timing, command checks, ribbon component checks, shortcuts, help ids and the full command
 * list. The ribbon checks recurse through items and collect keytips into multi-value dictionaries
 * scoped per tab and per button popup, reporting duplicates and prefix clashes once a scope is
 * complete. While the session journal is running, no file is opened or launched and no images are
 * saved.
 */
using DevComponents.DotNetBar;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using OblaLio.Collections;
using System.Windows.Forms;
using OblaLio.Controls;

namespace OblaLio.Forms
{


    /// <summary>
    /// Dialog that displays a block of report text; callers use the static ShowModal or
    /// ShowModeless helpers, because the controls those helpers fill are private.
    /// </summary>
    public class ReportForm : UIBaseForm
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it has been set.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Multiline, read-only text area without word wrap, so long report lines scroll sideways
        /// instead of breaking.
        /// </summary>
        private System.Windows.Forms.TextBox textBox;
        /// <summary>
        /// One-line caption placed above the text area and stretched with the form's width.
        /// </summary>
        private System.Windows.Forms.Label headerLabel;
        /// <summary>
        /// Closes the form; its DialogResult is Cancel, so in a modal dialog it also ends
        /// ShowDialog.
        /// </summary>
        private System.Windows.Forms.Button closeButton;

        public ReportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closing a modeless form also disposes it, which is what frees the form created by
        /// ShowModeless.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the report as a dialog owned by owner and blocks until it is closed, then disposes
        /// the form, because closing a modal form hides it without disposing it.
        /// </summary>
        public static void ShowModal(IWin32Window owner, string title, string header, string text)
        {
            ReportForm form = new ReportForm();
            form.Text = title;
            form.headerLabel.Text = header;
            form.textBox.Text = text;
            // Puts the caret at the start so the text opens scrolled to its first line.
            form.textBox.SelectionStart = 0;
            form.ShowDialog(owner);
            form.Dispose();
        }

        /// <summary>
        /// Shows the report without blocking and returns at once; the form is not disposed here, so
        /// it stays open beside the owner until the user closes it.
        /// </summary>
        public static void ShowModeless(IWin32Window owner, string title, string header, string text)
        {
            ReportForm form = new ReportForm();
            form.Text = title;
            form.headerLabel.Text = header;
            form.textBox.Text = text;
            form.textBox.SelectionStart = 0;
            form.Show(owner);
        }

        /// <summary>
        /// Releases the designer components before the base form does its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox = new System.Windows.Forms.TextBox();
            this.headerLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right;
            this.textBox.Location = new System.Drawing.Point(12, 25);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox.Size = new System.Drawing.Size(349, 178);
            this.textBox.TabIndex = 0;
            this.textBox.WordWrap = false;
            // 
            // headerLabel
            // 
            this.headerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.headerLabel.Location = new System.Drawing.Point(12, 7);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(349, 13);
            this.headerLabel.TabIndex = 1;
            this.headerLabel.Text = "Label";
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(286, 213);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // ReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 248);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.textBox);
            this.Name = "ReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Title";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

}

namespace OblaLio
{


    /// <summary>
    /// Static helpers that produce the UI validation report; nothing is kept between calls, and all
    /// output goes through the writer passed along.
    /// </summary>
    internal class UIValidate
    {
        /// <summary>
        /// Writes UICommands.html into the report directory, overwriting any earlier file because
        /// append is false, and opens it with the program associated with HTML files; the order of
        /// the calls below is the order of the sections in the page.
        /// </summary>
        public static void Validate(RibbonControl ribbonControl)
        {
            string reportDir = UIReportHelper.GetReportDirectory();
            string pathname = reportDir + "UICommands.html";

            // Stays null while the session journal is running, so no file is created; the section
            // writers still run and receive the null writer.
            TextWriter writer = null;
            if (!Session.Current.IsJournalRunning)
            {
                writer = new StreamWriter(pathname, false);
            }
            try
            {
            foreach (UICommand command in UICommandManager.Instance.UICommands)
            {
            }
            // Sorted before any section iterates, so every table lists the commands in the same
            // order.
            UICommandManager.Instance.SortCommands();

            // The charset declaration comes first so a browser reads the file as UTF-8, the
            // encoding StreamWriter uses by default.
            UIReportHelper.WriteHtml(writer, "<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=UTF-8\">");
            UIReportHelper.WriteHtml(writer, "<html><head>");
            // Inlines the style sheet text from the resources inside the head.
            UIReportHelper.WriteHtml(writer, Properties.Resources.ReportStyleSheet);
            UIReportHelper.WriteHtml(writer, "</head>");

            // Timing is skipped when IsDisco is set; the same flag also skips the ribbon walk and
            // the main form field check further down.
            if (!ApplicationHelper.Instance.IsDisco)
            {
                TestUICommandUpdateTime(writer);
            }

            ValidateUICommands(writer);
            ValidateUIComponents(ribbonControl, writer);
            ValidateShortcuts(writer);
            ValidateHelpIds(writer);
            ListAllUICommands(reportDir, writer);

            UIReportHelper.WriteHtml(writer, "</html>");
            // Closes the file before launching it so the viewer sees everything that was written.
            if (writer != null)
            {
                writer.Close();
                System.Diagnostics.Process.Start(pathname);
            }
            }
            finally
            {
                // Closes the file when a section throws before the normal close above is reached.
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Writes a table with one row and twelve columns per registered command. pathname is the
        /// report directory, not a file: each image is saved there as CommandName_Image.png or
        /// CommandName_LargeImage.png, and the row refers to it by that relative name, so the page
        /// and the images must stay in the same folder.
        /// </summary>
        private static void ListAllUICommands(string pathname, TextWriter writer)
        {
            UIReportHelper.WriteHtml(writer, "<br>");
            UIReportHelper.WriteHtml(writer, "<br>");
            UIReportHelper.WriteHtml(writer, "<h2>All Commands</h2>");
            UIReportHelper.WriteHtml(writer, "<table border=\"1\" cellpadding=\"2\" cellspacing=\"2\" width=\"100%\">");
            UIReportHelper.WriteHtml(writer, "<tr><td><b>#</b></td><td><b>Command Name</b></td><td><b>Text</b></td><td><b>Short Text</b></td><td><b>Hint</b></td><td><b>Disabled Hint</b></td><td><b>Image</b></td><td><b>LargeImage</b></td><td><b>Shortcut Mnemonic</b></td><td><b>Shortcut</b></td><td><b>KeyTip</b></td><td><b>HelpID</b></td></tr>");
            // Row counter; it is pre-incremented in the format call, so the first row shows 1.
            int index = 0;

            foreach (UICommand command in UICommandManager.Instance.UICommands)
            {
                StringBuilder sb = new StringBuilder();
                string image = string.Empty;
                string largeImage = string.Empty;
                string shortcutMnemonic = string.Empty;
                string shortcut = string.Empty;

                // A zero character means no mnemonic and leaves the cell empty.
                if (command.ShortcutMnemonic != '\0')
                    shortcutMnemonic = command.ShortcutMnemonic.ToString();

                string shortcuts = string.Empty;
                if (command.Shortcuts.Count > 0)
                {
                    shortcuts = command.Shortcuts.ToString();
                }

                // The file name is set even while the journal runs, so the row still holds an img
                // tag, but the image file is written only outside the journal.
                if (command.Image != null)
                {
                    image = command.CommandName + "_Image.png";
                    if (!Session.Current.IsJournalRunning)
                    {
                        command.Image.Save(pathname + image);
                    }
                }

                if (command.LargeImage != null)
                {
                    largeImage = command.CommandName + "_LargeImage.png";
                    if (!Session.Current.IsJournalRunning)
                    {
                        command.LargeImage.Save(pathname + largeImage);
                    }
                }

                // Each row is a composite format string with twelve placeholders; the two image
                // columns use an img tag when a file name was set and plain text otherwise, and
                // the trailing non-breaking space keeps empty cells drawn with their border.
                sb.Append("<tr>");
                sb.Append("<td align=\"left\">{0}</td>");
                sb.Append("<td align=\"left\">{1}&nbsp;</td>");
                sb.Append("<td align=\"left\">{2}&nbsp;</td>");
                sb.Append("<td align=\"left\">{3}&nbsp;</td>");
                sb.Append("<td align=\"left\">{4}&nbsp;</td>");
                sb.Append("<td align=\"left\">{5}&nbsp;</td>");
                if (!string.IsNullOrEmpty(image))
                {
                    sb.Append("<td align=\"left\"><img src='{6}' border='0' /></td>");
                }
                else
                {
                    sb.Append("<td align=\"left\">{6}&nbsp;</td>");
                }

                if (!string.IsNullOrEmpty(largeImage))
                {
                    sb.Append("<td align=\"left\"><img src='{7}' border='0' /></td>");
                }
                else
                {
                    sb.Append("<td align=\"left\">{7}&nbsp;</td>");
                }
                sb.Append("<td align=\"left\">{8}&nbsp;</td>");
                sb.Append("<td align=\"left\">{9}&nbsp;</td>");
                sb.Append("<td align=\"left\">{10}&nbsp;</td>");
                sb.Append("<td align=\"left\">{11}&nbsp;</td>");
                sb.Append("</tr>");


                // Arguments follow column order, from {0} for the row number to {11} for the help
                // id.
                UIReportHelper.WriteHtml(writer, string.Format(sb.ToString(),
                                                               ++index,
                                                               command.CommandName,
                                                               command.Text,
                                                               command.ShortText,
                                                               command.Hint,
                                                               command.DisabledHint,
                                                               image,
                                                               largeImage,
                                                               shortcutMnemonic,
                                                               shortcuts,
                                                               command.KeyTip,
                                                               command.HelpId));
            }

            UIReportHelper.WriteHtml(writer, "</table>");
        }

        /// <summary>
        /// Times CheckIdle(false) over 50 runs and reports the average, maximum and minimum in
        /// milliseconds, marks an average above 0.025 s in red, then runs CheckIdle(true) once more
        /// to list the slowest commands and appends the idle statistics report.
        /// </summary>
        public static void TestUICommandUpdateTime(TextWriter writer)
        {
            UIReportHelper.WriteHtml(writer, "<h2>Checking time to process UICommand Update Events</h2>");
            int count = 50;
            double start = PerformanceTimer.GetAbsoluteTime();
            double max = 0.0;
            // Zero stands for "not yet set", so the first sample always becomes the minimum.
            double min = 0.0;
            for (int i = 0; i < count; ++i)
            {
                double temp = PerformanceTimer.GetAbsoluteTime();
                UICommandManager.Instance.CheckIdle(false);
                double updateTime = PerformanceTimer.GetAbsoluteTime() - temp;
                if (updateTime > max)
                    max = updateTime;
                if (updateTime < min || 0 == min)
                    min = updateTime;
            }

            // The average divides the whole loop's elapsed time by 50, so it includes the timer
            // calls and loop overhead, not just the summed samples; e.g. 0.75 s for the loop gives
            // 0.015 s, shown as 15.00.
            double averageTime = (PerformanceTimer.GetAbsoluteTime() - start) / count;
            UIReportHelper.WriteHtml(writer, string.Format("Average time to update all {0} UICommands: {1}, maximum time: {2}ms, minimum time: {3}ms<br>",
                                                            UICommandManager.Instance.UICommands.Count,
                                                            FormatMS(averageTime),
                                                            FormatMS(max),
                                                            FormatMS(min)));

            // 0.025 s is 25 ms for one full update pass over all commands.
            if (averageTime > 0.025)
            {
                string temp = string.Format("Too much time spent updating UICommands ({0:0.####}s)", averageTime);
                UIReportHelper.WriteHtml(writer, "<font color=\"red\"><b>" + temp + "</b></font><br>");
            }
            UIReportHelper.WriteHtml(writer, string.Format("Commands that took the longest (time from last sample)<br>"));
            UIReportHelper.WriteHtml(writer, "<table>");
            // This extra pass with true returns per-command results; their times come from this
            // pass, not from the loop above.
            foreach (UICommandPerformanceResultItem resultItem in UICommandManager.Instance.CheckIdle(true))
            {
                UIReportHelper.WriteHtml(writer, "<tr>");
                UIReportHelper.WriteHtml(writer, String.Format("<td>{0}</td><td>{1}ms</td>", resultItem.Command.CommandName, FormatMS(resultItem.UpdateTime)));
                UIReportHelper.WriteHtml(writer, "</tr>");
            }
            UIReportHelper.WriteHtml(writer, "</table>");

            string onidle = UICommandManager.Instance.CreateOnidleStatisticsReport();
            if (!string.IsNullOrEmpty(onidle))
            {
                // The statistics are plain text lines; each line break becomes a br tag so the
                // lines stay separate in the HTML.
                string statistics = onidle.Replace(Environment.NewLine, "<br>");
                UIReportHelper.WriteHtml(writer, "<br>");
                UIReportHelper.WriteHtml(writer, statistics);
            }
        }


        /// <summary>
        /// Converts seconds to milliseconds with two decimals using the custom format ".00", which
        /// prints no leading zero: 0.0123 s gives "12.30" and 0.0004 s gives ".40".
        /// </summary>
        private static string FormatMS(double seconds)
        {
            seconds *= 1000.0;

            return seconds.ToString(".00");
        }

        /// <summary>
        /// Lists only commands with a non-empty HelpId; commands without one are left out rather
        /// than flagged.
        /// </summary>
        private static void ValidateHelpIds(TextWriter writer)
        {
            UIReportHelper.WriteHtml(writer, "<br>");
            UIReportHelper.WriteHtml(writer, "<br>");
            UIReportHelper.WriteHtml(writer, "<h2>HelpIds</h2>");
            UIReportHelper.WriteHtml(writer, "<table>");
            UIReportHelper.WriteHtml(writer, "<tr><td width='300'><b>Command Name</b></td><td><b>HelpId</b></td></tr>");

            foreach (UICommand command in UICommandManager.Instance.UICommands)
            {
                if (!string.IsNullOrEmpty(command.HelpId))
                {
                    UIReportHelper.WriteHtml(writer, string.Format("<tr><td align='left'>{0}</td><td align='left'>{1}</td></tr>", command.CommandName, command.HelpId));
                }
            }
            UIReportHelper.WriteHtml(writer, "</table>");
        }

        /// <summary>
        /// Lists each command with at least one shortcut; the shortcut text comes from the shortcut
        /// collection's own string form.
        /// </summary>
        private static void ValidateShortcuts(TextWriter writer)
        {
            UIReportHelper.WriteHtml(writer, "<br>");
            UIReportHelper.WriteHtml(writer, "<br>");
            UIReportHelper.WriteHtml(writer, "<h2>Shortcuts</h2>");
            UIReportHelper.WriteHtml(writer, "<table>");
            UIReportHelper.WriteHtml(writer, "<tr><td width='250'><b>Command Name</b></td><td width='200'><b>Shortcut</b></td></tr>");

            foreach (UICommand command in UICommandManager.Instance.UICommands)
            {
                if (command.Shortcuts.Count > 0)
                {
                    UIReportHelper.WriteHtml(writer, string.Format("<tr><td align='left'>{0}</td><td align='left'>{1}</td></tr>", command.CommandName, command.Shortcuts));
                }
            }

            UIReportHelper.WriteHtml(writer, "</table>");
        }

        /// <summary>
        /// Runs the ribbon walk unless IsDisco is set, then lists the mnemonic of every command
        /// that has one.
        /// </summary>
        private static void ValidateUIComponents(RibbonControl ribbonControl, TextWriter writer)
        {
            UIReportHelper.WriteHtml(writer, "<br>");
            UIReportHelper.WriteHtml(writer, "<br>");
            UIReportHelper.WriteHtml(writer, "<h2>Validating UI Components</h2>");
            UIReportHelper.WriteHtml(writer, "<br>");
            if (!ApplicationHelper.Instance.IsDisco)
            {
                ValidateUIComponentsImpl(writer, ribbonControl);
            }

            UIReportHelper.WriteHtml(writer, "<h2>Shortcut Mnemonics</h2>");
            UIReportHelper.WriteHtml(writer, "<table>");
            UIReportHelper.WriteHtml(writer, "<tr><td width='250'><b>Command Name</b></td><td width='200'><b>Shortcut Mnemonic</b></td></tr>");
            UIKeysConverter converter = new UIKeysConverter();
            foreach (UICommand command in UICommandManager.Instance.UICommands)
            {
                if (command.ShortcutMnemonic != '\0')
                {
                    // Mnemonics below the space character are control codes; those are cast to
                    // Keys and shown by key name, and printable ones are shown as the character
                    // itself.
                    string keys = command.ShortcutMnemonic < ' ' ? converter.ConvertToString((Keys)command.ShortcutMnemonic) : command.ShortcutMnemonic.ToString();
                    UIReportHelper.WriteHtml(writer, string.Format("<tr><td align='left'>{0}</td><td align='left'>{1}</td></tr>", command.CommandName, keys));
                }
            }
            UIReportHelper.WriteHtml(writer, "</table>");

        }

        /// <summary>
        /// Compares every ordered pair of distinct commands for shared shortcut keys, equal
        /// mnemonics and equal names, then checks the form of each name, and unless IsDisco is set
        /// checks the names of the main form's UICommand fields. Pairs are visited in both orders,
        /// so a clash between A and B is written and counted twice, as "A and B" and as "B and A";
        /// each shared shortcut key adds its own message.
        /// </summary>
        private static void ValidateUICommands(TextWriter writer)
        {
            UIReportHelper.WriteHtml(writer, "<br>");
            UIReportHelper.WriteHtml(writer, "<br>");
            UIReportHelper.WriteHtml(writer, "<h2>Validating UI Commands</h2>");
            int count = 0;
            int errorCount = 0;

            foreach (UICommand command in UICommandManager.Instance.UICommands)
            {
                foreach (UICommand secondCommand in UICommandManager.Instance.UICommands)
                {
                    // A reference comparison skips only the same instance, so two separate objects
                    // with equal names still count as duplicates.
                    if (command == secondCommand)
                        continue;

                    if (command.Shortcuts.Count > 0)
                    {
                        foreach (Keys keys in command.Shortcuts)
                        {
                            if (secondCommand.Shortcuts.Contains(keys))
                            {
                                string text = string.Format("Error: Duplicate Shortcut found for commands: {0} and {1}",
                                                            command.CommandName,
                                                            secondCommand.CommandName);
                                UIReportHelper.WriteHtml(writer, text + "<br>");
                                errorCount++;
                            }
                        }
                    }

                    if (command.ShortcutMnemonic != '\0')
                    {
                        if (command.ShortcutMnemonic == secondCommand.ShortcutMnemonic)
                        {
                            string text = string.Format("Error: Duplicate ShortcutMnemonic found for commands: {0} and {1}",
                                                        command.CommandName,
                                                        secondCommand.CommandName);
                            UIReportHelper.WriteHtml(writer, text + "<br>");
                            errorCount++;
                        }
                    }

                    if (!string.IsNullOrEmpty(command.CommandName))
                    {
                        if (command.CommandName == secondCommand.CommandName)
                        {
                            string text = string.Format("Error: Duplicate CommandName found for commands: {0} and {1}",
                                                        command.CommandName,
                                                        secondCommand.CommandName);
                            UIReportHelper.WriteHtml(writer, text + "<br>");
                            errorCount++;
                        }
                    }
                }

                // Reached once per outer iteration before the name checks, so count ends equal to
                // the number of registered commands.
                count++;

                if (string.IsNullOrEmpty(command.CommandName))
                {
                    string text = string.Format("Error: Command with no name found: {0}",
                                                command.Text);
                    UIReportHelper.WriteHtml(writer, text + "<br>");
                    errorCount++;
                    // A nameless command skips the checks below, which read the name's first
                    // character.
                    continue;
                }
                else
                {
                    // Matches only these two spellings: "OpenCommand" and "opencommand" are
                    // flagged, "OPENCOMMAND" is not.
                    if (command.CommandName.Contains("Command") || command.CommandName.Contains("command"))
                    {
                        string text = string.Format("Error: Command names should not contain the string \'Command\': {0}",
                                                    command.CommandName);
                        UIReportHelper.WriteHtml(writer, text + "<br>");
                        errorCount++;
                    }

                    // Only a lowercase first letter is flagged; digits and symbols pass.
                    if (System.Char.IsLower(command.CommandName[0]))
                    {
                        string text = string.Format("Error: First character of command names should be uppercase: {0}",
                                                    command.CommandName);
                        UIReportHelper.WriteHtml(writer, text + "<br>");
                        errorCount++;
                    }
                }
            }

            if (!ApplicationHelper.Instance.IsDisco)
            {
                OblaLio.MainForm mf = Application.Instance.ApplicationForm;
                // DeclaredOnly limits the scan to public and private instance fields declared on
                // the main form's own runtime type, leaving inherited fields out.
                System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance |
                                                       System.Reflection.BindingFlags.Public |
                                                       System.Reflection.BindingFlags.NonPublic |
                                                       System.Reflection.BindingFlags.DeclaredOnly;
                foreach (System.Reflection.FieldInfo info in mf.GetType().GetFields(flags))
                {
                    Type type = info.FieldType;
                    if (TypeHelper.IsType<UICommand>(type))
                    {
                        if (!info.Name.EndsWith("Command"))
                        {
                            string text = string.Format("Error: UICommand variable names should end with the string \'Command\': {0}", info.Name);
                            UIReportHelper.WriteHtml(writer, text + "<br>");
                            errorCount++;
                        }
                    }
                }
            }

            UIReportHelper.WriteHtml(writer, string.Format("Validating Completed. {0} Commands Checked, {1} errors Found", count, errorCount));
        }

        /// <summary>
        /// Walks the application menu button first with no keytip dictionary, so its items get only
        /// name checks. Then walks each ribbon tab, skipping tabs and bars whose name contains a
        /// dot; keytips are cleared for each tab, so clashes are judged only within one tab.
        /// </summary>
        private static void ValidateUIComponentsImpl(TextWriter writer, RibbonControl ribbonControl)
        {
            MultiValueDictionary<string, BaseItem> keytips = new MultiValueDictionary<string, BaseItem>();

            UIReportHelper.WriteHtml(writer, string.Format("Checking Controls in Application Menu Button"));
            UIReportHelper.WriteHtml(writer, "<p>");

            // Looked up by the item name "fileButtonItem"; when no quick toolbar item has that
            // name the menu is not checked.
            if (ribbonControl.QuickToolbarItems.Contains("fileButtonItem"))
            {
                Office2007StartButton startButton = ribbonControl.QuickToolbarItems["fileButtonItem"] as Office2007StartButton;
                ValidateControl(writer, null, startButton);
                UIReportHelper.WriteHtml(writer, "</p>");
            }

            foreach (Control c in ribbonControl.Controls)
            {
                RibbonPanel tab = c as RibbonPanel;
                if (tab != null)
                {
                    if (tab.Name.Contains("."))
                        continue;
                    UIReportHelper.WriteHtml(writer, string.Format("Checking Controls in RibbonTab: <b>{0}</b>...<br><br>", tab.Name));
                    UIReportHelper.WriteHtml(writer, "<p>");
                    keytips.Clear();

                    foreach (Control control in tab.Controls)
                    {
                        RibbonBar bar = control as RibbonBar;
                        if (bar != null)
                        {
                            if (bar.Name.Contains("."))
                                continue;

                            // Reported for the bar, whose items are still validated afterwards.
                            if (string.IsNullOrEmpty(bar.LicenseKey))
                            {
                                string text = string.Format("The LicenseKey property is not set for RibbonBar '{0}.{1}'",
                                                            tab.Name,
                                                            bar.Name);
                                UIReportHelper.WriteHtml(writer, "Error: " + text + "<br>");
                            }

                            foreach (BaseItem item in bar.Items)
                            {
                                ValidateControl(writer, keytips, item);
                            }
                        }
                    }

                    // Runs after every bar of the tab has been walked, so keytip clashes between
                    // different bars of the same tab are found.
                    CheckForKeyTipErrors(writer, keytips);

                    UIReportHelper.WriteHtml(writer, "</p>");

                }
            }
        }

        /// <summary>
        /// Checks the naming of one ribbon item: the name must start with a lowercase letter and,
        /// unless the item is of an excluded type, end with its runtime class name; a ButtonItem
        /// passes as "saveButtonItem". Because the runtime type is used, an item of a subclass must
        /// end with the subclass name.
        /// </summary>
        private static void ValidateControlName(TextWriter writer, BaseItem item)
        {

            string name = item.Name;
            Type type = item.GetType();
            string controlType = type.Name;

            if (!System.Char.IsLower(name[0]))
            {
                string text = string.Format("Error: {0} control name: {1} should start with a lower case letter.",
                                            controlType,
                                            name);
                UIReportHelper.WriteHtml(writer, text + "<br>");
            }

            // Temorary exclusions
            if (item is ItemContainer ||
                item is LineStyleCombo ||
                item is LineWeightCombo ||
                item is LayerComboBox ||
                item is LayerComboBox ||
                item is LayerColorButton ||
                item is Office2007StartButton)
            {
                // Excluded types get only the first-letter check.
                return;
            }

            if (!name.EndsWith(type.Name))
            {
                string text = string.Format("Error: {0} control name: {1} does not end with \"{2}\".",
                                            controlType,
                                            name,
                                            controlType);
                UIReportHelper.WriteHtml(writer, text + "<br>");
            }
        }

        /// <summary>
        /// Validates an item's sub items depth first and then the item itself. Children of a
        /// ButtonItem go into a fresh dictionary, so their keytips are compared only with each
        /// other, while children of other items share the caller's dictionary. When keytips is
        /// null, subKeytips stays null as well, so the whole subtree gets only name checks.
        /// </summary>
        private static void ValidateControl(TextWriter writer, MultiValueDictionary<string, BaseItem> keytips, BaseItem item)
        {
            MultiValueDictionary<string, BaseItem> subKeytips = null;
            if (keytips != null)
            {
                subKeytips = new MultiValueDictionary<string, BaseItem>();
            }

            // The children of a ColorPickerDropDown are not walked at all.
            if (!(item is ColorPickerDropDown))
            {
                foreach (BaseItem subItem in item.SubItems)
                {
                    if (item is ButtonItem)
                    {
                        ValidateControl(writer, subKeytips, subItem);
                    }
                    else
                    {
                        ValidateControl(writer, keytips, subItem);
                    }
                }
            }

            ValidateControlName(writer, item);

            // The child scope is checked once all children are in it; then the item's own keytip
            // joins the parent scope, where it is compared with its siblings later.
            if (keytips != null)
            {
                CheckForKeyTipErrors(writer, subKeytips);
                CheckKeyTip(writer, keytips, item);
            }
        }

        /// <summary>
        /// Reports two kinds of keytip clash within one scope: a keytip shared by several items,
        /// and a single-character keytip that is also the first character of a longer one, such as
        /// "F" on one item and "FN" on another.
        /// </summary>
        private static void CheckForKeyTipErrors(TextWriter writer, IMultiValueDictionary<string, BaseItem> keytips)
        {
            // Gathers the single-character keys and their items for the prefix pass below.
            MultiValueDictionary<string, BaseItem> singles = new MultiValueDictionary<string, BaseItem>();
            foreach (string key in keytips.Keys)
            {
                ICollection<BaseItem> items = keytips.GetValues(key);
                if (key.Length == 1)
                {
                    foreach (BaseItem item in items)
                        singles.Add(key, item);
                }

                if (items.Count > 1)
                {
                    System.Text.StringBuilder text = new System.Text.StringBuilder();
                    // Each item name is followed by ", ", the last one included.
                    text.Append(string.Format("Error: Duplicate Keytip {0}, Shared by: ", key));
                    foreach (BaseItem item in items)
                    {
                        text.Append(item.Name);
                        text.Append(", ");
                    }
                    UIReportHelper.WriteHtml(writer, text.ToString());
                    UIReportHelper.WriteHtml(writer, "<br>");
                }
            }

            foreach (string key in singles.Keys)
            {
                bool error = false;
                // Only the first item with this single key is named; when several share it, the
                // duplicate message above has already listed them.
                BaseItem first = CollectionHelper.GetFirstMember(singles.GetValues(key));
                System.Text.StringBuilder text = new System.Text.StringBuilder();
                foreach (string check in keytips.Keys)
                {
                    // Each longer key starting with this character adds all of its items, and
                    // error makes the message heading be written only once.
                    if (check.Length >= 2)
                    {
                        if (key == check[0].ToString())
                        {
                            ICollection<BaseItem> items = keytips.GetValues(check);
                            if (!error)
                            {
                                text.Append(string.Format("Error: Single char keytip {0} ({1}) used in multi-character keytip(s):  ", key, first.Name));
                            }

                            foreach (BaseItem item in items)
                            {
                                text.Append(string.Format("{0} ({1}), ", check, item.Name));
                            }
                            error = true;
                        }
                    }
                }

                if (error)
                {
                    UIReportHelper.WriteHtml(writer, text.ToString());
                    UIReportHelper.WriteHtml(writer, "<br>");
                }
            }
        }

        /// <summary>
        /// Adds the item's keytip to the scope, or reports it as missing. Containers, labels and
        /// hosted controls are skipped, and so are items whose tag opts out and items inside an
        /// ItemContainer whose tag opts out.
        /// </summary>
        private static void CheckKeyTip(TextWriter writer, IMultiValueDictionary<string, BaseItem> keytips, BaseItem item)
        {
            if (item is ItemContainer || item is LabelItem || item is ControlContainerItem)
                return;

            if (!CheckKeyTipTag(item))
                return;

            if (item.Parent is ItemContainer && !CheckKeyTipTag(item.Parent))
                return;

            if (string.IsNullOrEmpty(item.KeyTips))
            {
                string text = string.Format("Error: No Keytip found for: {0} ({1})", item.Name, item.GetType().Name);
                UIReportHelper.WriteHtml(writer, text + "<br>");
            }
            else
            {
                // Keys are the exact KeyTips text, so "F" and "f" are different keys here.
                keytips.Add(item.KeyTips, item);
            }
        }

        /// <summary>
        /// Returns false for a null item or when its string tag, lowercased, contains the
        /// NoKeyTipsValidation marker; an empty tag or a tag that is not a string keeps validation
        /// on.
        /// </summary>
        private static bool CheckKeyTipTag(BaseItem item)
        {
            if (item == null)
            {
                return false;
            }
            string tag = item.Tag as string;
            if (!string.IsNullOrEmpty(tag) && tag.ToLower().Contains(UICommandFormatAttributes.NoKeyTipsValidation))
            {
                return false;
            }
            return true;
        }
    }
}
