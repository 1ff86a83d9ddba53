/*
 * Builds an XML test report in memory while a script runs, then writes it to disk. A writer over a
 * memory stream is created on first use and opens a TESTCASE root, adding TESTPATH when the active
 * environment has a file path. AddScenario closes any open SCENARIO with its elapsed seconds and
 * result, then opens the next numbered one. AddValidation writes validation output and folds its
 * failures into the scenario flag, and OnScriptFinished records script errors. WriteToFile or
 * WriteToCustomDir ends the open elements, copies the buffer to a file and drops the writer and
 * stream, so the next write starts a new report.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using OblaLio;

namespace Melmedex.HistoryTracking.Managers
{
	public class ScriptTestingManager : OblaLio.UserInterface.IScriptTestingManager
	{
		/// <summary>
		/// Created on the first read of Instance; IsInitialized checks whether that has happened
		/// without creating it.
		/// </summary>
		private static ScriptTestingManager _instance;
		public static ScriptTestingManager Instance
		{
			get
			{
				return _instance ?? (_instance = new ScriptTestingManager());
			}
		}
		public static bool IsInitialized { get { return _instance != null; } }
		public static string OutputFile { get; set; }

		/// <summary>
		/// Scenario means a SCENARIO element is open and must be ended before another one or the
		/// root is ended.
		/// </summary>
		private ValidationState _state;
		private MemoryStream _memoryStream;
		private XmlTextWriter _textWriter;
		/// <summary>
		/// Scenario flags are reset to true for each new scenario, and the run flags are ANDed with
		/// them, so one failing scenario leaves the run failed until a report is written.
		/// </summary>
		private bool _scenarioPassing;
		private bool _allPassing;
		private string _fileName;
		/// <summary>
		/// Times the whole run from construction; WriteToFile stops it and writes its seconds as
		/// the run's ELAPSED.
		/// </summary>
		private Stopwatch _stopWatch;
		private Stopwatch _scenarioStopWatch;
		private int _scenarioId;
		private bool _scriptFinished;
		private bool _allNoError;
		private bool _scenarioNoError;

		private ScriptTestingManager()
		{
			_state = ValidationState.Uninitialized;
			_scenarioPassing = true;
			_allPassing = true;
			_allNoError = true;
			_scenarioId = 0;
			_stopWatch = new Stopwatch();
			_stopWatch.Start();
			_scenarioNoError = true;
		}

		private XmlTextWriter TextWriter
		{
			get
			{
				// Both are null after a report is written, so the next access starts a new
				// TESTCASE document.
				if (_textWriter == null)
				{
					if (_memoryStream == null)
					{
						_memoryStream = new MemoryStream();
					}
					_textWriter = new XmlTextWriter(_memoryStream, Encoding.Unicode);
					_textWriter.Formatting = Formatting.Indented;
					_textWriter.WriteStartElement("TESTCASE");
					if (OblaLio.UserInterface.Session.Current.ScriptingContext.HasEnvironment)
						if (!string.IsNullOrEmpty(OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.FilePath))
							TextWriter.WriteElementString("TESTPATH", OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.FilePath);
				}
				return _textWriter;
			}
		}

		public void SetScriptFinished(bool value)
		{
			_scriptFinished = value;
		}

		public void AddScenario(string description)
		{
			if (_state == ValidationState.Scenario)
			{
				if (_scenarioStopWatch != null)
				{
					_scenarioStopWatch.Stop();
					TextWriter.WriteElementString("ELAPSED", _scenarioStopWatch.Elapsed.TotalSeconds.ToString());
				}

				// A validation failure outranks an error: not passing gives FAILED whatever the
				// error flag, and passing with an error gives ERROR.
				TextWriter.WriteElementString("RESULT",
					_scenarioPassing
						? _scenarioNoError
							? "PASSED"
							: "ERROR"
						: "FAILED");
				TextWriter.WriteEndElement();
			}

			_scenarioStopWatch = new Stopwatch();
			_scenarioStopWatch.Start();
			_scenarioId++;
			TextWriter.WriteStartElement("SCENARIO");
			TextWriter.WriteAttributeString("ID", _scenarioId.ToString());
			TextWriter.WriteAttributeString("DESC", description);
			_state = ValidationState.Scenario;
			// Folds the previous scenario into the run before the reset below; on the first call
			// both scenario flags still hold their initial true.
			_allPassing = _scenarioPassing && _allPassing;
			_allNoError = _scenarioNoError && _allNoError;
			_scenarioPassing = true;
			_scriptFinished = false;
			_scenarioNoError = true;
		}

		public void printXML()
		{
			TextWriter.Flush();
			_memoryStream.Position = 0;
			using (var reader = new StreamReader(_memoryStream, Encoding.UTF8, true, 1, true))
			{
				string text = reader.ReadToEnd();
				OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(
					new Task(() => OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.InformationMessage(text)));
			}
		}

		public void Dump()
		{
			TextWriter.Flush();
			_memoryStream.Position = 0;
			// leaveOpen keeps _memoryStream usable for later writes, as in printXML.
			using (var reader = new StreamReader(_memoryStream, Encoding.UTF8, true, 1024, true))
			{
				string text = reader.ReadToEnd();
				OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(
					new Task(() => OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.InformationMessage(text)));
			}
		}

		public void AddValidation(OblaLio.UserInterface.IWritableValidation validation, string name)
		{
			validation.GenerateScriptValidation(name, TextWriter);
			// ANDed with the current value, so once any validation fails the scenario stays failed
			// until the next AddScenario.
			_scenarioPassing = !validation.AnyFailuresScripting &&
			                   !validation.AnyMismatches &&
			                   !validation.AnyFailures &&
			                   _scenarioPassing;
		}

		public void OnScriptFinished(string errorMessage)
		{
			// Messages containing this text are not counted as errors; any other non-null message
			// marks both the scenario and the run as errored and is written as ERRORSTRING.
			if (errorMessage != null && !errorMessage.Contains("Scripting.Internal.ValidationExecption"))
			{
				_scenarioNoError = _allNoError = false;
				if (TextWriter != null)
				{
					TextWriter.WriteStartElement("ERRORSTRING");
					TextWriter.WriteString("Script Failed: " + errorMessage.Trim());
					TextWriter.WriteEndElement();
				}
			}

			// Set even when there was an error, so WriteToFile does not also report that the
			// script did not finish.
			_scriptFinished = true;
		}

		public void WriteToCustomDir(String dir)
		{
			// Leading backslashes are trimmed because Path.Combine returns a rooted second
			// argument unchanged and would drop dir.
			string filename = Path.Combine(dir, _fileName.TrimStart('\\'));
			// A scenario still open is ended before TESTCASE, so the file is whole XML.
			if (_state == ValidationState.Scenario)
				TextWriter.WriteEndElement();
			TextWriter.WriteEndElement();
			_state = ValidationState.Uninitialized;
			TextWriter.Flush();
			using (var fs = new FileStream(filename, FileMode.Create))
			{
				_memoryStream.WriteTo(fs);
				TextWriter.Close();
				// Closing disposes the stream, so both are recreated for the next report.
				_textWriter = null;
				_memoryStream = null;
				_allPassing = true;
				_allNoError = true;
			}
		}

		public void WriteToFile(string filename)
		{
			// A run whose script never reported finishing gets an ERRORSTRING and counts as ERROR,
			// or FAILED if a validation failed.
			if (!_scriptFinished)
			{
				if (TextWriter != null)
				{
					TextWriter.WriteStartElement("ERRORSTRING");
					TextWriter.WriteString("Script did not finish");
					TextWriter.WriteEndElement();
				}

				_allNoError = false;
			}

			// With no _fileName set, the filename argument is used as given; otherwise _fileName
			// goes under the scratch area, or under filename if there is none, e.g. "C:\out" and
			// "\r.xml" give "C:\out\r.xml".
			if (!string.IsNullOrEmpty(_fileName))
			{
				var scratchArea = OblaLio.Journal.JournalManager.Instance.JournalScratchArea;
				//in N we have to get rid of the "\" at the beginning (thanks UI!)
				while (_fileName.StartsWith("\\"))
				{
					_fileName = _fileName.Substring(1);
				}

				if (scratchArea != null)
				{
					filename = Path.Combine(scratchArea, _fileName);
				}
				else
				{
					scratchArea = filename;
				}

				filename = Path.Combine(scratchArea, _fileName);
			}

			// Closes the open scenario the same way AddScenario does before the run-level ELAPSED
			// and RESULT are written.
			if (_state == ValidationState.Scenario)
			{
				if (_scenarioStopWatch != null)
				{
					_scenarioStopWatch.Stop();
					TextWriter.WriteElementString("ELAPSED", _scenarioStopWatch.Elapsed.TotalSeconds.ToString());
				}

				TextWriter.WriteElementString("RESULT",
					_scenarioPassing
						? _scenarioNoError
							? "PASSED"
							: "ERROR"
						: "FAILED");
				_allPassing = _allPassing && _scenarioPassing;
				TextWriter.WriteEndElement();
				_scenarioPassing = true;
			}

			if (_stopWatch != null)
			{
				_stopWatch.Stop();
				TextWriter.WriteElementString("ELAPSED", _stopWatch.Elapsed.TotalSeconds.ToString());
			}

			TextWriter.WriteElementString("RESULT",
				_allPassing
					? _allNoError
						? "PASSED"
						: "ERROR"
					: "FAILED");
			TextWriter.WriteEndElement();
			_state = ValidationState.Uninitialized;
			TextWriter.Flush();
			// FileMode.Create replaces any existing file at that path.
			using (FileStream fs = new FileStream(filename, FileMode.Create))
			{
				_memoryStream.WriteTo(fs);
				TextWriter.Close();
				// Closing disposes the stream, so both are recreated for the next report.
				_textWriter = null;
				_memoryStream = null;
				_allPassing = true;
				_allNoError = true;
			}
		}

		public void SetFileName(string fileName)
		{
			_fileName = fileName;
		}
	}
}
