using System;
using System.Text;
using System.Xml;
using System.IO;
using OblaLio.UserInterface;
using OblaLio.Journal;
using System.Diagnostics;



namespace OblaLio.Scripting
{
	//  We maintain a single instance of this.  The Script Testing Manager
	//  can be used to "wrap" a programmatic set of commands whereby you would
	//  like to create your own XML for capture.
	//  Note that this will have no effect on journal files.
	public class ScriptTestingManager : IScriptTestingManager
	{
		/// <summary>
		/// WriteToFile writes a "did not finish" error unless this flag is set.
		/// </summary>
		public void SetScriptFinished(bool value)
		{
			_scriptFinished = value;
		}
		//  When the state is scenario, we can write out
		//  validation items.
		private ValidationState _state = ValidationState.Uninitialized;
		//  textwriter
		//  We do this so that in instances where we aren't doing any testing,
		//  we don't have to worry about any resources being permanently tied
		//  up.
		MemoryStream _memoryStream = null;
		/// <summary>
		/// Created lazily by the TextWriter property, which also opens the root TESTCASE element.
		/// </summary>
		XmlTextWriter _textWriter = null;

		//  to handle "overall" pass/fail state
		bool _scenarioPassing = true;
		/// <summary>
		/// Starts true and becomes false once a failing scenario is folded in; the write methods
		/// reset it to true.
		/// </summary>
		bool _allPassing = true;

		//  to create the file names
		string _fileName = "";

		//  to time overall and each scenario
		Stopwatch _stopWatch = null;
		Stopwatch _scenarioStopWatch = null;

		//  XMLize to Text/EXE commands - to correlate which Text->hole command
		//  belong to a particular scineraio
		int scenarioId = 0;

		/// <summary>
		/// Each AddScenario clears this flag, so OnScriptFinished must follow the last scenario or
		/// the file records an error.
		/// </summary>
		bool _scriptFinished = false;
		bool _allNoError = true;
		//  Has a script ended without some internal error?  (this isn't indicative
		//  of passing or failing - that's something else)
		bool _scenarioNoError = true;


		/// <summary>
		/// A single instance is shared, and IsInitialized reports whether it has been created.
		/// </summary>
		private static ScriptTestingManager _instance = null;

		//  for internal class access
		public static ScriptTestingManager Instance => _instance ?? (_instance = new ScriptTestingManager());

		public static bool IsInitialized => _instance != null;

		public static string OutputFile { get; set; }

		//  TEXTWRITER
		//  We wrap this to access it at any time
		private XmlTextWriter TextWriter
		{
			// Every first access opens TESTCASE and may add TESTPATH, so a writer reset after a
			// report is written is recreated with a fresh root element.
			get
			{
				if (_textWriter == null)
				{
					if (_memoryStream == null)
					{
						_memoryStream = new MemoryStream();
					}

					_textWriter = new XmlTextWriter(_memoryStream, Encoding.Unicode);//set encoding to Unicode
					_textWriter.Formatting = Formatting.Indented;
					_textWriter.WriteStartElement("TESTCASE");
					if (Session.Current.ScriptingContext.HasEnvironment && !String.IsNullOrEmpty(Session.Current.ScriptingContext.ActiveEnvironment.FilePath))
					{
						TextWriter.WriteElementString("TESTPATH", Session.Current.ScriptingContext.ActiveEnvironment.FilePath);
					}
				}
				return _textWriter;
			}
		}

		//  Use this to create a "new testcase" within the same script
		//  (i.e., reset) the validations, and write the XML elements
		public void AddScenario(string description)
		{
			//  If we are already in a state to export -
			//  this means that we're in a scenario already.
			//  So, close the element, then reset everything.
			if (_state == ValidationState.Scenario)
			{
				// A scenario that is still open gets its ELAPSED and RESULT children before the
				// element is closed.
				if (_scenarioStopWatch != null)
				{
					_scenarioStopWatch.Stop();
					TextWriter.WriteElementString("ELAPSED", _scenarioStopWatch.Elapsed.TotalSeconds.ToString());
				}
				// A failed validation gives FAILED even when an error also occurred; ERROR applies
				// only to passing scenarios.
				TextWriter.WriteElementString("RESULT", _scenarioPassing ? (_scenarioNoError ? "PASSED" : "ERROR") : "FAILED");
				TextWriter.WriteEndElement();
			}

			//  We moved the _scenarioStopWatch up to be higher - want to
			//  capture any time necessary to do validations as part of the elapsed time
			_scenarioStopWatch = new Stopwatch();
			_scenarioStopWatch.Start();


			// IDs start at 1 and are never reset, so they keep increasing across writes on the
			// shared instance.
			scenarioId++;
			TextWriter.WriteStartElement("SCENARIO");
			TextWriter.WriteAttributeString("ID", scenarioId.ToString());
			TextWriter.WriteAttributeString("DESC", description);

			_state = ValidationState.Scenario;

			//  Our overall structure is made up of a bunch of scenarios -
			//  right now the ONLY implementation is to have a single
			//  scenario.  However, the intent is to have many potential scenarios
			//  set up in a single XML file, so that we can set up each one as a "wrapper"
			//  in its own right.
			//  So, here, if we get to the "Add Scenario",
			//  Let's set the logical AND (since we want to
			//  retain any "False" entry) of both scenario pass/fail
			//  AND any "overall" pass/fail
			_allPassing = _scenarioPassing && _allPassing;
			// The previous scenario's flags are folded into the overall flags before being reset
			// for the new scenario.
			_allNoError = _scenarioNoError && _allNoError;
			//	and reset the scenario passing to 'true'
			//  (Assuming this really is a new scenario...we'll see what happens)
			_scenarioPassing = true;

			//  We count this as a new scenario
			//  We need to reset because we are making our way down to a Dump()
			//  even if we never have a new script file or a full scenario present
			//  (a big weird, but works)
			_scriptFinished = false;
			_scenarioNoError = true;

		}

		public void printXML()
		{
			TextWriter.Flush();
			_memoryStream.Position = 0;
			// The final argument leaves the memory stream open so that more XML can still be
			// written after printing.
			using (var _reader = new StreamReader(_memoryStream, Encoding.UTF8, true, 1, true))
			{
				var s = _reader.ReadToEnd();
				ScriptHelper.ExecuteAllOnMainThread(new Task(() => Session.Current.ScriptingContext.ActiveEnvironment.InformationMessage(s)));
			}
		}

		//  If we need to dump to some distinguishable output channel?
		//  Seems to work - but again, this is the equivalent of
		//  writing to console or stdout.
		public void Dump()
		{
			TextWriter.Flush();
			_memoryStream.Position = 0;
			// The final argument leaves the memory stream open so that more XML can still be
			// written after dumping.
			using (StreamReader reader = new StreamReader(_memoryStream, Encoding.UTF8, true, 1024, true))
			{
				var s = reader.ReadToEnd();
				ScriptHelper.ExecuteAllOnMainThread(new Task(() => Session.Current.ScriptingContext.ActiveEnvironment.InformationMessage(s)));
			}
		}

		//  For most testscripts, we want
		//  to be able to AddValidation for each element
		//  of the UI, and then add it to the TextWriter
		//  stream, and keep track of which validations
		//  are pass/failed
		public void AddValidation(IWritableValidation validation, string name)
		{
			validation.GenerateScriptValidation(name, TextWriter);
			//  PASS/FAIL:  we only care about the pass/fail.
			//  If an AnyFailure state is not a warning,
			//  We can also be hosed by number of failures - to
			//  check for that, need to have a _spotCheck_failureCount that we
			//  can test.  (but the "mismatches" will always put us into a
			//  fail state
			_scenarioPassing = !validation.AnyFailuresScripting && !validation.AnyMismatches && !validation.AnyFailures && _scenarioPassing;
		}

		//  Event handler to be triggered if an exception has
		//  been caught
		public void OnScriptFinished(string errorMessage)
		{
			if (errorMessage != null)
			{
				// Errors caused by validation failures are already counted as failures, so they
				// are not also counted as errors.
				if (!errorMessage.Contains("Scripting.Internal.ValidationExecption"))//we don't care about './Testing' result checking failures
				{
					//  So, we have an error (i.e., the script ended before
					//  the _scripFinished mechanism would have been set)
					//  Go ahead and record the error as an error in the XML file.
					_scenarioNoError = _allNoError = false;
					if (TextWriter != null)
					{
						//  Yes, assigning this entire thing to 'SCENARIO' doesn't seem correct -
						//  we might want something a little more specific
						TextWriter.WriteStartElement("ERRORSTRING");
						TextWriter.WriteString("Script Failed: " + errorMessage.Trim());
						TextWriter.WriteEndElement();
					}
				}
			}
			_scriptFinished = true;
		}

		//  Special write method for cloud vbscript - should be a slight modify of the
		//  WriteToFile method, but we can't have byref string (to modify filename FOR the
		//  client)
		public void WriteToCustomDir(string dir)
		{
			string filename = System.IO.Path.Combine(dir, _fileName.TrimStart('\\'));
			// Closes an open SCENARIO and then TESTCASE, without writing ELAPSED or RESULT, unlike
			// WriteToFile.
			if (_state == ValidationState.Scenario)
				TextWriter.WriteEndElement();
			TextWriter.WriteEndElement();
			_state = ValidationState.Uninitialized;

			//  To get the following code working properly - need to FLUSH
			//  the underlying file to write the necessary components to the file system itself
			TextWriter.Flush();
			// FileMode.Create replaces any existing file with the same name.
			using (FileStream fs = new FileStream(filename, FileMode.Create))
			{
				_memoryStream.WriteTo(fs);
			}
			TextWriter.Close();
			_textWriter = null;
			_memoryStream = null;

			//  reset variables back to their original state
			_allPassing = true;
			_allNoError = true;
		}

		//  Ping the underlying memoryStream to the Output Directory
		//  (seems like the best place for it?)
		//  (Override the initial set in case that the clients want to
		//  change this somewhere)
		public void WriteToFile(string filename)
		{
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

			//  If we have set a filename in the constructor
			//  and the end-user hasn't asked us to go to a directory,
			//  set the filename properly
			//  Users can pass in a directory to the end to ignore the default filename
			if (!String.IsNullOrEmpty(_fileName))
			{
				//  So...we need to put this in the correct spot, in the Journal Scratch Area.
				//  So...
				string tmpdir = JournalManager.Instance.JournalScratchArea;
				// Leading backslashes are removed because Path.Combine would treat a rooted name
				// as absolute and drop the directory.
				while (_fileName.StartsWith("\\"))
					_fileName = _fileName.Substring(1);
				if (tmpdir != null)
				{
					filename = Path.Combine(tmpdir, _fileName);
				}

				else
				{
					//  basically we are just overwriting the filename that the
					//  user passed in....
					tmpdir = filename;
				}

				// When no scratch area is set, the caller's filename is used as the directory.
				filename = Path.Combine(tmpdir, _fileName);

			}

			if (_state == ValidationState.Scenario)
			{
				if (_scenarioStopWatch != null)
				{
					_scenarioStopWatch.Stop();
					TextWriter.WriteElementString("ELAPSED", _scenarioStopWatch.Elapsed.TotalSeconds.ToString());
				}

				TextWriter.WriteElementString("RESULT", _scenarioPassing ? (_scenarioNoError ? "PASSED" : "ERROR") : "FAILED");

				//  evaluate the scenario state as compared to the collective state
				_allPassing = _allPassing && _scenarioPassing;

				TextWriter.WriteEndElement();
				_scenarioPassing = true;

			}

			if (_stopWatch != null)
			{
				_stopWatch.Stop();
				TextWriter.WriteElementString("ELAPSED", _stopWatch.Elapsed.TotalSeconds.ToString());
			}

			// The same rule as scenarios applies: FAILED outranks ERROR.
			TextWriter.WriteElementString("RESULT", _allPassing ? (_allNoError ? "PASSED" : "ERROR") : "FAILED");
			TextWriter.WriteEndElement();
			_state = ValidationState.Uninitialized;

			//  To get the following code working properly - need to FLUSH
			//  the underlying file to write the necessary components to the file system itself
			TextWriter.Flush();
			using (FileStream fs = new FileStream(filename, FileMode.Create))
			{
				_memoryStream.WriteTo(fs);
			}

			// Closing also disposes the memory stream, so both are cleared and recreated for the
			// next report.
			TextWriter.Close();
			_textWriter = null;
			_memoryStream = null;

			//  reset variables back to their original state
			_allPassing = true;
			_allNoError = true;
		}

		//  allow the user to set the filename for writing - so that typically
		//  we won't have to remember this every time we need to go out to a
		//  file (see Save1_2010 in SR5Scriptsin the CAD SCripting collection)
		public void SetFileName(string fileName)
		{
			_fileName = fileName;
		}
	}
}
