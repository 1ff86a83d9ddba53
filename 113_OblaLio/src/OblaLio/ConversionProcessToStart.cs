/*
 * Bundles what is needed to launch one external conversion run for a single FileToConvert: the
 * program's folder and name, its command line and its timeout. It also holds fields for the run's
 * outcome (started flag, results message, exit code), which callers set afterwards through the
 * public setters.
 */
using System.Windows.Forms;

namespace OblaLio
{
	public class ConversionProcessToStart
	{
		// class that keeps state of oblalio to convert

		private FileToConvert fileToConvert;
		private string resultsMessage;
		private bool started;

		private string oblaLioLocation;
		private string oblaLioName;
		private string commandLine;

		private int timeOut;

		private int exitCode;


		public FileToConvert FileConvert { get => fileToConvert; set => fileToConvert = value; }
		public string ResultsMessage { get => resultsMessage; set => resultsMessage = value; }
		public bool Started { get => started; set => started = value; }
		public string OblaLioLocation { get => oblaLioLocation; set => oblaLioLocation = value; }
		public string OblaLioName { get => oblaLioName; set => oblaLioName = value; }
		public string CommandLine { get => commandLine; set => commandLine = value; }
		public int TimeOut { get => timeOut; set => timeOut = value; }
		public int ExitCode { get => exitCode; set => exitCode = value; }

		public ConversionProcessToStart(string oblaLioLocation, string oblaLioName,
			string commandLine, int timeOut, FileToConvert fileToConvert)
		{
			this.oblaLioLocation = oblaLioLocation;
			this.oblaLioName = oblaLioName;
			this.commandLine = commandLine;
			this.timeOut = timeOut;
			// A new record is not started, has an empty message and an exit code of -1, and keeps
			// these until a caller overwrites them.
			started = false;

			resultsMessage = string.Empty;
			exitCode = -1;

			this.fileToConvert = fileToConvert;
		}
	}
}
