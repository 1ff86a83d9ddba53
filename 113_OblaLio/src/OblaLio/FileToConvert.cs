/*
 * Tracks one file through conversion: its name and path, current status, result text, and the
 * ListView row that shows it, so code that updates the record can reach the matching row on
 * screen. All values come in through the constructor and stay settable afterwards.
 */
using System.Windows.Forms;

namespace OblaLio
{
	// track the files being converted
	public class FileToConvert
	{
		private string fileName;
		private string pathOfFile;
		private StatusOfConversion convertStatus;
		private string results;
		private ListViewItem itemInListView;

		public ListViewItem ItemInListView { get => itemInListView; set => itemInListView = value; }
		public string PathOfFile { get => pathOfFile; set => pathOfFile = value; }
		public string FileName { get => fileName; set => fileName = value; }
		public StatusOfConversion ConvertStatus { get => convertStatus; set => convertStatus = value; }
		public string Results { get => results; set => results = value; }

		public FileToConvert(string fileName, string pathOfFile, StatusOfConversion convertStatus, string results, ListViewItem itemInListView)
		{
			this.fileName = fileName;
			this.pathOfFile = pathOfFile;
			this.convertStatus = convertStatus;
			this.results = results;
			this.itemInListView = itemInListView;
		}
	}

} // end namespace
