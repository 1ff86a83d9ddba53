/*
 * Builds HTML reports in a folder under the user's documents and tabulates UI commands in them.
 * CreateHtmlFile opens the file and writes the head, and the caller then writes the body through
 * the returned writer. The table methods go in a set order: InitializeUICommandTable, then
 * WriteUICommandTableHeader, then for each group WriteUICommandTableSpannedHeader and
 * WriteUICommandTableRows, and finally CloseUICommandTable. Each row also saves the command's
 * images as PNG files into the given directory, so the HTML can reference them by relative file
 * name. CompareFileInfo separately orders FileInfo objects by their last write time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{

    internal class CompareFileInfo : System.Collections.IComparer
    {
        #region IComparer Members

        /// <summary>
        /// Casts both arguments to FileInfo, so any other type throws an InvalidCastException. The
        /// result is negative when x was written earlier, so an ascending sort lists the oldest
        /// files first.
        /// </summary>
        public int Compare(object x, object y)
        {
            FileInfo f1 = (FileInfo)x;
            FileInfo f2 = (FileInfo)y;
            return DateTime.Compare(f1.LastWriteTime, f2.LastWriteTime);
        }
        #endregion
    }

    class UIReportHelper
    {
        public static string GetReportDirectory()
        {
            // Personal is the user's documents folder. The returned path ends with a separator, so
            // callers can append a file name directly.
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string directory = documents + System.IO.Path.DirectorySeparatorChar + "OblaLioReports" + System.IO.Path.DirectorySeparatorChar;
            // The directory is created on demand, so every call guarantees that it exists.
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            return directory;
        }

        public static TextWriter CreateHtmlFile(string filename, out string path)
        {
            var directory = UIReportHelper.GetReportDirectory();
            path = Path.Combine(directory, filename);
            // False means overwrite, so an existing report of the same name is replaced rather
            // than appended to. The caller owns the writer and must dispose it to flush the file.
            var writer = new StreamWriter(path, false);

            // The charset meta line is written before the html tag. The caller still has to write
            // the body and the closing html tag.
            WriteHtml(writer, "<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=UTF-8\">");
            WriteHtml(writer, "<html><head>");
            string style = Resources.ReportStyleSheet;
            WriteHtml(writer, style);
            WriteHtml(writer, "</head>");

            return writer;
        }

        public static void WriteHtml(TextWriter writer, string text)
        {
            // A null writer makes every write a no-op, so report code can run with no output file.
            if (writer == null) return;
            writer.Write(text + "\r\n");
        }

        public static string GetControlName(System.ComponentModel.IComponent component)
        {
            // Returns the command's Text, or an empty string when no UICommand is registered for
            // the component.
            UICommand command = UICommandManager.Instance.GetUICommand(component);
            if (command == null) return String.Empty;
            return command.Text;
        }

        public static void InitializeUICommandTable(TextWriter writer)
        {
            WriteHtml(writer, "<table border=\"1\" cellpadding=\"2\" cellspacing=\"2\" width=\"100%\">");
        }

        public static void WriteUICommandTableSpannedHeader(TextWriter writer, string text)
        {
            // The colspan of 12 matches the twelve columns written by WriteUICommandTableHeader.
            WriteHtml(writer, string.Format("<tr class=\"tab-header\"><td colspan=12><b>{0}</td></tr>", text));
        }

        public static void WriteUICommandTableHeader(TextWriter writer)
        {
            // Write the columns
            var columns = new StringBuilder();
            columns.Append("<tr class=\"tab-header-columns\">");
            columns.Append("<td>Group</td>");
            columns.Append("<td>Text</td>");
            columns.Append("<td>Command Name</td>");
            columns.Append("<td>Short Text</td>");
            columns.Append("<td>Hint</td>");
            columns.Append("<td>Disabled Hint</td>");
            columns.Append("<td>Image</td>");
            columns.Append("<td>LargeImage</td>");
            columns.Append("<td>Shortcut Mnemonic</td>");
            columns.Append("<td>Shortcut</td>");
            columns.Append("<td>KeyTip</td>");
            columns.Append("<td>HelpID</td>");
            columns.Append("</tr>");
            WriteHtml(writer, columns.ToString());
        }

        public static void CloseUICommandTable(TextWriter writer)
        {
            WriteHtml(writer, "</table>");
        }

        public static void WriteUICommandTableRows(TextWriter writer, string dir, ICollection<UICommand> commands, ICollection<string> helpTopics, string groupName)
        {
            // Only the first row receives a span, set to the full count, so one group cell covers
            // all of the group's rows. For example, with three commands the first row gets
            // rowspan=3 and the other two get 0, which omits the group cell. An empty collection
            // writes nothing.
            int counter = 0;
            foreach (UICommand command in commands)
            {
                WriteUICommandTableRow(writer, dir, command, helpTopics, groupName, counter == 0 ? commands.Count : 0);
                counter++;
            }

        }

        /// <summary>
        /// Builds the row as a composite format string with placeholders {0} to {11} and fills them
        /// in with a single String.Format call. A groupRowSpan of 0 leaves out the leading group
        /// cell, because an earlier row's rowspan already covers it.
        /// </summary>
        public static void WriteUICommandTableRow(TextWriter writer, string dir, UICommand command, ICollection<string> helpTopics, string groupName, int groupRowSpan)
        {
            string imageName = string.Empty;
            string largeImageName = string.Empty;
            if (command.Image != null)
            {
                imageName = command.CommandName + "_Image.png";
                // While a journal is running, the image file is not written, but its name is still
                // put into the row.
                if (!Session.Current.IsJournalRunning)
                {
                    command.Image.Save(Path.Combine(dir, imageName));
                }
            }
            if (command.LargeImage != null)
            {
                largeImageName = command.CommandName + "_LargeImage.png";
                if (!Session.Current.IsJournalRunning)
                {
                    command.LargeImage.Save(Path.Combine(dir, largeImageName ));
                }
            }
            var mnemonic = string.Empty;
            // A '\0' mnemonic means there is none, and it leaves the cell empty.
            if (command.ShortcutMnemonic != '\0')
            {
                mnemonic = command.ShortcutMnemonic.ToString();
            }
            var shortcuts = string.Empty;
            if (command.Shortcuts.Count > 0)
            {
                shortcuts = command.Shortcuts.ToString();
            }
            var row = new StringBuilder();
            row.Append("<tr>");
            if(groupRowSpan > 0) {
                // The group name is put straight into the format string instead of being passed as
                // an argument, so its braces are doubled to stop String.Format from reading them
                // as placeholders. For example, "A{1}" becomes "A{{1}}", which is printed as
                // "A{1}".
                row.Append(string.Format("<td class=\"group-row-header\"rowspan={0} align=\"center\">{1}&nbsp;</td>", groupRowSpan, groupName?.Replace("{", "{{").Replace("}", "}}")));
            }
            // Each cell ends with &nbsp; so that cells with empty values still render in the
            // table.
            row.Append("<td align=\"left\">{0}&nbsp;</td>");
            row.Append("<td align=\"left\">{1}&nbsp;</td>");
            row.Append("<td align=\"left\">{2}&nbsp;</td>");
            // The hint is used twice: once as the cell's tooltip through {3}, and once as the
            // visible text through {4}.
            row.Append("<td align=\"left\" title=\"{3}\">{4}&nbsp;</td>");
            row.Append("<td align=\"left\">{5}&nbsp;</td>");
            if (!String.IsNullOrEmpty(imageName))
            {
                // When an image was saved, the cell shows it through its file name, which is
                // relative to the report directory. Otherwise the cell shows the empty name as
                // text.
                row.Append("<td align=\"left\"><img src='{6}' border='0' /></td>");
            }
            else
            {
                row.Append("<td align=\"left\">{6}&nbsp;</td>");
            }
            if (!String.IsNullOrEmpty(largeImageName))
            {
                row.Append("<td align=\"left\"><img src='{7}' border='0' /></td>");
            }
            else
            {
                row.Append("<td align=\"left\">{7}&nbsp;</td>");
            }
            row.Append("<td align=\"left\">{8}&nbsp;</td>");
            row.Append("<td align=\"left\">{9}&nbsp;</td>");
            row.Append("<td align=\"left\">{10}&nbsp;</td>");

            // The HelpID cell is marked yellow when the ID is blank, and red when the link check
            // finds a bad link. An empty helpTopics collection skips the link check, so nothing is
            // marked red.
            if (string.IsNullOrWhiteSpace(command.HelpId))
            {
                row.Append("<td bgcolor=\"yellow\" align=\"left\">{11}&nbsp;</td>");
            } 
            else if (helpTopics.Any() && HelpReport.IsBadLink(command, helpTopics))
            {
                row.Append("<td align=\"left\"><font color=\"red\">{11}&nbsp;</font></td>");
            }
            else
            {
                row.Append("<td align=\"left\">{11}&nbsp;</td>");
            }
            row.Append("</tr>");
            string hintString = command.Hint;
            WriteHtml(writer, String.Format(row.ToString(),
              command.Text, command.CommandName, command.ShortText, command.Hint, hintString,
              command.DisabledHint, imageName, largeImageName, mnemonic, shortcuts, command.KeyTip, command.HelpId));
        }

    }
}
