using System;
using System.Globalization;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	/// <summary>
	/// Command used to save a table's data to a file.
	/// </summary>
	public sealed partial class SaveTableCommand : WindowCommand, ICommand, IJournalCommand
	{
		private readonly string fileName;
		private readonly OblaLio.Annotations.ITable table;
		private readonly bool isBom;

		private SaveTableCommand(IInteractionWindow window, string fileName, OblaLio.Annotations.ITable table, bool isBom)
			: base(window)
		{
			this.fileName = fileName;
			this.table = table;
			this.isBom = isBom;
		}

		/// <summary> Executes a command to save a table to a file. </summary>
		/// <param name="window">The interaction window.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="table">The table.</param>
		/// <param name="isBom">True if the export is a BoM.</param>
		public static bool Execute(IInteractionWindow window, string fileName, OblaLio.Annotations.ITable table, bool isBom)
		{
			return Session.Current.ExecuteCommand(new SaveTableCommand(window, fileName, table, isBom));
		}

		/// <summary> Gets the command name. </summary>
		public string Name
		{
		    get
		    {
		        return string.Format(Properties.Resources.SaveTableCommandName, fileName);
		    }
		}

		/// <summary> Preparation step.</summary>
		public void Prepare()
		{
		}

		/// <summary> Implementation step, saves the table to the file </summary>
		public void Apply()
		{
			TrySaveTableAs(fileName, table, isBom);
		}

		/// <summary> Save a table to file. The table format is inferred from the file name extension. </summary>
		/// <param name="fileName">The file name.</param>
		/// <param name="table">The table to save.</param>
		/// <param name="isBom">True if the export is a BoM.</param>
		private static void TrySaveTableAs(string fileName, OblaLio.Annotations.ITable table, bool isBom)
		{
		    // The loop runs once; each break abandons the save silently, with no message, when the
		    // table or name is null or empty or the name has no dot.
		    while (true)
		    {
		        if (table == null)
		            break;

		        if (String.IsNullOrEmpty(fileName))
		            break;

		        // The extension is taken from the last dot, so "a.b.CSV" yields ".csv" after
		        // lower-casing. A dot in a folder name with none in the file name still counts as
		        // an extension and then matches no format.
		        int extStart = fileName.LastIndexOf('.');
		        if (extStart < 0)
		            break;

		        string extension = fileName.Substring(extStart).ToLower(CultureInfo.InvariantCulture);
		        // An unrecognized extension writes nothing and shows no message.
		        if (extension == ".html" || extension == ".htm")
		            SaveTableAsHtml(table, fileName);
		        else if (extension == ".xml")
		            SaveTableAsXml(table, fileName);
		        else if (extension == ".csv")
		            SaveTableAsCsv(table, fileName, isBom);
		        else if (extension == ".scbomtemplate")
		            SaveTableAsBomTemplate(table, fileName);

		        break;
		    }
		}

		/// <summary> Complete step </summary>
		public void Complete()
		{
		}

		/// <summary> Cleanup step </summary>
		/// <param name="succeeded">if set to <c>true</c> [succeeded].</param>
		public void Finally(bool succeeded)
		{
		}

		/// <summary> Gets the signature for the command.</summary>
		public string Signature
		{
		    get
		    {
		        return Journal.JournalHelper.BuildOptionsString(fileName);
		    }
		}

		/// <summary> Gets a value indicating whether the command is journaled before it completes.</summary>
		public bool IsJournaledBeforeExecuted
		{
		    get { return false; }
		}

		/// <summary> Saves the provided table to an XML formatted file.</summary>
		/// <param name="table">The table.</param>
		/// <param name="fileName">Name of the file.</param>
		private static void SaveTableAsXml(OblaLio.Annotations.ITable table, string fileName)
		{
		    while (true)
		    {
		        OblaLio.Annotations.ITableGrid grid = table.Grid;

		        // The DataTable name "Row" becomes the element name for every row in the written
		        // XML.
		        System.Data.DataTable data = new System.Data.DataTable("Row");

		        int count = 0;
		        // Columns are named "c1", "c2", ... in grid order, so the XML element names depend
		        // on column position, not on header text.
		        foreach (OblaLio.Annotations.TableColumn column in grid.Columns)
		            data.Columns.Add("c" + ++count, typeof(string));

		        foreach (OblaLio.Annotations.TableRow row in grid.Rows)
		        {
		            System.Data.DataRow drow = data.NewRow();

		            int j = 0;
		            // Cells are stored by position; a row with more cells than the grid has
		            // columns would index past the last DataColumn and throw before the try block.
		            foreach (OblaLio.Annotations.TableCell cell in row.Cells)
		                drow[j++] = OblaLio.Annotations.TextHelper.GetString(cell.Text);

		            data.Rows.Add(drow);
		        }

		        try
		        {
		            // Passing false writes data only, without an inline schema. Any failure while
		            // writing is reported to the user rather than rethrown.
		            data.WriteXml(fileName, false);
		        }
		        catch
		        {
		            UIMessageBox.Show(string.Format(Properties.Resources.CannotSaveFile, fileName), MessageBoxIcon.Error);
		        }

		        break;
		    }
		}

		/// <summary> Saves the provided table to a HTML-formatted file.</summary>
		/// <param name="table">The table.</param>
		/// <param name="fileName">Name of the file.</param>
		private static void SaveTableAsHtml(OblaLio.Annotations.ITable table, string fileName)
		{
		    while (true)
		    {
		        OblaLio.Annotations.ITableGrid grid = table.Grid;

		        try
		        {
		            // StreamWriter with no encoding argument writes UTF-8 without a byte order
		            // mark, which matches the charset declared in the meta tag.
		            using (StreamWriter sw = new StreamWriter(fileName))
		            {
		                sw.WriteLine("<!doctype html><head><meta http-equiv=content-type content=\"text/html; charset=UTF-8\">");
		                sw.WriteLine("<table cellspacing=\"0\" rules=\"all\" border=\"1\" style=\"border-collapse:collapse;\">");
		                sw.Write("\t");

		                foreach (OblaLio.Annotations.TableRow row in grid.Rows)
		                {
		                    sw.WriteLine("<tr>");
		                    sw.Write("\t\t");

		                    foreach (OblaLio.Annotations.TableCell cell in row.Cells)
		                        sw.Write("<td>" + System.Net.WebUtility.HtmlEncode(OblaLio.Annotations.TextHelper.GetString(cell.Text)).Replace("\n", "<br />") + "</td>");

		                    sw.WriteLine("");
		                    // The closing tag is written with Write, so the next "<tr>" follows it
		                    // on the same line.
		                    sw.Write("\t</tr>");
		                }
		                sw.WriteLine("");
		                sw.WriteLine("</table>");
		            }
		        }
		        catch
		        {
		            UIMessageBox.Show(string.Format(Properties.Resources.CannotSaveFile, fileName), MessageBoxIcon.Error);
		        }
		        break;
		    }
		}

		/// <summary> Saves the provided table to a .csv formatted file.</summary>
		/// <param name="table">The table.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="isBom">True if the export is a BoM.</param>
		private static void SaveTableAsCsv(OblaLio.Annotations.ITable table, string fileName, bool isBom)
		{
			while (true)
			{
				OblaLio.Annotations.ITableGrid grid = table.Grid;
				// These lookups run before the try block, so a missing active window or design
				// context throws instead of showing the save error.
				IDesignContext doc = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();
				var rootPartInst = doc.RootPart.Context;
				IDocument rootdoc = rootPartInst.Document;

				try
				{
					// UTF-8 with a byte order mark is used so that spreadsheet programs detect the
					// encoding of non-ASCII text.
					using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.UTF8))
					{
						if (isBom)
						{
							// The BoM header lines use resource format strings and precede the
							// table rows, separated from them by a blank line.
							sw.WriteLine(Properties.Resources.TableCsvHeaderExportTime, DateTime.Now);
							sw.WriteLine(Properties.Resources.TableCsvHeaderCsvLocation, fileName);
							sw.WriteLine(Properties.Resources.TableCsvHeaderDesignPath, DocManager.Instance.GetDocumentPath(doc.RootPart.Context.Document));
							sw.WriteLine(Properties.Resources.TableCsvHeaderDesignTitle, rootdoc.Properties.Title);
							// An unset created or modified time gives an empty value rather than
							// omitting the line, so the header always has the same number of
							// lines.
							sw.WriteLine(Properties.Resources.TableCsvHeaderCreatedTime, rootdoc.Properties.Created.HasValue ? rootdoc.Properties.Created.ToString() : String.Empty);
							sw.WriteLine(Properties.Resources.TableCsvHeaderLastSavedTime, rootdoc.Properties.Modified.HasValue ? rootdoc.Properties.Modified.ToString() : String.Empty);
							sw.WriteLine(Properties.Resources.TableCsvHeaderUnits, doc.Units.Name, doc.Units.LengthProperties.Symbol, doc.Units.MassSymbol, doc.Units.AngularUnits);
							sw.WriteLine("");

							if (License.Instance.IsTorbeFen)
							{
								sw.WriteLine(Properties.Resources.TableCsvHeaderTorbeFenLine);
								sw.WriteLine("");
							}
						}

						foreach (OblaLio.Annotations.TableRow row in grid.Rows)
						{
							foreach (OblaLio.Annotations.TableCell cell in row.Cells)
							{
								char[] crChars = {'\r', '\n'};
								string celltext = OblaLio.Annotations.TextHelper.GetString(cell.Text);

								// Strip CRLF and replace with tab spaces for use in a csv file
								celltext = crChars.Aggregate(celltext, (current, crChar) => current.Replace(crChar, '\t'));
								if (celltext.IndexOfAny(new[] { ',', '"' }) >= 0)
									celltext = "\"" + celltext.Replace("\"", "\"\"") + "\"";
								// The separator is left out after the last cell, so each record
								// has one fewer comma than cells.
								sw.Write(celltext + (cell != row.Cells.GetLastMember() ? "," : String.Empty));
							}

							sw.WriteLine("");
						}
					}

					// Reported only after the writer is disposed, so the file is complete. The
					// attached task opens the containing folder.
					Session.Current.StatusQueue.ReportStatus(
						string.Format(Properties.Resources.TableCsvExportMessage, Path.GetFileName(fileName), Path.GetDirectoryName(fileName)), StatusMessageType.Info,
						new Task(() => System.Diagnostics.Process.Start(Path.GetDirectoryName(fileName)))
					);
				}
				catch
				{
					UIMessageBox.Show(string.Format(Properties.Resources.CannotSaveFile, fileName), MessageBoxIcon.Error);
				}

				break;
			}
		}

		/// <summary> Saves the provided table to a Bom Template(DesignerMode) file.</summary>
		/// <param name="table">The table.</param>
		/// <param name="fileName">Name of the file.</param>
		private static void SaveTableAsBomTemplate(OblaLio.Annotations.ITable table, string fileName)
		{
		    (new OblaLio.Annotations.BOMTableTemplate(table)).Save(fileName);
		}
	}
}
