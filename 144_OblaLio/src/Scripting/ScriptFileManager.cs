/*
 * Reads and writes script files and feature-track replay packages for the scripting session, and
 * opens or imports model documents on behalf of scripts. Plain scripts are stored as text, while
 * .scscript/.dscript and .screplay files are Open Packaging Convention zip packages whose part
 * names (/_script, /_apiVersion, /_version, /_replay, /_ids and others) must match between the
 * writers and the readers in this class. Most public entry points run their work inside
 * ScriptingContext.TryRunTemporarySwitch so the target environment is the active one while they
 * touch Session state. Loading goes LoadReplay, then LoadReplayV0 or LoadReplayV1, then
 * LoadSmartVariables1 or LoadSmartVariables2. Saving goes SaveReplayContent or SaveSCScript, then
 * WriteSmartVariables1 or WriteSmartVariables2. The single instance also holds two
 * ManualResetEvents that OpenSCDocDocument uses to wait for document and special-results
 * completion.
 */
#region Using directives

using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Core;
using OblaLio.Drawing;
using OblaLio.Journal;
using OblaLio.PersistenceMapInterfaces;
using OblaLio.Scripting.Legacy;
using OblaLio.SessionCore;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Packaging;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.Managers;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using Ionic.Zip;
using OblaLio.Collections;
using OblaLio.Commands.ScriptObject.V2;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Commands.Scripting;
using OblaLio.Commands.ScriptObject;
using OblaLio.Commands.ScriptObject.Legacy;
using DR = OblaLio.Drawing;
using ScriptAPIContextManager = OblaLio.ViewModels.Script.ScriptAPIContextManager;
using IOblaLioFeatureTrackBlockViewModel = OblaLio.ViewModels.Script.IOblaLioFeatureTrackBlockViewModel;
using FeatureTrackCommandInfo = OblaLio.Commands.ScriptObject.V1.FeatureTrackCommandInfo;
using InsertBlockCommand = OblaLio.Scripting.Replay.Commands.InsertBlockCommand;
using RemoveBlockAction = OblaLio.Scripting.Replay.Commands.RemoveBlockAction;
#endregion

namespace OblaLio.Scripting
{
    /// <summary>
    /// Single shared implementation of IScriptFileManager; it keeps no per-file state between calls
    /// apart from the two completion events at the end of the class.
    /// </summary>
    public class ScriptFileManager : IScriptFileManager
    {
        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static ScriptFileManager _instance;
        /// <summary>
        /// Creates the manager on first access and returns that same object afterwards.
        /// </summary>
        public static ScriptFileManager Instance => _instance ?? (_instance = new ScriptFileManager());

        /// <summary>
        /// Private so Instance is the only way to obtain a manager.
        /// </summary>
        private ScriptFileManager() { }

        /// <summary>
        /// Saves the script text held by the active environment under name; the optional
        /// environment only selects which environment the inner overload switches to, while the
        /// text always comes from ActiveEnvironment.
        /// </summary>
        public bool SaveFile(string name, IScriptEnvironment environment = null, bool force = false)
        {
            // The loop body returns on its first pass, so it runs exactly once; the same shape
            // recurs in most methods below.
            while (true)
            {
                var file = string.Empty;
                file = ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).GetScript();
                var path = ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).FilePath;
                // Null attributes means a .scscript/.dscript save writes no /_attributes part and
                // a plain-text save is unaffected; force skips the used-script-object check for
                // plain text.
                if (SaveFile(name, file, null, environment, force))
                {
                    ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).FilePath = name;
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// Writes a replay package into the caller's stream instead of a file; the work is
        /// marshalled to the main thread and runs with the feature-track environment switched in.
        /// </summary>
        public bool SaveReplay(Stream stream, IFeatureTrackBlockManager manager, bool saveInit = true, bool includeStart = false)
        {
            while (true)
            {
                return
                    ScriptHelper.ExecuteAllOnMainThread(() =>
                                                        Session.Current.ScriptingContext.TryRunTemporarySwitch(
                                                                                                               Session.Current.ScriptingContext.FeatureTrackEnvironment,
                                                                                                               () =>
                                                                                                               {
                                                                                                                   // When replay output is being ignored the method
                                                                                                                   // reports success without writing anything to the
                                                                                                                   // stream.
                                                                                                                   if (IgnoreReplay.DoIgnoreReplay) return true;
                                                                                                                   try
                                                                                                                   {

                                                                                                                       // The package is built in a MemoryStream opened
                                                                                                                       // read/write because System.IO.Packaging needs a
                                                                                                                       // seekable stream it can both read and write while
                                                                                                                       // assembling the zip.
                                                                                                                       var outStream = new MemoryStream();
                                                                                                                       using (Package package = Package.Open(outStream, FileMode.Create, FileAccess.ReadWrite))
                                                                                                                       {
                                                                                                                           // onlySelected is fixed to false here, so parameters
                                                                                                                           // and the full block chain are written; includeStart
                                                                                                                           // is passed through from the caller, whose default
                                                                                                                           // here is false.
                                                                                                                           SaveReplayContent(package, manager, saveInit, false, includeStart);
                                                                                                                       }
                                                                                                                       // Runs after the using block has disposed the
                                                                                                                       // package, so the zip is complete before its bytes
                                                                                                                       // are copied; WriteTo copies the whole buffer
                                                                                                                       // regardless of the stream position.
                                                                                                                       outStream.WriteTo(stream);
                                                                                                                       outStream.Close();
                                                                                                                   }
                                                                                                                   catch (IOException ex)
                                                                                                                   {
                                                                                                                       ScriptHelper.ExecuteAllOnMainThread(() => Session.Current.StatusQueue.ReportStatus("Error occurred while saving script: " + ex.Message));
                                                                                                                       return false;
                                                                                                                   }
                                                                                                                   return true;
                                                                                                               }));
            }
        }

        /// <summary>
        /// Saves the feature-track replay to a file; when onlySelected is true the call writes only
        /// the selected blocks and skips the initial model file and the parameters part.
        /// </summary>
        public bool SaveReplay(string name, IFeatureTrackEnvironment environment, bool onlySelected = false)
        {
            while (true)
            {
                return Session.Current.ScriptingContext.TryRunTemporarySwitch(environment, () =>
                                                                              {
                                                                                  try
                                                                                  {
                                                                                      // FileMode.Create overwrites an existing file of the
                                                                                      // same name.
                                                                                      using (Package package = Package.Open(name, FileMode.Create))
                                                                                      {
                                                                                          // saveInit is the inverse of onlySelected, so a full
                                                                                          // save embeds the initial model while a
                                                                                          // selection-only save never does.
                                                                                          SaveReplayContent(package, Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager, !onlySelected, onlySelected);
                                                                                      }
                                                                                      return true;
                                                                                  }
                                                                                  catch (IOException ex)
                                                                                  {
                                                                                      ScriptHelper.ExecuteAllOnMainThread(() => Session.Current.StatusQueue.ReportStatus("Error occurred while saving script: " + ex.Message));
                                                                                      return false;
                                                                                  }
                                                                              });
            }
        }

        /// <summary>
        /// Chooses the format from the file extension: package formats for .scscript/.dscript and
        /// .screplay, plain text for anything else.
        /// </summary>
        public bool SaveFile(string name, string code, Dictionary<string, object> attributes, IScriptEnvironment environment = null, bool force = false)
        {
            while (true)
            {
                var data = code;
                var ext = Path.GetExtension(name);
                // A null environment falls back to whatever is active at call time, before the
                // switch happens.
                environment = environment ?? Session.Current.ScriptingContext.ActiveEnvironment;
                return Session.Current.ScriptingContext.TryRunTemporarySwitch(environment,
                                                                              () =>
                                                                              {
                                                                                  // Extension checks are ordinal and case-sensitive,
                                                                                  // so "X.SCSCRIPT" does not match and falls through
                                                                                  // to the plain-text path.
                                                                                  if (ext.Equals(".scscript", StringComparison.Ordinal)
                                                                                      || ext.Equals(".dscript", StringComparison.Ordinal))
                                                                                      return SaveSCScript(name, code, attributes, environment);
                                                                                  // Replay saves ignore code and attributes and
                                                                                  // serialize the feature-track manager's blocks
                                                                                  // instead.
                                                                                  if (ext == ".screplay")
                                                                                  {

                                                                                      try
                                                                                      {
                                                                                          using (Package package = Package.Open(name, FileMode.Create))
                                                                                          {
                                                                                              SaveReplayContent(package, Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager);
                                                                                              ((IScriptEnvironmentBase)Session.Current.ScriptingContext.FeatureTrackEnvironment).FilePath = name;
                                                                                          }
                                                                                          return true;
                                                                                      }
                                                                                      catch (IOException ex)
                                                                                      {
                                                                                          ScriptHelper.ExecuteAllOnMainThread(() => Session.Current.StatusQueue.ReportStatus("Error occurred while saving script: " + ex.Message));
                                                                                          return false;
                                                                                      }

                                                                                  }
                                                                                  try
                                                                                  {
                                                                                      // Unless forced, plain-text saving is refused when
                                                                                      // the text uses script objects, because a plain text
                                                                                      // file has no parts to store them in.
                                                                                      if (!force)
                                                                                      {
                                                                                          var usedObjects = environment.Document.Manager.GetUsedScriptObjects(data);
                                                                                          if (usedObjects != null && usedObjects.Count > 0)
                                                                                          {
                                                                                              // Lists at most ten object names, one per line; with
                                                                                              // 12 used objects the message shows the first ten
                                                                                              // names followed by a line "...".
                                                                                              var list = usedObjects.Take(10)
                                                                                                                    .Aggregate(string.Empty, (acc, s) => acc + "\n" + s.Name);
                                                                                              if (usedObjects.Count > 10) list += "\n...";
                                                                                              // The heading resource differs depending on which
                                                                                              // application flavour is running.
                                                                                              string header = ApplicationHelper.Instance.IsDisco ? Properties.Resources.ErrorMetaDataDisco : Properties.Resources.ErrorMetaDataSC;
                                                                                              string fullString = header + "\n\n" + Properties.Resources.MetadataVariable + list;
                                                                                              // The message box shows only the heading, while the
                                                                                              // status queue gets the heading plus the list of
                                                                                              // objects.
                                                                                              UIMessageBox.Show(header, MessageBoxIcon.Error);
                                                                                              ScriptHelper.ExecuteAllOnMainThread(() => Session.Current.StatusQueue.ReportStatus(fullString));
                                                                                              return false;
                                                                                          }
                                                                                      }
                                                                                      // append is false, so an existing file is
                                                                                      // overwritten rather than extended.
                                                                                      using (var streamWriter = new StreamWriter(name, false))
                                                                                      {
                                                                                          streamWriter.Write(data);
                                                                                      }
                                                                                  }
                                                                                  catch (IOException ex)
                                                                                  {
                                                                                      ScriptHelper.ExecuteAllOnMainThread(() =>
                                                                                                                          Session.Current.StatusQueue.ReportStatus("Error occurred while saving script: " + ex.Message));
                                                                                      return false;
                                                                                  }
                                                                                  ((IScriptEnvironmentBase)environment).FilePath = name;
                                                                                  return true;
                                                                              });
            }
        }

        /// <summary>
        /// Reads a script's text and API level without loading it into an editor; package files are
        /// read with readAll false, so smart variables and other parts are not loaded.
        /// </summary>
        public string ReadFile(string fileName, out Dictionary<string, object> attributes, out ScriptingContext.Api.IApiContext api, IScriptEnvironment environment = null)
        {
            while (true)
            {
                string file = string.Empty;
                // The out values are assigned up front so every return path, including the error
                // paths, hands back an empty dictionary and the default API context.
                attributes = new Dictionary<string, object>();
                api = ScriptAPIContextManager.Instance.Context.DefaultApiContext;
                // environment is only used by the package branch; the other branches ignore it.
                environment = environment ?? Session.Current.ScriptingContext.ActiveEnvironment;
                var ext = Path.GetExtension(fileName);
                try
                {
                    switch (ext)
                    {
                        case ".dscript":
                        case ".scscript":
                            // OpenSCScript with readAll false returns the raw /_script text and
                            // does not call SetApi on the environment.
                            return OpenSCScript(fileName, out attributes, out api, environment, false);
                        case ".screplay":
                            // Package.Open returns a ZipPackage, so the cast keeps the object;
                            // LoadReplay handles a null package by returning true.
                            using (var zip = Package.Open(fileName, FileMode.Open, FileAccess.Read) as ZipPackage)
                            {
                                // With readAll false the replay loader still creates a new
                                // feature-track document and applies the API level and version
                                // map, so this call changes the feature-track environment even
                                // though it returns no text.
                                LoadReplay(zip, Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager, out api, false);
                            }
                            // Replays have no script text, so an empty string is returned after a
                            // successful load.
                            return file;
                    }
                    try
                    {
                        // A file named exactly "_script" is treated as an unpacked package folder:
                        // the whole directory is zipped into a temporary .scscript and read
                        // through the package path.
                        if (Path.GetFileName(fileName) == "_script")
                        {
                            // GetTempFileName creates a zero-byte file; ChangeExtension then gives
                            // a sibling path with the .scscript extension, and both are removed in
                            // the finally block.
                            var tempFile = Path.GetTempFileName();
                            var tempZipLocation = Path.ChangeExtension(tempFile, "scscript");
                            try
                            {
                                System.IO.Compression.ZipFile.CreateFromDirectory(Path.GetDirectoryName(fileName), tempZipLocation);
                                file = OpenSCScript(tempZipLocation, out attributes, out api, environment, false);
                            }
                            finally
                            {
                                File.Delete(tempZipLocation); //Get rid of it after
                                File.Delete(tempFile);
                            }
                            return file;
                        }
                        file = File.ReadAllText(fileName);
                        // Looks for ScriptHelper.StartLine followed by exactly two digits; for a
                        // match ending in "21", the substring after the start line gives 21 and
                        // the API context for level 21 is used.
                        var match = Regex.Match(file, ScriptHelper.StartLine + "[0-9][0-9]");
                        // Without a matching header the default API context assigned at the top is
                        // kept.
                        if (match.Success)
                        {
                            var version = int.Parse(match.Value.Substring(ScriptHelper.StartLine.Length));
                            api = ScriptAPIContextManager.GetContext(version);
                        }
                    }
                    catch (IOException ex)
                    {
                        // I/O failures while reading text report a status message and return an
                        // empty script.
                        Session.Current.StatusQueue.ReportStatus("Error while opening script: " + ex.Message);
                        return string.Empty;
                    }
                    return file;
                }
                catch (Exception ex)
                {
                    Session.Current.StatusQueue.ReportStatus("Error while opening script: " + ex.Message);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Adds the blocks of a replay file after the current feature track instead of replacing
        /// it; the result comes from InsertReplayV1.
        /// </summary>
        public bool InsertReplayFile(string fileName, IFeatureTrackEnvironment environment)
        {
            return Session.Current.ScriptingContext.TryRunTemporarySwitch(environment, () =>
                                                                          {
                                                                              using (var zip = Package.Open(fileName, FileMode.Open, FileAccess.Read) as ZipPackage)
                                                                              {
                                                                                  string name = null;
                                                                                  // Files stored directly in the custom script folder
                                                                                  // have their name, without extension, used as the
                                                                                  // title of the first group block; the comparison is
                                                                                  // an exact string match of directory paths.
                                                                                  if (FeatureTrackToolManager.Instance.CustomScriptDir == Path.GetDirectoryName(fileName))
                                                                                      name = Path.GetFileNameWithoutExtension(fileName);
                                                                                  return InsertReplayV1(zip, Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager, name, null);
                                                                              }
                                                                          });
        }

        /// <summary>
        /// Loads a script or replay into an environment so it can be edited or run, replacing
        /// whatever document it held.
        /// </summary>
        public bool OpenFile(string fileName, out Dictionary<string, object> attributes, IScriptEnvironment environment = null)
        {
            while (true)
            {
                // The lambda cannot assign the attributes out parameter directly, because C#
                // lambdas cannot capture out parameters, so it fills this local and the value is
                // copied out after the switch.
                Dictionary<string, object> tempAttributes = null;
                environment = environment ?? Session.Current.ScriptingContext.ActiveEnvironment;
                bool success = Session.Current.ScriptingContext.TryRunTemporarySwitch(environment,
                                                                                      () =>
                                                                                      {
                                                                                          // Recording is turned off on the environment being
                                                                                          // loaded so the load itself is not recorded into the
                                                                                          // script.
                                                                                          Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled = false;
                                                                                          string file = string.Empty;
                                                                                          // The path is assigned before loading starts, so it
                                                                                          // holds fileName even when the load then fails.
                                                                                          environment.FilePath = fileName;
                                                                                          ScriptingContext.Api.IApiContext api;
                                                                                          var ext = Path.GetExtension(fileName);
                                                                                          try
                                                                                          {
                                                                                              switch (ext)
                                                                                              {
                                                                                                  case ".dscript":
                                                                                                  case ".scscript":
                                                                                                      // The package branch clears the environment's
                                                                                                      // document before smart variables are loaded into
                                                                                                      // it.
                                                                                                      Session.Current.ScriptingContext.ActiveEnvironment.CreateNewDocument();

                                                                                                      string script = OpenSCScript(fileName, out tempAttributes, out api, environment);
                                                                                                      // A null script means no text could be read, and the
                                                                                                      // open is reported as failed.
                                                                                                      if (script == null) return false;
                                                                                                      environment.SetScript(script);
                                                                                                      return true;
                                                                                                  case ".screplay":
                                                                                                      using (var zip = Package.Open(fileName, FileMode.Open, FileAccess.Read) as ZipPackage)
                                                                                                      {
                                                                                                          // Replays go to the feature-track manager; the
                                                                                                          // return value is whatever LoadReplay reports.
                                                                                                          return LoadReplay(zip, Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager, out api);
                                                                                                      }
                                                                                              }
                                                                                              try
                                                                                              {
                                                                                                  if (Path.GetFileName(fileName) == "_script")
                                                                                                  {
                                                                                                      var tempFile = Path.GetTempFileName();
                                                                                                      var tempZipLocation = Path.ChangeExtension(tempFile, "scscript");
                                                                                                      bool opened;
                                                                                                      try
                                                                                                      {
                                                                                                          System.IO.Compression.ZipFile.CreateFromDirectory(Path.GetDirectoryName(fileName), tempZipLocation);
                                                                                                          // Opens the temporary zip through this same method,
                                                                                                          // so it goes through the package branch with the
                                                                                                          // same environment and fills tempAttributes.
                                                                                                          opened = OpenFile(tempZipLocation, out tempAttributes, environment);
                                                                                                      }
                                                                                                      finally
                                                                                                      {
                                                                                                          File.Delete(tempZipLocation); //Get rid of it after
                                                                                                          File.Delete(tempFile);
                                                                                                      }
                                                                                                      return opened;
                                                                                                  }
                                                                                                  // Plain-text files also get a fresh document before
                                                                                                  // the text is set.
                                                                                                  environment.CreateNewDocument();
                                                                                                  file = File.ReadAllText(fileName);
                                                                                                  var match = Regex.Match(file, ScriptHelper.StartLine + "[0-9][0-9]");
                                                                                                  if (match.Success)
                                                                                                  {
                                                                                                      // SetApi is called only when a two-digit version
                                                                                                      // header is found; otherwise the environment keeps
                                                                                                      // its current API.
                                                                                                      api = ScriptAPIContextManager.GetContext(int.Parse(match.Value.Substring(ScriptHelper.StartLine.Length)));
                                                                                                      environment.SetApi(api);
                                                                                                  }
                                                                                              }
                                                                                              catch (IOException ex)
                                                                                              {
                                                                                                  Session.Current.StatusQueue.ReportStatus("Error while opening script: " + ex.Message);
                                                                                                  return false;
                                                                                              }
                                                                                              // ProcessIndent is applied to plain text before
                                                                                              // SetScript; the package path already applied it
                                                                                              // inside OpenSCScript.
                                                                                              environment.SetScript(environment.ProcessIndent(file));
                                                                                              return true;
                                                                                          }
                                                                                          catch (Exception ex)
                                                                                          {
                                                                                              // Any exception other than IOException in the text
                                                                                              // branch is reported here and the open returns
                                                                                              // false.
                                                                                              Session.Current.StatusQueue.ReportStatus("Error while opening script: " + ex.Message);
                                                                                          }
                                                                                          return false;
                                                                                      });
                // Copies the attributes collected inside the lambda, which stay null for replays
                // and plain text.
                attributes = tempAttributes;
                return success;
            }
        }

        /// <summary>
        /// Inserts the blocks of an in-memory replay into the feature-track editor's track; nothing
        /// happens when no document is open.
        /// </summary>
        public void LoadReplay(byte[] blocks, Dictionary<string, IEvaluation> evalMap)
        {
            while (true)
            {
                if (InteractionWindow.ActiveWindow.Document == null)
                    return;
                // All work is done on the main thread because it changes editor view models and
                // session commands.
                ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    var environment = FeatureTrackEditorViewModel.Instance.FeatureTrackEnvironment;
                    var manager = environment.FeatureTrackManager;
                    Session.Current.ScriptingContext.TryRunTemporarySwitch(environment,
                    () =>
                    {
                        using (var stream = new MemoryStream(blocks))
                        {
                            // The byte array is opened read-only as a package; InsertReplayV1
                            // reads its parts directly.
                            var package = Package.Open(stream, FileMode.Open, FileAccess.Read);
                            // A second switch makes the session's current feature-track
                            // environment active before inserting; if insertion fails, the
                            // enclosing command is left running.
                            if (!Session.Current.ScriptingContext.TryRunTemporarySwitch(
                                                                                        Session.Current.ScriptingContext.FeatureTrackEnvironment,
                                                                                        () => InsertReplayV1(package, manager, null, evalMap))) return;
                            // When exactly one command is open, it is ended without its two flags
                            // set once the blocks are inserted.
                            if (Session.Current.NestingLevel == 1)
                            {
                                var name = Session.Current.CurrentCommand.Name;
                                Session.Current.EndCommand(false, false);
                            }
                        }
                    });
                });
                return;
            }
        }


        /// <summary>
        /// Replaces the editor's feature track with the replay in blocks, runs it through
        /// LoadAndRun, and then tears the feature-track environment down; returns whether both the
        /// load and the run succeeded.
        /// </summary>
        public bool LoadRunReplay(byte[] blocks, Dictionary<string, IEvaluation> evalMap)
        {
            while (true)
            {
                if (InteractionWindow.ActiveWindow.Document == null)
                    return false;
                // Written from inside the main-thread lambda and read after it returns.
                bool success = false;
                ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    var environment = FeatureTrackEditorViewModel.Instance.FeatureTrackEnvironment;
                    var manager = environment.FeatureTrackManager;
                    Session.Current.ScriptingContext.TryRunTemporarySwitch(environment,
                    () =>
                    {
                        using (var stream = new MemoryStream(blocks))
                        {
                            var package = Package.Open(stream, FileMode.Open, FileAccess.Read);
                            // Uses the private LoadReplay with readAll true, so parameters, blocks
                            // and smart variables are all loaded, with evalMap applied to version
                            // 2 smart variables.
                            success = Session.Current.ScriptingContext.TryRunTemporarySwitch(Session.Current.ScriptingContext.FeatureTrackEnvironment,
                                                                                             () => LoadReplay(package, manager, out var api, evalMap: evalMap));
                            if (!success) return;
                            string name = null;
                            // An enclosing command at nesting level 1 is ended before the run and
                            // its name kept so the same command can be started again afterwards.
                            if (Session.Current.NestingLevel == 1)
                            {
                                name = Session.Current.CurrentCommand.Name;
                                Session.Current.EndCommand(false, false);
                            }
                            try
                            {
                                // A null manager counts as a failed run.
                                success = manager?.LoadAndRun(true) ?? false;
                            }
                            catch (Exception)
                            {
                                // On an exception during the run the ended command is started
                                // again under its saved name before the exception is rethrown.
                                if (name != null)
                                {
                                    Session.Current.StartCommand(name, false, false);
                                }
                                throw;
                            }
                            finally
                            {
                                // The environment is closed on every path, and a command is
                                // started again only if no command is open at that point; name is
                                // null here when none was ended.
                                Session.Current.ScriptingContext.CloseEnvironment(environment);
                                if (Session.Current.NestingLevel == 0)
                                {
                                    Session.Current.StartCommand(name, false, false);
                                }
                            }
                        }
                    });
                });
                // Clears the session's feature-track environment and, if a feature-track
                // environment is still active, makes the scripting environment active, or the
                // standalone one when there is none.
                Session.Current.ScriptingContext.FeatureTrackEnvironment = null;
                if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                {
                    Session.Current.ScriptingContext.ActiveEnvironment = (IScriptEnvironment)Session.Current.ScriptingContext.ScriptingEnvironment ?? Session.Current.ScriptingContext.StandAloneEnvironment;
                }
                return success;
            }
        }


        /// <summary>
        /// Loads a replay package as the current feature track and rebuilds a hidden trailing
        /// simulation block as a fresh visible one.
        /// </summary>
        public bool OpenReplay(ZipPackage zip, IFeatureTrackBlockManager manager, out ScriptingContext.Api.IApiContext api)
        {
            while (true)
            {
                // Needed because the lambda cannot assign the api out parameter; the value is
                // copied out after the switch.
                ScriptingContext.Api.IApiContext tempApi = null;
                var result = Session.Current.ScriptingContext.TryRunTemporarySwitch(Session.Current.ScriptingContext.FeatureTrackEnvironment, () => LoadReplay(zip, manager, out tempApi));
                api = tempApi;
                var ftm = Session.Current?.ScriptingContext?.FeatureTrackEnvironment?.FeatureTrackManager as IOblaLioFeatureTrackManager;
                var lastLoaded = ftm?.ActiveBlock;
                if (result)
                {
                    // Only runs after a successful load and only when the active block is a hidden
                    // simulation block.
                    if (lastLoaded is IFeatureTrackSimulationBlockViewModel last && last.Hidden)
                    {
                        // The hidden block's predecessor is taken before removal so the new block
                        // can be inserted in the same place.
                        var lastPrev = last.PreviousBlock;
                        // Removes the hidden block through the block action so the manager's
                        // structure stays consistent.
                        new RemoveBlockAction(lastLoaded, last.Block, ftm, ftm.Context).Apply();
                        // If the factory cannot create a "Simulation" block, the hidden one is
                        // still removed and nothing replaces it.
                        if (ftm.Context.BlockFactory.TryCreateSimulationBlock("Simulation", out var newBlock, out var newScript))
                        {
                            // Inserts the new simulation block after the previous block and then
                            // marks its run as complete with empty undo steps.
                            new InsertBlockAction(newBlock as IFeatureTrackBlockViewModel, newScript, lastPrev, false, ftm, ftm.Context, true, true).Apply();
                            ((newBlock as IOblaLioFeatureTrackBlockViewModel) as IFeatureTrackUpdateable).OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
                        }
                        // Refreshes the manager whether or not a replacement block was created.
                        ftm.Refresh();
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Loads a whole replay package into manager, choosing the reader by the package's format
        /// version, and then restores the loaded state of the blocks from the start block up to the
        /// first simulation block.
        /// </summary>
        private bool LoadReplay(Package zip, IFeatureTrackBlockManager manager, out ScriptingContext.Api.IApiContext api, bool readAll = true, Dictionary<string, IEvaluation> evalMap = null)
        {
            while (true)
            {
                // The previous FileOpening flag is saved so the finally block restores it; a
                // nested load therefore leaves an outer load's true value in place.
                var oldCorrecting = Session.Current.ScriptingContext.FeatureTrackEnvironment.FileOpening;
                Session.Current.ScriptingContext.FeatureTrackEnvironment.FileOpening = true;

                try
                {
                    api = ScriptAPIContextManager.Instance.Context.DefaultApiContext;
                    // A null package, for example a file that did not open as a ZipPackage, is
                    // treated as an empty successful load with the default API.
                    if (zip == null)
                    {
                        return true;
                    }
                    byte version = 0;
                    // The /_version part holds the format number as text; text that is not a byte,
                    // such as "abc" or "300", is treated as version 1.
                    if (zip.PartExists(new Uri(@"/_version", UriKind.Relative)))
                    {
                        var replayVersion = zip.GetPart(new Uri(@"/_version", UriKind.Relative));
                        using (var reader = new StreamReader(replayVersion.GetStream()))
                        {
                            if (!byte.TryParse(reader.ReadToEnd(), out version))
                                version = 1;
                        }
                    }
                    // Files without /_version are version 0 unless they contain a /_commandInfo
                    // part, which marks them as version 1.
                    if (version == 0 && zip.PartExists(new Uri(@"/_commandInfo", UriKind.Relative)))
                        version = 1;
                    bool success;
                    switch (version)
                    {
                        case 0:
                            success = LoadReplayV0(zip, manager, out api, readAll);
                            break;
                        case 1:
                            success = LoadReplayV1(zip, manager, out api, readAll, evalMap);
                            break;
                        // Any version above 1, such as "2", is rejected and the load reports
                        // false.
                        default:
                            success = false;
                            break;
                    }
                    if (success)
                    {
                        try
                        {
                            // Refresh runs before the walk so the start block and the flattened
                            // chain reflect the blocks just loaded.
                            manager.Refresh(false);
                            var startBlock = (manager as IFeatureTrackManager)?.StartBlock as IOblaLioFeatureTrackBlockViewModel;
                            // Walks forward from the start block over blocks that have not run,
                            // updating each block's undo model from its script state and marking
                            // it not loaded, and stops at the first simulation block or the first
                            // block that has run.
                            while (startBlock != null && startBlock.State == UndoState.NotRan &&
                                   !(startBlock is IFeatureTrackSimulationBlockViewModel))
                            {
                                (startBlock as IFeatureTrackUpdateable).GetUndoState().UpdateModel(startBlock.ScriptState, true);
                                startBlock.Loaded = false;
                                startBlock = startBlock.GetNextBlockFlattened() as IOblaLioFeatureTrackBlockViewModel;
                            }

                            // The simulation block the walk stopped at is marked loaded, its model
                            // state is cleared, its run is completed with empty undo steps, and
                            // its document state is copied to the block before it.
                            if (startBlock is IFeatureTrackSimulationBlockViewModel simBlock)
                            {
                                simBlock.Loaded = true;
                                (simBlock as IFeatureTrackUpdateable).GetUndoState().ClearModelState();
                                (simBlock as IFeatureTrackUpdateable).OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
                                (simBlock.PreviousBlock as IOblaLioFeatureTrackBlockViewModel).DocumentState = (simBlock as IFeatureTrackUpdateable).DocumentState;
                            }
                        }
                        catch (Exception)
                        {
                            /*Don't Care, just older FTs won't show up*/
                        }
                    }
                    return success;
                }
                finally
                {
                    // Restored in finally so an exception during loading never leaves the
                    // environment in file-opening mode.
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.FileOpening = oldCorrecting;
                }
            }
        }

        /// <summary>
        /// Reads a version 0 replay: API level, smart variables, parameters, blocks and an optional
        /// initial model file, always ending with a legacy warning.
        /// </summary>
        private bool LoadReplayV0(Package zip, IFeatureTrackBlockManager manager, out ScriptingContext.Api.IApiContext api, bool readAll = true)
        {
            while (true)
            {
                // The default API is used when the package has neither /_api nor /_apiVersion.
                api = ScriptAPIContextManager.Instance.Context.DefaultApiContext;

                // Starts from a fresh feature-track document before anything is loaded into it.
                Session.Current.ScriptingContext.FeatureTrackEnvironment.CreateNewDocument();
                PackagePart part;
                // /_api takes precedence over /_apiVersion; text that is not a number becomes
                // ScriptHelper.MaxApiVersion.
                if (zip.PartExists(new Uri(@"/_api", UriKind.Relative)))
                {
                    part = zip.GetPart(new Uri(@"/_api", UriKind.Relative));
                    using (var reader = new StreamReader(part.GetStream()))
                    {
                        if (!int.TryParse(reader.ReadToEnd(), out var apiLevel))
                            apiLevel = ScriptHelper.MaxApiVersion;
                        // In the Disco flavour levels below 20 are raised to 20 with an
                        // informational message, so "12" loads as 20.
                        if (apiLevel < 20 && ApplicationHelper.Instance.IsDisco)
                        {
                            ApplicationManager.Application.ReportStatus("Updated older api version to V20", StatusMessageType.Information, null);
                            apiLevel = 20;
                        }
                        api = ScriptAPIContextManager.GetContext(apiLevel);
                        Session.Current.ScriptingContext.FeatureTrackEnvironment.SetApi(api);
                    }
                }
                else if (zip.PartExists(new Uri(@"/_apiVersion", UriKind.Relative)))
                {
                    part = zip.GetPart(new Uri(@"/_apiVersion", UriKind.Relative));
                    using (var reader = new StreamReader(part.GetStream()))
                    {
                        if (!int.TryParse(reader.ReadToEnd(), out var apiLevel))
                            apiLevel = ScriptHelper.MaxApiVersion;
                        if (apiLevel < 20 && ApplicationHelper.Instance.IsDisco)
                        {
                            ApplicationManager.Application.ReportStatus("Updated older api version to V20", StatusMessageType.Information, null);
                            apiLevel = 20;
                        }
                        // Levels from /_apiVersion are raised to at least 16 after the Disco
                        // check: "12" becomes 16 outside Disco and 20 inside it.
                        api = ScriptAPIContextManager.GetContext(Math.Max(apiLevel, 16));
                        Session.Current.ScriptingContext.FeatureTrackEnvironment.SetApi(api);
                    }
                }
                // readAll false stops after the API level has been applied.
                if (!readAll) return true;
                try
                {
                    List<IPersistedScriptObject> usedObjs = null;
                    // Referenced objects are only loaded when a /_userScriptObjects part also
                    // exists, because they are passed to the manager inside that branch.
                    if (zip.PartExists(new Uri(@"/_referencedScriptObjects", UriKind.Relative)))
                    {
                        part = zip.GetPart(new Uri(@"/_referencedScriptObjects", UriKind.Relative));

                        var scriptSerializer = new DataContractSerializer(typeof(List<IPersistedScriptObject>), null, int.MaxValue,false, false, null, new OblaLio.Commands.ScriptObject.ScriptObjectTypeResolver());

                        usedObjs = scriptSerializer.ReadObject(part.GetStream()) as List<IPersistedScriptObject>;

                    }
                    if (zip.PartExists(new Uri(@"/_userScriptObjects", UriKind.Relative)))
                    {
                        part = zip.GetPart(new Uri(@"/_userScriptObjects", UriKind.Relative));

                        var scriptSerializer = new DataContractSerializer(typeof(List<IScriptObject>), null, int.MaxValue, false, false, null, new OblaLio.Commands.ScriptObject.ScriptObjectTypeResolver());

                        List<IScriptObject> userObjs = (List<IScriptObject>)scriptSerializer.ReadObject(part.GetStream());
                        if (usedObjs != null)
                        {
                            Session.Current.ScriptingContext.FeatureTrackEnvironment.Document.Manager.LoadInternalObjects(usedObjs);
                        }
                        // User objects are loaded with renaming; the rename map is discarded here.
                        Session.Current.ScriptingContext.FeatureTrackEnvironment.Document.Manager.LoadObjectsWithRename(userObjs, out _);

                    }

                    if (zip.PartExists(new Uri(@"/_parameters", UriKind.Relative)))
                    {
                        part = zip.GetPart(new Uri(@"/_parameters", UriKind.Relative));
                        Stream partStream = part.GetStream();
                        // The byte 0 tells the file manager to read the parameters in the version
                        // 0 layout.
                        manager.FileManager.DeserializeParameters(partStream, (byte)0);
                        partStream.Close();
                    }
                    //wait for parameters to load.
                    while (Session.Current.ScriptingContext.FeatureTrackEnvironment.Interpreter?.IsInitializing ?? false)
                    {
                        Thread.Sleep(10);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // GetPart throws when /_replay is missing; the catch below then reports it
                    // with the smart-variable message and the load still returns true.
                    part = zip.GetPart(new Uri(@"/_replay", UriKind.Relative));
                    Stream replayStream = part.GetStream();
                    manager.FileManager.DeserializeBlocks(replayStream, (byte)0);

                    replayStream.Close();

                    if (zip.PartExists(new Uri(@"/_initFile", UriKind.Relative)))
                    {
                        part = zip.GetPart(new Uri(@"/_initFile", UriKind.Relative));
                        // The embedded model is copied to a temporary file, and an open command
                        // for it is generated as the start block's script.
                        string tempFile = manager.FileManager.CopyInitialFile(part.GetStream());
                        if ((manager as IFeatureTrackManager)?.StartBlock is IOblaLioFeatureTrackBlockViewModel start)
                        {
                            var importer = new FeatureTrackOpenCommandInitializer(tempFile);
                            Session.Current.ScriptingContext.ScriptRecordManager.GenerateScript(importer);
                            // The start block is given the generated script, marked as run with
                            // empty undo steps, and its undo model is set from its script state.
                            start.Block.__TrySetScript(importer.Script, true, true, (manager as IOblaLioFeatureTrackManager)?.Context);
                            (start as IFeatureTrackUpdateable).OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), false);
                            (start as IFeatureTrackUpdateable).GetUndoState().UpdateModel(start.ScriptState, true);
                        }
                    }
                    // The warning is shown for every version 0 file that loads without an
                    // exception.
                    ApplicationManager.Application.ReportStatus("Legacy Feature Tracks detected, full migration is not supported.  Feature Tracks may not function properly", StatusMessageType.Warning, null);
                }
                catch (Exception ex)
                {
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.ErrorMessage("Smart Variables did not load correctly: " + ex.Message);
                }
                // Returns true even when the catch ran, so callers cannot tell a partial load from
                // a full one.
                return true;
            }
        }

        /// <summary>
        /// Inserts a version 1 replay's blocks after the top-level ancestor of the active block
        /// without clearing the existing track; returns false only when the manager types do not
        /// support insertion.
        /// </summary>
        private bool InsertReplayV1(Package zip, IFeatureTrackBlockManager manager, string name, Dictionary<string, IEvaluation> evalSwap)
        {
            while (true)
            {
                try
                {
                    // A missing or non-numeric /_smartVariableVersion part means version 1.
                    int smartVariableVersion = 1;
                    if (zip.PartExists(new Uri(@"/_smartVariableVersion", UriKind.Relative)))
                    {
                        var smartReplayVersion = zip.GetPart(new Uri(@"/_smartVariableVersion", UriKind.Relative));
                        using (var reader = new StreamReader(smartReplayVersion.GetStream()))
                        {
                            if (!int.TryParse(reader.ReadToEnd(), out smartVariableVersion))
                                smartVariableVersion = 1;
                        }
                    }
                    var tempReplaceMap = new Dictionary<string, string>();
                    var tempGuidMap = new Dictionary<Guid, Guid>();
                    // Version 2 fills tempReplaceMap with old-to-new names and tempGuidMap with
                    // old-to-new ids for objects that clash with existing ones; version 1 leaves
                    // both maps empty.
                    if (smartVariableVersion == 2)
                    {
                        LoadSmartVariables2(zip,
                            Session.Current.ScriptingContext.FeatureTrackEnvironment.Document.Manager,
                            Session.Current.ScriptingContext.ActiveContext.ScriptObjectTracker, out tempReplaceMap,
                            out tempGuidMap, evalSwap);
                    }
                    else
                    {
                        LoadSmartVariables1(zip,
                            Session.Current.ScriptingContext.FeatureTrackEnvironment.Document.Manager,
                            Session.Current.ScriptingContext.ActiveContext.ScriptObjectTracker);
                    }
                    // Waits, pumping UI messages, until the interpreter has finished initializing
                    // before blocks are read.
                    while (Session.Current.ScriptingContext.FeatureTrackEnvironment.Interpreter?.IsInitializing ?? false)
                    {
                        Thread.Sleep(10);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    var part = zip.GetPart(new Uri(@"/_replay", UriKind.Relative));
                    var replayStream = part.GetStream();
                    // Only FeatureTrackFileManager can build blocks from a stream without
                    // replacing the track, so any other file manager makes the insert fail.
                    if (!(manager.FileManager is FeatureTrackFileManager fileManager))
                        return false;
                    // The rename and id maps are applied while the blocks are built, so inserted
                    // blocks refer to the renamed smart variables.
                    var blocks = fileManager.GetBlocksFromStream(replayStream, tempReplaceMap, tempGuidMap);
                    replayStream.Close();
                    // Insertion needs the manager's active block, so any other manager type makes
                    // the insert fail.
                    if (!(manager is IOblaLioFeatureTrackManager oblaLioManager))
                        return false;
                    foreach (var block in blocks)
                    {
                        //set all undo state to ready
                        if (block is IOblaLioFeatureTrackBlockViewModel vmBlock && vmBlock.State == UndoState.NotRan)
                            vmBlock.State = UndoState.Ready;
                    }
                    // Inserted blocks go after the top-level ancestor of the active block, so
                    // inserting while a child block is active still adds at the outer level.
                    var prev = oblaLioManager.ActiveBlock;
                    while (prev.Parent != null)
                        prev = prev.Parent;
                    // The name only renames the first group block; if the replay has no group
                    // block it is ignored.
                    if (name != null)
                    {
                        var firstGroup = blocks.OfType<IOblaLioGroupBlockViewModel>().FirstOrDefault();
                        if (firstGroup != null)
                            firstGroup.Title = name;
                    }

                    // The replay's own start block is dropped, so the track keeps its existing
                    // start block.
                    if (blocks.FirstOrDefault() is IStartBlockViewModel)
                        blocks = blocks.Skip(1).ToList();
                    // If nothing but a start block was in the replay, there is nothing to insert
                    // and the method returns false.
                    if (!(blocks.FirstOrDefault() is IOblaLioFeatureTrackBlockViewModel firstBlock))
                        return false;
                    // The first inserted block is detached from any predecessor read from the file
                    // before being linked into the existing chain.
                    firstBlock.PreviousBlock = null;
                    foreach (var block in blocks)
                    {
                        if (block is IFeatureTrackBlockViewModel blockVm)
                        {
                            // Each block is marked loaded and complete with its model state
                            // cleared, so it counts as already run and its model state is not
                            // reused.
                            blockVm.Loaded = true;
                            block.SetComplete();
                            block.GetUndoState()?.ClearModelState();
                            //when the block has no parent, it need to be inserted into the tree,
                            //otherwise it is child of another block, and it will get added when the parent is added
                            if (block.GetParentBlock() == null)
                            {
                                // Top-level blocks are inserted one after another, each after the
                                // previous one, so their order in the file is kept; child blocks
                                // come along with their parent.
                                InsertBlockCommand.UndoThenExecuteCommand(blockVm, block.Block, prev, false, oblaLioManager);
                                prev = block as IFeatureTrackBlockViewModel;
                            }
                        }
                    }

                    var firstFTBlock = blocks.OfType<IOblaLioFeatureTrackBlockViewModel>().FirstOrDefault();
                    var prevBlocks = firstFTBlock?.GetForwardFlattened(false, false, true)?.ToList();
                }
                catch (Exception ex)
                {
                    // Failures anywhere in the insert are reported through the environment and the
                    // method still returns true.
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.ErrorMessage("Smart Variables did not load correctly: " + ex.Message);
                }
                return true;
            }
        }

        /// <summary>
        /// Reads a version 1 replay: API level, version map, smart variables, parameters, blocks,
        /// images and an optional initial model file, replacing the current feature-track document.
        /// </summary>
        private bool LoadReplayV1(Package zip, IFeatureTrackBlockManager manager, out ScriptingContext.Api.IApiContext api, bool readAll = true, Dictionary<string, IEvaluation> evalMap = null)
        {
            while (true)
            {
                api = ScriptAPIContextManager.Instance.Context.DefaultApiContext;

                // Starts from a fresh feature-track document before anything is loaded into it.
                Session.Current.ScriptingContext.FeatureTrackEnvironment.CreateNewDocument();
                PackagePart part;
                if (zip.PartExists(new Uri(@"/_api", UriKind.Relative)))
                {
                    part = zip.GetPart(new Uri(@"/_api", UriKind.Relative));
                    using (var reader = new StreamReader(part.GetStream()))
                    {
                        if (!int.TryParse(reader.ReadToEnd(), out var apiLevel))
                            apiLevel = ScriptHelper.MaxApiVersion;
                        // Unlike version 0, a level from /_api is used as read with no Disco
                        // adjustment.
                        api = ScriptAPIContextManager.GetContext(apiLevel);
                        Session.Current.ScriptingContext.FeatureTrackEnvironment.SetApi(api);
                    }
                }
                else if (zip.PartExists(new Uri(@"/_apiVersion", UriKind.Relative)))
                {
                    part = zip.GetPart(new Uri(@"/_apiVersion", UriKind.Relative));
                    using (var reader = new StreamReader(part.GetStream()))
                    {
                        if (!int.TryParse(reader.ReadToEnd(), out var apiLevel))
                            apiLevel = ScriptHelper.MaxApiVersion;
                        // In the Disco flavour a /_apiVersion below 20 rejects the file with false
                        // instead of raising the level.
                        if (apiLevel < 20 && ApplicationHelper.Instance.IsDisco)
                            return false;
                        // Other levels are raised to at least 16, so "10" loads with API 16.
                        api = ScriptAPIContextManager.GetContext(Math.Max(apiLevel, 16));
                        Session.Current.ScriptingContext.FeatureTrackEnvironment.SetApi(api);
                    }
                }
                if (zip.PartExists(new Uri(@"/_versionMap", UriKind.Relative)))
                {
                    part = zip.GetPart(new Uri(@"/_versionMap", UriKind.Relative));
                    using (var reader = new StreamReader(part.GetStream()))
                    {
                        // The version map is restored before readAll is checked, so it is applied
                        // even when only headers are read.
                        Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.VersionMap = ReadVersionMap(reader.ReadToEnd());
                    }
                }

                // readAll false stops after the API level and version map.
                if (!readAll) return true;
                try
                {
                    int smartVariableVersion = 1;
                    if (zip.PartExists(new Uri(@"/_smartVariableVersion", UriKind.Relative)))
                    {
                        var smartReplayVersion = zip.GetPart(new Uri(@"/_smartVariableVersion", UriKind.Relative));
                        using (var reader = new StreamReader(smartReplayVersion.GetStream()))
                        {
                            if (!int.TryParse(reader.ReadToEnd(), out smartVariableVersion))
                                smartVariableVersion = 1;
                        }
                    }
                    if (smartVariableVersion == 2)
                    {
                        // Rename and id maps are not needed here because the whole track is being
                        // replaced, so they are discarded.
                        LoadSmartVariables2(zip,
                                            Session.Current.ScriptingContext.FeatureTrackEnvironment.Document.Manager,
                                            Session.Current.ScriptingContext.ActiveContext.ScriptObjectTracker, out _, out _, evalMap);
                    }
                    else
                    {
                        LoadSmartVariables1(zip,
                                            Session.Current.ScriptingContext.FeatureTrackEnvironment.Document.Manager,
                                            Session.Current.ScriptingContext.ActiveContext.ScriptObjectTracker);
                    }
                    if (zip.PartExists(new Uri(@"/_parameters", UriKind.Relative)))
                    {
                        part = zip.GetPart(new Uri(@"/_parameters", UriKind.Relative));
                        var partStream = part.GetStream();
                        // The byte 1 selects the version 1 parameter layout.
                        manager.FileManager.DeserializeParameters(partStream, (byte)1);
                        partStream.Close();
                    }
                    // Called whether or not a parameters part was present.
                    manager.OnParametersLoaded();

                    // Waits, pumping UI messages, until the interpreter has finished initializing
                    // before blocks are read.
                    while (Session.Current.ScriptingContext.FeatureTrackEnvironment.Interpreter?.IsInitializing ?? false)
                    {
                        Thread.Sleep(10);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    part = zip.GetPart(new Uri(@"/_replay", UriKind.Relative));
                    var replayStream = part.GetStream();
                    // Blocks are deserialized in the version 1 layout; a missing /_replay part
                    // throws and ends up in the catch below.
                    manager.FileManager.DeserializeBlocks(replayStream, (byte)1);
                    replayStream.Close();

                    if (zip.PartExists(new Uri(@"/_images", UriKind.Relative)))
                    {
                        part = zip.GetPart(new Uri(@"/_images", UriKind.Relative));
                        var imagesStream = part.GetStream();
                        // Images are optional and loaded after the blocks.
                        manager.FileManager.LoadImages(imagesStream);
                        imagesStream.Close();
                    }
                    if (zip.PartExists(new Uri(@"/_initFile", UriKind.Relative)))
                    {
                        part = zip.GetPart(new Uri(@"/_initFile", UriKind.Relative));
                        // The embedded model is copied to a temporary file, and an open command
                        // for it becomes the start block's script.
                        string tempFile = manager.FileManager.CopyInitialFile(part.GetStream());
                        if ((manager as IFeatureTrackManager)?.StartBlock is IOblaLioFeatureTrackBlockViewModel start)
                        {
                            var importer = new FeatureTrackOpenCommandInitializer(tempFile);
                            Session.Current.ScriptingContext.ScriptRecordManager.GenerateScript(importer);
                            start.Block.__TrySetScript(importer.Script, true, true, (manager as IOblaLioFeatureTrackManager)?.Context);
                            (start as IFeatureTrackUpdateable).OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), false);
                            (start as IFeatureTrackUpdateable).GetUndoState().UpdateModel(start.ScriptState, true);
                            (start as IFeatureTrackUpdateable).OnRunComplete(new EmptyFeatureTrackUndoStep(true),
                                                                             new EmptyFeatureTrackUndoStep(true), false);
                            (start as IFeatureTrackUpdateable).GetUndoState().UpdateModel(start.ScriptState, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is reported through the environment and the method still returns
                    // true.
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.ErrorMessage("Smart Variables did not load correctly: " + ex.Message);
                }
                return true;
            }
        }

        /// <summary>
        /// Loads version 1 smart variables stored as DataContract XML lists and, when a tracker is
        /// given, the command info list.
        /// </summary>
        private static void LoadSmartVariables1(Package zip, IScriptObjectManager manager, IFeatureTrackBlockScriptObjectTracker tracker)
        {
            while (true)
            {
                PackagePart part;

                List<IPersistedScriptObject> usedObjs = null;
                if (zip.PartExists(new Uri(@"/_referencedScriptObjects", UriKind.Relative)))
                {
                    part = zip.GetPart(new Uri(@"/_referencedScriptObjects", UriKind.Relative));
                    // DataContractSerializer with int.MaxValue items and a custom resolver so the
                    // interface-typed list can hold the concrete script object types.
                    var scriptSerializer = new DataContractSerializer(typeof(List<IPersistedScriptObject>), null,int.MaxValue, false, false, null, 
                        new ScriptObjectTypeResolver());

                    usedObjs = scriptSerializer.ReadObject(part.GetStream()) as List<IPersistedScriptObject>;

                }
                if (zip.PartExists(new Uri(@"/_userScriptObjects", UriKind.Relative)))
                {
                    part = zip.GetPart(new Uri(@"/_userScriptObjects", UriKind.Relative));

                    var scriptSerializer = new DataContractSerializer(typeof(List<IScriptObject>), null, int.MaxValue, false, false, null, new OblaLio.Commands.ScriptObject.ScriptObjectTypeResolver());

                    var userObjs = (List<IScriptObject>)scriptSerializer.ReadObject(part.GetStream());
                    // Referenced objects are loaded before the user objects, and only when the
                    // user objects part exists.
                    if (usedObjs != null)
                    {
                        manager.LoadInternalObjects(usedObjs);
                    }
                    // User objects are loaded with renaming and the rename map is discarded.
                    manager.LoadObjectsWithRename(userObjs, out _);

                }
                // Script files pass a null tracker, so command info is only read for replays.
                if (tracker == null)
                    return;

                if (zip.PartExists(new Uri(@"/_commandInfo", UriKind.Relative)))
                {
                    part = zip.GetPart(new Uri(@"/_commandInfo", UriKind.Relative));
                    var scriptSerializer = new DataContractSerializer(typeof(List<IFeatureTrackCommandInfo>), null, int.MaxValue, false, false, null, new OblaLio.Commands.ScriptObject.ScriptObjectTypeResolver());
                    var commandObj = (List<IFeatureTrackCommandInfo>)scriptSerializer.ReadObject(part.GetStream());
                    // Command infos are added to the given tracker.
                    tracker.AddCommandInfo(commandObj);
                }
                return;
            }
        }

        /// <summary>
        /// Loads version 2 smart variables, whose XML parts refer to objects by position in the
        /// /_ids list, giving fresh GUIDs to ids that already exist and returning the id and name
        /// remaps.
        /// </summary>
        private static void LoadSmartVariables2(Package zip, IScriptObjectManager manager, IFeatureTrackBlockScriptObjectTracker tracker, out Dictionary<string, string> smartVarRename, out Dictionary<Guid, Guid> guidMap, Dictionary<string, IEvaluation> evalSwap)
        {
            while (true)
            {
                // Without an /_ids part nothing is loaded, even if other smart-variable parts
                // exist, and both out maps are empty.
                if (!zip.PartExists(new Uri(@"/_ids", UriKind.Relative)))
                {
                    guidMap = new Dictionary<Guid, Guid>();
                    smartVarRename = new Dictionary<string, string>();
                    return;
                }
                var part = zip.GetPart(new Uri(@"/_ids", UriKind.Relative));
                var serializer = new ScriptObjectSerializer();
                Dictionary<Guid, int> idMap = new Dictionary<Guid, int>();
                var guidMapTemp = new Dictionary<Guid, Guid>();
                using (var ms = new MemoryStream())
                {
                    part.GetStream().CopyTo(ms);
                    // /_ids holds comma-separated GUID texts in UTF-8; each text's position in
                    // that list is the integer id used by the other parts.
                    idMap = new UTF8Encoding(true).GetString(ms.ToArray()).Split(',')
                                                  .Select(text =>
                                                          {
                                                              var id = serializer.FromDataTextGuid(text);
                                                              // && binds before ||, so an id is replaced when the
                                                              // manager already has it, or when a feature-track
                                                              // tracker exists and the active context's tracker
                                                              // contains it.
                                                              if (manager.HasId(id) || Session.Current.ScriptingContext?.FeatureTrackEnvironment?.FeatureTrackContext?.ScriptObjectTracker != null && Session.Current.ScriptingContext.ActiveContext.ScriptObjectTracker.ContainsId(id))
                                                                  return (guidMapTemp[id] = Guid.NewGuid());
                                                              return id;
                                                          })
                                                  .Select((v, i) => new {v, i})
                                                  .ToDictionary(g => g.v, g => g.i);
                }
                // The out parameter cannot be assigned inside the lambda, so the collected pairs
                // are copied into it here.
                guidMap = new Dictionary<Guid, Guid>();
                foreach (var pair in guidMapTemp)
                {
                    guidMap[pair.Key] = pair.Value;
                }


                List<IPersistedScriptObject> usedObjs = null;
                if (zip.PartExists(new Uri(@"/_referencedScriptObjects", UriKind.Relative)))
                {
                    part = zip.GetPart(new Uri(@"/_referencedScriptObjects", UriKind.Relative));
                    // The serializer needs the id map to turn the stored positions back into
                    // GUIDs.
                    serializer.IdMap = idMap;
                    var doc = new XmlDocument();
                    doc.Load(part.GetStream());
                    // Objects are parsed from the first child of the document element, the same
                    // element WriteSmartVariables2 produced through GetDoc.
                    usedObjs = ((System.Collections.IEnumerable)serializer.Parse(doc.DocumentElement.FirstChild)).Cast<IPersistedScriptObject>().ToList();


                }
                smartVarRename = new Dictionary<string, string>();
                if (zip.PartExists(new Uri(@"/_userScriptObjects", UriKind.Relative)))
                {
                    part = zip.GetPart(new Uri(@"/_userScriptObjects", UriKind.Relative));
                    // A new serializer is created for each part, all sharing the same id map.
                    serializer = new ScriptObjectSerializer {IdMap = idMap};
                    var doc = new XmlDocument();
                    doc.Load(part.GetStream());
                    var scriptSerializer = ((System.Collections.IEnumerable)serializer.Parse(doc.DocumentElement.FirstChild)).Cast<IScriptObject>().ToList();
                    if (usedObjs != null)
                    {
                        manager.LoadInternalObjects(usedObjs);
                    }
                    // smartVarRename receives the old-to-new names chosen when loaded objects
                    // clash with existing names.
                    manager.LoadObjectsWithRename(scriptSerializer, out smartVarRename);
                    if (evalSwap != null)
                    {
                        // Each loaded smart variable whose recorded moniker is a key in evalSwap
                        // is pointed at an occurrence smart variable for the mapped evaluation;
                        // those without a moniker or without a match are left alone.
                        foreach (var svar in scriptSerializer.OfType<IScriptSmartVariable>())
                        {
                            if (!string.IsNullOrEmpty(svar.RecordedMoniker) &&
                                evalSwap.TryGetValue(svar.RecordedMoniker, out var replacementObj))
                            {
                                var replacementVar = manager.GetCreateOccurrenceSmartVariable(replacementObj);
                                svar.ReplaceOccurenceSmartVariable(replacementVar);
                            }
                        }

                    }

                }

                // Command info is only loaded when a tracker is passed and the part exists.
                if (tracker == null || !zip.PartExists(new Uri(@"/_commandInfo", UriKind.Relative)))
                    return;

                part = zip.GetPart(new Uri(@"/_commandInfo", UriKind.Relative));
                serializer = new ScriptObjectSerializer {IdMap = idMap};
                XmlDocument doc2 = new XmlDocument();
                doc2.Load(part.GetStream());
                var commandObj = ((System.Collections.IEnumerable)serializer.Parse(doc2.DocumentElement.FirstChild)).Cast<IFeatureTrackCommandInfo>()
                                           .ToList();
                // Command infos go to the active context's tracker rather than the tracker
                // argument, which here was only checked for null.
                Session.Current.ScriptingContext.ActiveContext.ScriptObjectTracker.AddCommandInfo(commandObj);
                ((IScriptEnvironmentBase) Session.Current.ScriptingContext.FeatureTrackEnvironment).LoadScriptObjects();
                return;
            }
        }



        /// <summary>
        /// Command that clears the whole undo history when executed; AssociativeImport runs it
        /// after an update so the import cannot be undone step by step.
        /// </summary>
        private class ClearUndo : ICommand, OblaLio.IReplayCommand, ISkipDCMSolveCommand
        {
            public string Name => "Clear Undo";
            public void Prepare() { }
            /// <summary>
            /// Purge(null) is the only work this command does; the other lifecycle methods are
            /// empty.
            /// </summary>
            public void Apply() => UndoManagerBase.Instance.Purge(null);
            public void Complete() { }
            public void Finally(bool succeeded) { }

            /// <summary>
            /// Never assigned, so it always reads false.
            /// </summary>
            public bool IsAborted { get; }
        }

        /// <summary>
        /// Inserts files into the session through InsertManyFilesWrapperCommand and tells the
        /// scripting context about each document that appeared during the insert.
        /// </summary>
        public bool InsertSCDocDocument(ICollection<string> fileNames, OblaLio.Commands.ICommandBinaryData maps = null)
        {
            HashSet<RuntimeDocumentKey> oldIds;
            try
            {
                // Snapshot of the open documents' runtime keys before the insert; if it cannot be
                // taken, no notifications are sent afterwards.
                oldIds = DocManager.Instance.Documents.Select(d => d.RuntimeKey).ToHashSet();
            }
            catch
            {
                oldIds = null;
            }
            // Colours are pasted only when the drawing import option is set to Multiple.
            bool pasteColors = DrawingImportHelper.DrawingImportOption == AutocadDrawingImportOptions.Multiple;
            // maps is used only when it is an ImportFilePersistenceData; any other type becomes
            // null.
            bool ret = Session.Current.ExecuteCommand(new InsertManyFilesWrapperCommand(fileNames.ToArray(), pasteColors, maps as ImportFilePersistenceData, false));
            if (oldIds != null)
            {
                try
                {
                    var ids = DocManager.Instance.Documents.Select(d => d.RuntimeKey).ToHashSet();
                    // Removing the old keys leaves only documents created by the insert.
                    ids.ExceptWith(oldIds);
                    foreach (var id in ids)
                    {
                        var document = DocManager.Instance.GetDocumentByRuntimeKey(id);
                        Session.Current.ScriptingContext.OnScriptOpenFile(document);
                    }
                    // When no new document appeared but the command succeeded, the active window's
                    // document is reported instead; & evaluates both sides, which has no side
                    // effects here.
                    if (!ids.Any() & ret)
                        Session.Current.ScriptingContext.OnScriptOpenFile(InteractionWindow.ActiveWindow.Document);
                }
                catch { }
            }
            return ret;
        }

        /// <summary>
        /// Collects into evals the master of every explicit, non-deleted, non-nominal child
        /// reachable from part, following components into their source parts.
        /// </summary>
        private void FindNewItems(IEvaluation part, ISet<IEvaluation> evals, ISet<IEvaluation> visited)
        {
            while (true)
            {
                // Any null argument ends the walk silently.
                if (visited == null || part == null || evals == null)
                    return;
                var master = part.GetMaster();
                if (master == null) return;
                // visited holds masters, so each master is expanded once and cycles between
                // components cannot recurse forever.
                if (visited.Contains(master))
                {
                    return;
                }

                visited.Add(master);
                foreach (var c in master.GetChildren<IEvaluation>())
                {
                    if (c is IComponent comp)
                    {
                        // A component's source is walked on its own, so items inside referenced
                        // parts are collected too.
                        FindNewItems(comp.Source, evals, visited);
                    }
                    // Implicit, deleted and nominal-body children are neither collected nor
                    // walked.
                    if (c != null && !c.IsImplicit && !c.IsDeleted && !(c is INominalBody))
                    {
                        var cMaster = c.GetMaster();
                        if (cMaster != null)
                        {
                            // The child's master, not the child itself, is collected, and then the
                            // child's own children are walked.
                            evals.Add(cMaster);
                            FindNewItems(c, evals, visited);
                        }
                    }
                }
                return;
            }
        }
        /// <summary>
        /// Writes smart variables in the version 1 layout that LoadSmartVariables1 reads:
        /// DataContract XML lists in maximum-compressed parts; note infos comes before usedObjs
        /// here, the reverse of WriteSmartVariables2.
        /// </summary>
        private static void WriteSmartVariables1(Package package, IEnumerable<IPersistedScriptObject> referencedObjects, List<IFeatureTrackCommandInfo> infos, List<IScriptObject> usedObjs)
        {
            while (true)
            {
                Stream s;
                // CreatePartUri turns the relative name into the absolute part name that the
                // readers look up.
                Uri referencedURI = PackUriHelper.CreatePartUri(new Uri("/_referencedScriptObjects", UriKind.Relative));
                var referencedPart = package.CreatePart(referencedURI, "text/xml", CompressionOption.Maximum);
                s = referencedPart.GetStream();
                var scriptSerializer = new DataContractSerializer(typeof(List<IPersistedScriptObject>), null, int.MaxValue, false, false, null, new ScriptObjectTypeResolver());

                // The referenced objects part is always written, even when the list is empty.
                scriptSerializer.WriteObject(s, referencedObjects.ToList());
                s.Close();
                Uri usedURI = PackUriHelper.CreatePartUri(new Uri("/_userScriptObjects", UriKind.Relative));
                var usedPart = package.CreatePart(usedURI, "text/xml", CompressionOption.Maximum);
                s = usedPart.GetStream();
                scriptSerializer = new DataContractSerializer(typeof(List<IScriptObject>), null,int.MaxValue, false, false, null, new ScriptObjectTypeResolver());

                scriptSerializer.WriteObject(s, usedObjs.ToList());
                s.Close();
                // Script saves pass null infos, so only replays get a /_commandInfo part.
                if (infos != null)
                {
                    Uri commandInfoURI = PackUriHelper.CreatePartUri(new Uri("/_commandInfo", UriKind.Relative));
                    var commandInfoPart = package.CreatePart(commandInfoURI, "text/xml", CompressionOption.Maximum);
                    s = commandInfoPart.GetStream();
                    scriptSerializer = new DataContractSerializer(typeof(List<IFeatureTrackCommandInfo>), null, int.MaxValue,
                                                                  false, false, null, new ScriptObjectTypeResolver());
                    scriptSerializer.WriteObject(s, infos);
                    s.Close();
                }
                return;
            }
        }
        /// <summary>
        /// Writes smart variables in the version 2 layout: one /_ids list of GUIDs and XML parts
        /// that refer to objects by their position in that list.
        /// </summary>
        private static void WriteSmartVariables2(Package package, IEnumerable<IPersistedScriptObject> referencedObjects, List<IScriptObject> usedObjs, List<IFeatureTrackCommandInfo> infos)
        {
            while (true)
            {
                Stream stream;
                byte[] data;
                // Collects every id the parts will mention, from used objects, command infos and
                // referenced objects, without duplicates.
                var used = new HashSet<Guid>();
                foreach (var obj in usedObjs)
                {
                    used.Add(obj.Id);
                }
                if (infos != null)
                {
                    foreach (var info in infos)
                    {
                        used.Add(info.Id);
                    }
                }
                foreach (var obj in referencedObjects)
                {
                    used.Add(obj.Id);
                }
                // With no ids nothing is written, not even /_ids, which also keeps Aggregate from
                // throwing on an empty list; LoadSmartVariables2 then loads nothing.
                if (used.Count == 0) return;
                var usedList = used.ToList();
                // The position in usedList is each GUID's integer id; three GUIDs g0, g1, g2 give
                // {g0:0, g1:1, g2:2} and the text "g0,g1,g2".
                var idMap = usedList.Select((g, i) => new { g, i })
                                 .ToDictionary(x => x.g, x => x.i);
                Uri idPartUri = PackUriHelper.CreatePartUri(new Uri("/_ids", UriKind.Relative));
                // The two-argument CreatePart leaves /_ids uncompressed, unlike the other parts.
                stream = package.CreatePart(idPartUri, "text/plain").GetStream();
                var serializer = new ScriptObjectSerializer();
                var idData = usedList.Select(serializer.ToDataText).Aggregate((acc, s) => acc + "," + s);
                // GetBytes does not emit the UTF-8 preamble, so the part holds only the
                // comma-separated text.
                data = new UTF8Encoding(true).GetBytes(idData);
                stream.Write(data, 0, data.Length);
                stream.Close();

                Uri referencedURI = PackUriHelper.CreatePartUri(new Uri("/_referencedScriptObjects", UriKind.Relative));
                serializer.IdMap = idMap;

                // The serializer gets the id map before data is added so object references are
                // written as positions.
                serializer.AddData(referencedObjects.Cast<IObjectSerializable>().ToList());
                stream = package.CreatePart(referencedURI, "text/plain", CompressionOption.Maximum).GetStream();
                var doc = serializer.GetDoc();
                // Whitespace is preserved so the saved XML is written as the serializer built it.
                doc.PreserveWhitespace = true;
                doc.Save(stream);
                stream.Close();

                Uri usedURI = PackUriHelper.CreatePartUri(new Uri("/_userScriptObjects", UriKind.Relative));
                // A fresh serializer per part keeps each part's document separate while sharing
                // the same id map.
                serializer = new ScriptObjectSerializer {IdMap = idMap};
                serializer.AddData(usedObjs.Cast<IObjectSerializable>().ToList());
                stream = package.CreatePart(usedURI, "text/plain", CompressionOption.Maximum).GetStream();
                doc = serializer.GetDoc();
                doc.PreserveWhitespace = true;
                doc.Save(stream);
                stream.Close();

                // Script saves pass null infos, so only replays get a /_commandInfo part.
                if (infos != null)
                {
                    Uri commandInfoURI = PackUriHelper.CreatePartUri(new Uri("/_commandInfo", UriKind.Relative));
                    serializer = new ScriptObjectSerializer {IdMap = idMap};
                    serializer.AddData(infos.Cast<IObjectSerializable>().ToList());
                    stream = package.CreatePart(commandInfoURI, "text/plain", CompressionOption.Maximum).GetStream();
                    doc = serializer.GetDoc();
                    doc.PreserveWhitespace = true;
                    doc.Save(stream);
                    stream.Close();
                }
                return;
            }
        }

        /// <summary>
        /// Writes one line per version map entry, old GUID and new GUID separated by a space, for
        /// ReadVersionMap to parse.
        /// </summary>
        private string WriteVersionMap(Dictionary<Guid, Guid> map)
        {
            var sb = new StringBuilder();
            foreach (var keyPair in map)
                sb.AppendLine(keyPair.Key + " " + keyPair.Value);
            return sb.ToString();
        }

        /// <summary>
        /// Parses the version map text back into a dictionary of GUID pairs.
        /// </summary>
        private Dictionary<Guid, Guid> ReadVersionMap(string mapText)
        {
            var map = new Dictionary<Guid, Guid>();
            foreach (var line in mapText.Split('\n'))
            {
                // Blank lines, such as the one after the last entry, are skipped.
                if (string.IsNullOrEmpty(line.Trim())) continue;
                var split = line.Split(' ');
                // Lines that do not split into exactly two parsable GUIDs are ignored, and a key
                // seen twice keeps its last value.
                if (split.Length == 2 && Guid.TryParse(split[0], out var guid1) && Guid.TryParse(split[1], out var guid2))
                {
                    map[guid1] = guid2;
                }
            }
            return map;
        }

        /// <summary>
        /// Writes all replay parts into package in the layout LoadReplay/LoadReplayV1 read back;
        /// serialization problems only produce warnings, and the method always returns true when it
        /// does not throw.
        /// </summary>
        private bool SaveReplayContent(Package package, IFeatureTrackBlockManager manager, bool saveInit = true, bool onlySelected = false, bool includeStart = true)
        {
            while (true)
            {
                Uri ourReplayURI = PackUriHelper.CreatePartUri(new Uri("/_version", UriKind.Relative));
                var ourReplayPart = package.CreatePart(ourReplayURI, "text/plain");
                var s = ourReplayPart.GetStream();
                // The format version written is always "1", so files saved here always load
                // through LoadReplayV1.
                byte[] data = new UTF8Encoding(true).GetBytes("1");
                s.Write(data, 0, data.Length);
                s.Close();

                // Selection-only saves omit parameters, so loading such a file keeps whatever
                // parameters the manager already has.
                if (!onlySelected)
                {
                    Uri parametersURI = PackUriHelper.CreatePartUri(new Uri("/_parameters", UriKind.Relative));
                    var parametersPart = package.CreatePart(parametersURI, "text/plain");
                    s = parametersPart.GetStream();
                    if (!manager.FileManager.SerializeParameters(s))
                        Session.Current.StatusQueue.ReportStatus("Problem saving screplay, saved file may not be complete", StatusMessageType.Warning);
                    s.Close();
                }

                Uri replayURI = PackUriHelper.CreatePartUri(new Uri("/_replay", UriKind.Relative));
                var replayPart = package.CreatePart(replayURI, "text/plain");
                s = replayPart.GetStream();
                // onlySelected and includeStart decide which blocks the file manager writes.
                if (!manager.FileManager.SerializeBlocks(s, onlySelected, includeStart))
                    Session.Current.StatusQueue.ReportStatus("Problem saving screplay, saved file may not be complete", StatusMessageType.Warning);

                s.Close();

                Uri ourReplayAPIURI = PackUriHelper.CreatePartUri(new Uri("/_apiVersion", UriKind.Relative));
                var ourReplayAPIPart = package.CreatePart(ourReplayAPIURI, "text/plain");
                s = ourReplayAPIPart.GetStream();
                // The API level comes from the feature-track environment, not from the manager
                // argument.
                data = new UTF8Encoding(true).GetBytes(Session.Current.ScriptingContext.FeatureTrackEnvironment.ApiVersion.ToString());
                s.Write(data, 0, data.Length);
                s.Close();
                
                Uri versionMapURI = PackUriHelper.CreatePartUri(new Uri("/_versionMap", UriKind.Relative));
                var versionMapPart = package.CreatePart(versionMapURI, "text/plain");
                s = versionMapPart.GetStream();
                data = new UTF8Encoding(true).GetBytes(WriteVersionMap(Session.Current.ScriptingContext
                                                                                     .FeatureTrackEnvironment
                                                                                     .FeatureTrackManager
                                                                                     .VersionMap));
                s.Write(data, 0, data.Length);
                s.Close();

                // The start block supplies both the initial model file and the starting point for
                // collecting command infos.
                var start = (manager as IFeatureTrackManager)?.StartBlock as IOblaLioFeatureTrackBlockViewModel;
                if (!onlySelected)
                {
                    if (start?.Block is IScriptBlock startBlock)
                    {
                        try
                        {
                            FileInfo file;
                            try
                            {
                                // The start block's FileName parameter names the initial model; if
                                // it cannot be read, the name "NotFound" is used so the existence
                                // check below fails.
                                file = new FileInfo(startBlock.__GetParameter<string>((manager as IOblaLioFeatureTrackManager).Context, "FileName"));
                            }
                            catch
                            {
                                file = new FileInfo("NotFound");
                            }
                            // The model is embedded only for an existing file whose lower-cased
                            // extension equals the native one and when saveInit is true.
                            if (file.Exists && file.Extension.ToLower() == FileName.GetNativeFileExtension() && saveInit)
                            {
                                Uri initFileURI = PackUriHelper.CreatePartUri(new Uri("/_initFile", UriKind.Relative));
                                using (s = package.CreatePart(initFileURI, "text/plain", CompressionOption.Maximum).GetStream())
                                {
                                    using (var fileStream = file.OpenRead())
                                    {
                                        fileStream.CopyTo(s);
                                    }
                                }

                            }
                        }
                        catch (NotSupportedException) { }

                    }
                }
                var commandInfo = new List<IFeatureTrackCommandInfo>();
                // Used script objects come from the feature-track file manager, limited to
                // selected blocks when onlySelected is true.
                var usedObjs = new List<IScriptObject>(Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackFileManager.GetUsedScriptObjects(onlySelected));
                var usedList = new List<IScriptObject>(usedObjs);
                usedList.AddRange(commandInfo.OfType<IScriptObject>());
                // Walks every block after the start block and collects the command info of
                // read-only script blocks, only selected ones in a selection-only save; with no
                // start block the list stays empty.
                foreach (var block in (start?.GetForwardFlattened(false, false, true).OfType<IOblaLioFeatureTrackBlockViewModel>() ?? new List<IOblaLioFeatureTrackBlockViewModel>()))
                {
                    if (block.Block is IReadonlyScriptBlock rBlock)
                    {
                        if (!onlySelected || block.Selected)
                            commandInfo.Add(rBlock.__CommandInfo);
                    }
                }
                // Referenced objects are those needed by the used objects plus those needed by the
                // command infos, with duplicates removed by Union.
                IEnumerable<IPersistedScriptObject> referencedObjects = Session.Current.ScriptingContext.FeatureTrackEnvironment.Document.Manager.GetAllReferencedObjects(usedList).ToList();
                referencedObjects = referencedObjects.Union(Session.Current.ScriptingContext.FeatureTrackEnvironment.Document.Manager.GetAllReferencedObjects(commandInfo));
                Uri smartVariableVersionURI = PackUriHelper.CreatePartUri(new Uri("/_smartVariableVersion", UriKind.Relative));
                var smartVariableVersionPart = package.CreatePart(smartVariableVersionURI, "text/plain");
                s = smartVariableVersionPart.GetStream();
                // The smart-variable format written follows the manager's setting and decides
                // which writer runs below.
                data = new UTF8Encoding(true).GetBytes(manager.SmartVariableVersion.ToString());
                s.Write(data, 0, data.Length);
                s.Close();
                if (manager.SmartVariableVersion == 2)
                    WriteSmartVariables2(package, referencedObjects, usedObjs, commandInfo);
                else
                    WriteSmartVariables1(package, referencedObjects, commandInfo, usedObjs);
                return true;
            }
        }
        /// <summary>
        /// Writes a .scscript/.dscript package: script text, API level, optional attributes, smart
        /// variables, legacy objects, persistence maps and command binary data, then optionally a
        /// password-protected copy.
        /// </summary>
        private bool SaveSCScript(string name, string script, Dictionary<string, object> attributes, IScriptEnvironment environment)
        {
            while (true)
            {
                // Stays true unless serializing the attributes fails; the package is still written
                // in that case and the method then returns false.
                var attributesSaved = true;
                try
                {
                    using (Package package = Package.Open(name, FileMode.Create))
                    {
                        Uri scriptURI = PackUriHelper.CreatePartUri(new Uri("/_script", UriKind.Relative));
                        // The script is stored as UTF-8 bytes without a preamble in /_script, the
                        // part OpenSCScript requires.
                        var scriptPart = package.CreatePart(scriptURI, "text/plain", CompressionOption.Normal);
                        var s = scriptPart.GetStream();
                        var data = new UTF8Encoding(true).GetBytes(script);
                        s.Write(data, 0, data.Length);
                        s.Close();

                        var apiURI = PackUriHelper.CreatePartUri(new Uri("/_apiVersion", UriKind.Relative));
                        var apiPart = package.CreatePart(apiURI, "text/plain", CompressionOption.Normal);
                        s = apiPart.GetStream();
                        // The API level is taken from the active environment, not from the
                        // environment argument.
                        data = new UTF8Encoding(true).GetBytes(Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion.ToString());
                        s.Write(data, 0, data.Length);
                        s.Close();


                        if (attributes != null)
                        {
                            Uri attributesURI = PackUriHelper.CreatePartUri(new Uri("/_attributes", UriKind.Relative));
                            var attributesPart = package.CreatePart(attributesURI, "text/plain", CompressionOption.Normal);
                            s = attributesPart.GetStream();
                            // Attributes are stored with BinaryFormatter, which OpenSCScript reads
                            // back into a Dictionary<string, object>.
                            var bf = new BinaryFormatter();
                            try
                            {
                                bf.Serialize(s, attributes);
                            }
                            catch (Exception ex)
                            {
                                ScriptHelper.ExecuteAllOnMainThread(() => Session.Current.StatusQueue.ReportStatus("Error occurred while saving script: " + ex.Message));
                                attributesSaved = false;
                            }
                            finally
                            {
                                s.Close();
                            }
                        }
                        Uri smartVariableVersionURI = PackUriHelper.CreatePartUri(new Uri("/_smartVariableVersion", UriKind.Relative));
                        var smartVariableVersionPart = package.CreatePart(smartVariableVersionURI, "text/plain");
                        s = smartVariableVersionPart.GetStream();
                        data = new UTF8Encoding(true).GetBytes(environment.SmartVariableVersion.ToString());
                        s.Write(data, 0, data.Length);
                        s.Close();
                        // Used objects are found by scanning the script text, and the objects they
                        // reference are gathered from them.
                        var usedObjs = new List<IScriptObject>(Session.Current.ScriptingContext.ScriptObjectManager.GetUsedScriptObjects(script));
                        var referencedObjects = Session.Current.ScriptingContext.ScriptObjectManager.GetAllReferencedObjects(usedObjs).ToList();
                        if (environment.SmartVariableVersion == 2)
                            WriteSmartVariables2(package, referencedObjects, usedObjs, null);
                        else
                            WriteSmartVariables1(package, referencedObjects, null, usedObjs);

                        var manager = environment as IScriptEditorEnvironment;
                        // Legacy objects are written only when the environment is a script editor
                        // environment whose document has a legacy manager.
                        if (manager != null && manager.Document.HasLegacyManager)
                        {
                            if (manager?.Document.Manager_Legacy != null)
                            {
                                var userObjects = new List<IScriptObject_Legacy>(manager?.Document.Manager_Legacy.GetUsedScriptObjects(script));
                                var internalObjects = new List<IInternalSmartVariable_Legacy>(InternalSmartVariableResolveManager_Legacy.GetAllInternalSmartVariables(userObjects, manager));
                                Uri internalObjectScriptURI = PackUriHelper.CreatePartUri(new Uri("/_internalScriptObjects", UriKind.Relative));
                                var internalObjectScriptPart = package.CreatePart(internalObjectScriptURI, "text/plain");
                                var internalSerializer = new DataContractSerializer(typeof(List<IInternalSmartVariable_Legacy>),
                                                                                    null, int.MaxValue,
                                                                                    false, false, null, new ScriptObjectTypeResolver_Legacy());
                                string text;
                                using (var stringWriter = new StringWriter())
                                {
                                    using (var xmlWriter = new XmlTextWriter(stringWriter))
                                    {
                                        internalSerializer.WriteObject(xmlWriter, internalObjects.ToList());
                                        // Every "Legacy" in the XML text becomes "V1";
                                        // OpenSCScript replaces "V1" back to "Legacy" before
                                        // deserializing.
                                        text = stringWriter.GetStringBuilder().ToString()
                                            //just to convert the legacy format to the newer format
                                            .Replace("Legacy", "V1");
                                    }
                                }
                                using (var sw = new StreamWriter(internalObjectScriptPart.GetStream()))
                                {
                                    sw.Write(text);
                                }


                                Uri objectScriptURI = PackUriHelper.CreatePartUri(new Uri("/_scriptObjects", UriKind.Relative));
                                var objectScriptPart = package.CreatePart(objectScriptURI, "text/plain");
                                s = objectScriptPart.GetStream();
                                // Serializes the user objects with their own list type and the
                                // legacy type resolver.
                                var scriptSerializer = new DataContractSerializer(userObjects.GetType(), null,
                                                                                  int.MaxValue,
                                                                                  false, false, null, new ScriptObjectTypeResolver_Legacy());

                                string s2;
                                using (var stringWriter = new StringWriter())
                                {
                                    using (var xmlWriter = new XmlTextWriter(stringWriter))
                                    {
                                        scriptSerializer.WriteObject(xmlWriter, userObjects.ToList());
                                        s2 = stringWriter.GetStringBuilder().ToString()
                                            //just to convert the legacy format to the newer format
                                            .Replace("Legacy", "V1");
                                    }
                                }

                                // The text is written through a new stream of the part, after the
                                // one opened for it above.
                                using (var sw = new StreamWriter(objectScriptPart.GetStream()))
                                {
                                    sw.Write(s2);
                                }
                            }

                        }
                        // Each persistence map id gets two parts, Edge_{id} and Face_{id};
                        // OpenSCScript finds them by splitting the part name on '_'.
                        foreach (var mapId in PersistenceMapMgr.Instance.GetIdList())
                        {
                            var maps = PersistenceMapMgr.Instance.TryGetPersistenceMap(mapId);
                            var edgeMap = maps.EdgeMap;
                            var faceMap = maps.FaceMap;
                            var edgeMapFormat = PackUriHelper.CreatePartUri(new Uri(string.Format("Edge_{0}", mapId), UriKind.Relative));
                            var faceMapFormat = PackUriHelper.CreatePartUri(new Uri(string.Format("Face_{0}", mapId), UriKind.Relative));
                            var edgeMappart = package.CreatePart(edgeMapFormat, "application/octet-stream");
                            var faceMappart = package.CreatePart(faceMapFormat, "application/octet-stream");
                            var edgeMappartStream = new BinaryWriter(edgeMappart.GetStream());
                            var faceMappartStream = new BinaryWriter(faceMappart.GetStream());
                            edgeMap.SaveToStream(edgeMappartStream);
                            faceMap.SaveToStream(faceMappartStream);
                        }

                        // Each command binary data item gets a CommandBinaryData_{id} part, which
                        // OpenSCScript restores by the same naming rule.
                        foreach (var cbd in ScriptCommandBinaryDataManager.Instance.GetAllData())
                        {
                             var cbdID = cbd.FilePersistenceId;
                            var cbdFormat = PackUriHelper.CreatePartUri(new Uri(string.Format("CommandBinaryData_{0}", cbdID), UriKind.Relative));
                            var cbdpart = package.CreatePart(cbdFormat, "application/octet-stream");
                            var cbdpartStream = new BinaryWriter(cbdpart.GetStream());
                            cbd.SaveToStream(cbdpartStream);
                        }
                    }
                }
                catch (IOException ex)
                {
                    // Only IOException aborts the save with false; other exceptions propagate.
                    ScriptHelper.ExecuteAllOnMainThread(() => Session.Current.StatusQueue.ReportStatus("Error occurred while saving script: " + ex.Message));
                    return false;
                }
                try
                {
                    // A true bool under the "Protected" key also writes a password-protected copy;
                    // a missing key or a non-bool value does not.
                    if (attributes != null && attributes.ContainsKey("Protected"))
                    {
                        var protectedBool = attributes["Protected"];
                        if (protectedBool is bool)
                        {
                            var protectEnable = (bool)protectedBool;
                            if (protectEnable)
                            {
                                // The protected copy is made from the finished package file, so it
                                // holds the file as just written.
                                SaveSecureScript(name);
                            }
                        }
                    }
                }
                catch (Exception) { throw; }
                ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).FilePath = name;
                // The path is stored on the active environment before returning whether the
                // attributes were saved.
                return attributesSaved;
            }

        }

        /// <summary>
        /// Copies fileName into an encrypted zip in a "secure" folder next to it, without
        /// overwriting earlier copies; returns false when the file does not exist.
        /// </summary>
        private bool SaveSecureScript(string fileName)
        {
            while (true)
            {
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                {
                    return false;
                }

                // The copy is named from the file name without its extension, so "a.scscript"
                // becomes "a.pdscript".
                string scrubbedName = Path.GetFileNameWithoutExtension(fileName);
                string secureDir = Path.Combine(Path.GetDirectoryName(fileName), "secure");
                // Get the unique name
                string uniqueName = Path.Combine(secureDir, scrubbedName + ".pdscript");
                int fileIdx = 1;
                // Picks the first free name: "a.pdscript", then "a(1).pdscript", "a(2).pdscript"
                // and so on.
                while (File.Exists(uniqueName))
                {
                    string tempFileName = string.Format("{0}({1}){2}", scrubbedName, fileIdx++, ".pdscript");
                    uniqueName = Path.Combine(secureDir, tempFileName);
                }

                if (!Directory.Exists(secureDir))
                {
                    Directory.CreateDirectory(secureDir);
                }

                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
                {
                    // The archive password is taken from a static member of ScriptButton.
                    zip.Password = ScriptButton.Pine8I3tuna;
                    // Add the file to the Zip archive's root folder.
                    zip.AddFile(fileName, "").Comment = "Added from source: " + scrubbedName;
                    int fileCount = zip.Count;
                    zip.Comment = string.Format("This archive {0} was created with password by Melmedex Discovery", scrubbedName);
                    // Uses WinZip AES-128 encryption, set before Save so the entry is written
                    // encrypted.
                    zip.Encryption = EncryptionAlgorithm.WinZipAes128;
                    zip.Save(uniqueName);
                }
                return true;
            }
        }

        /// <summary>
        /// Returns a MemoryStream holding s, encoded by StreamWriter's default UTF-8, positioned at
        /// 0 so it can be read at once.
        /// </summary>
        public static Stream GenerateStreamFromString(string s)
        {
            var stream = new MemoryStream();
            // The writer is flushed but not disposed, because disposing it would also close the
            // returned stream; the caller owns the stream.
            var writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }
        /// <summary>
        /// Reads a .scscript/.dscript package and returns its script text; with readAll true it
        /// also applies the API level, smart variables, legacy objects, persistence maps and
        /// command binary data to environment.
        /// </summary>
        private string OpenSCScript(string fileName, out Dictionary<string, object> attributes, out ScriptingContext.Api.IApiContext api, IScriptEnvironment environment, bool readAll = true)
        {
            while (true)
            {
                // Attributes stay null when the package has no /_attributes part or it cannot be
                // read.
                attributes = null;
                string script = null;
                api = ScriptAPIContextManager.Instance.Context.DefaultApiContext;
                using (var zip = Package.Open(fileName, FileMode.Open, FileAccess.Read) as ZipPackage)
                {
                    if (zip != null)
                    {
                        // GetPart throws when /_script is missing, and that exception reaches the
                        // caller.
                        using (var sr = new StreamReader(zip.GetPart(new Uri(@"/_script", UriKind.Relative)).GetStream()))
                        {
                            script = sr.ReadToEnd();
                        }

                        if (zip.PartExists(new Uri(@"/_attributes", UriKind.Relative)))
                        {
                            var s = zip.GetPart(new Uri(@"/_attributes", UriKind.Relative)).GetStream();
                            // A failed attribute read is ignored and leaves attributes null.
                            try
                            {
                                var bf = new BinaryFormatter();
                                attributes = (Dictionary<string, object>)bf.Deserialize(s);
                            }
                            catch { }
                            finally
                            {
                                s.Close();
                            }
                        }
                        // /_api takes precedence; text that is not a number becomes the maximum
                        // API level.
                        if (zip.PartExists(new Uri(@"/_api", UriKind.Relative)))
                        {
                            using (var sr = new StreamReader(zip.GetPart(new Uri(@"/_api", UriKind.Relative)).GetStream()))
                            {
                                if (!int.TryParse(sr.ReadToEnd(), out var apiLevel))
                                    apiLevel = ScriptHelper.MaxApiVersion;
                                api = ScriptAPIContextManager.GetContext(apiLevel);
                                if(readAll) environment.SetApi(api);
                            }
                        }
                        else if (zip.PartExists(new Uri(@"/_apiVersion", UriKind.Relative)))
                        {
                            using (var sr = new StreamReader(zip.GetPart(new Uri(@"/_apiVersion", UriKind.Relative)).GetStream()))
                            {
                                if (!int.TryParse(sr.ReadToEnd(), out var apiLevel))
                                    apiLevel = ScriptHelper.MaxApiVersion;
                                // /_apiVersion levels are raised to at least 16, so "12" becomes
                                // 16; SetApi is only called when loading fully.
                                api = ScriptAPIContextManager.GetContext(Math.Max(apiLevel, 16));
                                if (readAll) environment.SetApi(api);
                            }
                        }
                        // A header-only read returns the raw text without ProcessIndent and
                        // without loading any objects.
                        if (!readAll) return script;
                        try
                        {
                            int smartVariableVersion = 1;
                            if (zip.PartExists(new Uri(@"/_smartVariableVersion", UriKind.Relative)))
                            {
                                using (var sr = new StreamReader(zip.GetPart(new Uri(@"/_smartVariableVersion", UriKind.Relative)).GetStream()))
                                {
                                    if (!int.TryParse(sr.ReadToEnd(), out smartVariableVersion))
                                        smartVariableVersion = 1;
                                }
                            }
                            if (smartVariableVersion == 2)
                            {
                                // Script files pass a null tracker, so no command info is loaded
                                // and the rename maps are discarded.
                                LoadSmartVariables2(zip, environment.Document.Manager, null, out _, out _, null);

                            }
                            else
                            {
                                LoadSmartVariables1(zip, environment.Document.Manager, null);
                            }
                        }
                        catch (Exception ex)
                        {
                            environment.ErrorMessage("Smart Variables did not load correctly: " + ex.Message);
                        }
                        try
                        {
                            List<IInternalSmartVariable_Legacy> internalObjs = null;
                            if (zip.PartExists(new Uri(@"/_internalScriptObjects", UriKind.Relative)))
                            {
                                var part = zip.GetPart(new Uri(@"/_internalScriptObjects", UriKind.Relative));

                                var internalSerializer = new DataContractSerializer(typeof(List<IInternalSmartVariable_Legacy>), null, int.MaxValue, 
                                                                                    false, false, null, new ScriptObjectTypeResolver_Legacy());

                                //This is just to convert old files that have the old class names saved
                                //This is all we need to do, everything else should be handled correctly
                                string text;
                                using (var sr = new StreamReader(part.GetStream()))
                                {
                                    // Turns "V1" back into "Legacy" so old class names match the
                                    // legacy types; every "V1" in the text is replaced.
                                    text = sr.ReadToEnd().Replace("V1", "Legacy");
                                }
                                using (var gen = GenerateStreamFromString(text))
                                {
                                    internalObjs = (List<IInternalSmartVariable_Legacy>)internalSerializer.ReadObject(gen);
                                }
                            }
                            if (zip.PartExists(new Uri(@"/_scriptObjects", UriKind.Relative)))
                            {
                                var part = zip.GetPart(new Uri(@"/_scriptObjects", UriKind.Relative));
                                // Creates the legacy manager on demand; if it still does not exist
                                // the legacy objects cannot be loaded.
                                environment.Document.CreateLegacyScriptObjectManager();
                                if (environment.Document.Manager_Legacy == null)
                                {
                                    throw new ArgumentException("Unable to load legacy smart variables");
                                }
                                var scriptSerializer = new DataContractSerializer(typeof(List<IScriptObject_Legacy>), null, int.MaxValue, 
                                                                                  false, false, null, new ScriptObjectTypeResolver_Legacy());
                                List<IScriptObject_Legacy> template = new List<IScriptObject_Legacy>();
                                string text;
                                using (var sr = new StreamReader(part.GetStream()))
                                {
                                    text = sr.ReadToEnd().Replace("V1", "Legacy"); ;
                                }
                                List<IScriptObject_Legacy> userObjects;
                                using (var gen = GenerateStreamFromString(text))
                                {
                                    userObjects = (List<IScriptObject_Legacy>)scriptSerializer.ReadObject(gen);
                                }
                                // Legacy smart variables and file or user settings objects are
                                // kept for loading; every other named object is removed from the
                                // script text.
                                foreach (var obj in userObjects)
                                {
                                    if (obj is ISmartVariable_Legacy)
                                        template.Add(obj);
                                    else if (obj is FileSettingsScriptObject_Legacy || obj is UserSettingsScriptObject_Legacy)
                                        template.Add(obj);
                                    else if (obj.Name != null)
                                    {
                                        // Replaces the object's name with "None" where it stands
                                        // alone: "x = box.Size" becomes "x = None.Size", but
                                        // "mybox" and "a.box" are left unchanged; the name is used
                                        // as a regex pattern as written.
                                        script = Regex.Replace(script, @"([^a-zA-Z_0-9\-\.]|^)" + obj.Name + @"(?=\W|$)",
                                                               m => m.Value.Replace(obj.Name, "None"));
                                    }
                                }
                                // When the kept objects' names clash with existing ones, the user
                                // is asked and a Yes answer creates a new interpreter.
                                if (!environment.Document.Manager_Legacy.NamesFree(template))
                                {
                                    if (MessageBox.Show(Properties.Resources.ScriptObjectConflictFile,
                                                        Properties.Resources.ScriptObjectConflictCaption,
                                                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {
                                        environment.CreateNewInterpreter(null);
                                    }
                                }
                                if (internalObjs != null)
                                {
                                    foreach (var obj in internalObjs)
                                    {
                                        // Internal smart variables are loaded before the user
                                        // objects that may refer to them.
                                        environment.Document.Manager_Legacy.LoadInternalSmartVariable(obj);
                                    }
                                }
                                // Loading with renaming can change names, and script is passed by
                                // ref so references in the text follow the new names.
                                environment.Document.Manager_Legacy.LoadObjectsWithRename(template, ref script);
                                environment.WarningMessage("File contains deprecated script object.  Some smart variable functionality may not be available.");
                            }
                        }
                        catch (Exception ex)
                        {
                            environment.ErrorMessage("Smart Variables did not load correctly: " + ex.Message);
                        }



                        // Part names such as "/Edge_{id}" and "/CommandBinaryData_{id}" lose the
                        // leading slash and are split on '_' to give the kind and the id; an id
                        // containing '_' is cut at the first one.
                        foreach (var part in zip.GetParts())
                        {
                            var s = part.Uri.OriginalString;
                            var inf = s.Substring(1, s.Length - 1).Split('_');


                            if (inf[0] == "Edge")
                            {
                                // A new persistence map is created per Edge part, and its matching
                                // Face part is read at the same time.
                                var ms = PersistenceMapMgr.Instance.CreateNewPersistenceMap(inf[1]);
                                var edgeReader = new BinaryReader(part.GetStream());
                                var faceReader = new BinaryReader(zip.GetPart(new Uri(string.Format("/Face_{0}", inf[1]), UriKind.Relative)).GetStream());
                                ms.EdgeMap.LoadFromStream(edgeReader);
                                ms.FaceMap.LoadFromStream(faceReader);
                            }
                            else if (inf[0] == "CommandBinaryData")
                            {
                                // Each command binary data part is registered under its id and
                                // filled from the part's bytes.
                                var cbd = ScriptCommandBinaryDataManager.Instance.CreateAndAddBinaryData(inf[1]);
                                var cbdReader = new BinaryReader(part.GetStream());
                                cbd.LoadFromStream(cbdReader);
                            }
                        }
                    }

                }
                // ProcessIndent is applied to the final text, including any renames made above.
                return environment.ProcessIndent(script);
            }
        }

        /// <summary>
        /// Blocks for time milliseconds while pumping UI messages, so the interface keeps
        /// responding during the wait.
        /// </summary>
        private void JournalWait(int time)
        {
            var s = DateTime.Now;
            while ((DateTime.Now - s).TotalMilliseconds < time)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Imports fileName as a component the first time (table null) or updates an earlier import
        /// from its saved persistence table, then stores the updated table back into table and
        /// returns the part re-resolved in the active window.
        /// </summary>
        public OblaLio.IPart AssociativeImport(OblaLio.IPart part, string fileName, ref byte[] table, IList<IEvaluation> forceId, out IList<IEvaluation> heuristicResolve, bool ignoreUnmodified = false)
        {
            while (true)
            {
                // Persistence data for this file, which the first import fills and an update reads
                // from table.
                var custData = new ImportFilePersistenceData(fileName);
                heuristicResolve = new List<IEvaluation>();
                if (table == null)
                {
                    // An empty design window is created when none is open, so the component has a
                    // root part to go into.
                    if (InteractionWindow.ActiveWindow == null)
                    {
                        MainForm.CreateEmptyDesignWindow(null);
                    }
                    // With no part given, the component is inserted into the active design
                    // context's root part.
                    part = ApplicationManager.Application.InsertComponent(part ?? InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart, fileName, false, custData).SourceOccurrence;
                    try
                    {
                        // Extra structure data is loaded only when the persistence data says it is
                        // present.
                        if (custData.HasCatiaData)
                        {
                            var structure = OblaLio.StrideTranslator.LoadStructure(fileName);
                            custData.CompleteCatiaData(structure);
                        }
                    }
                    catch
                    {
                        //Failing to load catia data isn't fatal
                    }
                }
                else
                {
                    HashSet<IEvaluation> items = new HashSet<IEvaluation>();
                    // Items reachable from the part before the update are gathered and recorded
                    // with Update("test").
                    FindNewItems(part, items, new HashSet<IEvaluation>());
                    var updater = new FeatureTrackCommandInfo();
                    updater.Update("test", items);
                    using (var stream = new MemoryStream(table))
                    using (var reader = new BinaryReader(stream))
                    {
                        // The saved table restores the persistence data that lets the update match
                        // old geometry to new.
                        custData.LoadFromStream(reader);
                    }
                    var cmd = new UpdateSourceCommand(InteractionWindow.ActiveWindow,
                                                      part.GetMaster<IPart>(), fileName, 
                                                      custData, forceId, ignoreUnmodified);
                    // forceId and ignoreUnmodified go to the update command, and its heuristic
                    // matches are handed back to the caller.
                    Session.Current.ExecuteCommand(cmd);
                    heuristicResolve = cmd.HeuristicResolve;
                    // The part is resolved again through its moniker after the command has run.
                    part = part.Moniker.Resolve(InteractionWindow.ActiveWindow.EvalContext);

                    items = new HashSet<IEvaluation>();
                    // When the command reports changed parts, only those are walked; otherwise the
                    // whole part is walked again.
                    if (cmd.ChangedParts != null)
                    {
                        var visited = new HashSet<IEvaluation>();
                        foreach (var changedPart in cmd.ChangedParts)
                        {
                            FindNewItems(changedPart, items, visited);
                        }
                    }
                    else
                    {
                        FindNewItems(part, items, new HashSet<IEvaluation>());
                    }
                    // The items found after the update are recorded again, on the main thread.
                    ScriptHelper.ExecuteAllOnMainThread(() =>
                                                        updater.Update("test", items));
                    // While a command is running, the undo history is cleared once it completes;
                    // otherwise it is cleared right away.
                    if (Session.Current.CurrentCommand != null)
                    {
                        Session.Current.WhenCommandCompleted(() => ScriptHelper.ExecuteAllOnMainThread(() => Session.Current.ExecuteCommand(new ClearUndo())));
                    }
                    else
                    {
                        ScriptHelper.ExecuteAllOnMainThread(() => Session.Current.ExecuteCommand(new ClearUndo()));
                    }
                }
                // The table is rewritten in both cases, so a first import returns a new table and
                // an update returns the updated one.
                using (var stream = new MemoryStream())
                using (var writer = new BinaryWriter(stream))
                {
                    custData.SaveToStream(writer);
                    stream.Flush();
                    table = stream.ToArray();
                }
                return part.Moniker.Resolve(InteractionWindow.ActiveWindow.EvalContext);
            }
        }

        /// <summary>
        /// Opens a model document through OpenDocumentCommand and waits, pumping UI messages, until
        /// the document and, when special results are active, the special-results post-processing
        /// have completed.
        /// </summary>
        public bool OpenSCDocDocument(string file, OblaLio.Commands.ICommandBinaryData maps = null)
        {
            while (true)
            {
                // Separates files handled by custom handlers from the ones the open command reads
                // itself.
                var customHandlers = FileHelper.GetCustomHandlers(ListHelper.List(file), out var fileNames);
                var fileData = ImportFilePersistenceData.CreatePersistenceData(file);
                // Given maps of type ImportFilePersistenceData take precedence over the data built
                // from the file.
                OpenDocumentCommand cmd = new OpenDocumentCommand(fileNames, maps as OblaLio.Commands.ImportFilePersistenceData ?? fileData, null);
                cmd.SetCustomFiles(customHandlers);
                if (ApplicationHelper.Instance.SpecialResultsActive)
                { 
                    // Removing before adding keeps the handler subscribed only once across
                    // repeated calls.
                    SrSolutionManager.Manager.DocumentPostComplete -= ManagerOnDocumentPostComplete;
                    SrSolutionManager.Manager.DocumentPostComplete += ManagerOnDocumentPostComplete;
                    // The special-results event is reset only when that subsystem will raise its
                    // completion event.
                    _srDocumentComplete.Reset();
                }
                else
                {
                    // Set when special results are inactive so the wait below only depends on the
                    // document event.
                    _srDocumentComplete.Set();
                }
                _documentComplete.Reset();
                
                // The document event is reset before the command runs so a completion from a
                // previous open is not mistaken for this one.
                bool result = Session.Current.ExecuteCommand(cmd);
                
                // The completion callback is registered on the active window's document after the
                // command has run.
                InteractionWindow.ActiveWindow.Document.WhenCompleted(doc => _documentComplete.Set());
                while (!_documentComplete.WaitOne(5) || !_srDocumentComplete.WaitOne(5)) System.Windows.Forms.Application.DoEvents();
                if (ApplicationHelper.Instance.SpecialResultsActive)
                    SrSolutionManager.Manager.DocumentPostComplete -= ManagerOnDocumentPostComplete;
                try
                {
                    // Notification failures are swallowed so they do not change the command's
                    // result.
                    Session.Current.ScriptingContext.OnScriptOpenFile(InteractionWindow.ActiveWindow.Document);
                }
                catch { }
                return result;
            }
        }

        /// <summary>
        /// Signals the special-results completion that OpenSCDocDocument waits for.
        /// </summary>
        private void ManagerOnDocumentPostComplete(object sender, EventArgs e)
        {
            _srDocumentComplete.Set();
        }

        /// <summary>
        /// Set by the document's completion callback; reset at the start of each OpenSCDocDocument
        /// call.
        /// </summary>
        readonly ManualResetEvent _documentComplete = new ManualResetEvent(false);
        /// <summary>
        /// Starts set so the wait does not block unless special results are active and reset it.
        /// </summary>
        readonly ManualResetEvent _srDocumentComplete = new ManualResetEvent(true);
    }
}
