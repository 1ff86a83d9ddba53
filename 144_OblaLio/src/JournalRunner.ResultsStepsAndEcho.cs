#region

using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using OblaLio.ViewModels.Overlay;

#endregion

namespace OblaLio
{
    public partial class JournalRunner
    {
        #region Journal Validator Support

        /// <summary>
        /// Each handler here returns false and runs nothing when its first argument is empty.
        /// </summary>
        [JournalMethod("ParameterSweepSaveResultsCommand")]
        private bool OnJournalStepParameterSweepSaveResultsCommand(string[] args)
        {
            string file = args[0];
            if (string.IsNullOrEmpty(file))
                return false;

            SrParameterSweepManager.Instance.ExportCalculatorResults(file);

            return true;
        }

        [JournalMethod("SrExportCalcDataCommand")]
        private bool OnJournalStepSrExportCalcDataCommand(string[] args)
        {
            var file = args[0];

            if (string.IsNullOrEmpty(file))
                return false;

            SpecialResultsCalculatorHelper.JournalExportCalculator(file);

            return true;
        }

        [JournalMethod("SrExportAllCalcDataCommand")]
        private bool OnJournalStepSrExportAllCalcDataCommand(
string[] args)
        {
            var file = args[0];

            if (string.IsNullOrEmpty(file))
                return false;

            SpecialResultsCalculatorHelper.JournalExportAllCalculators(file);

            return true;
        }

        [JournalMethod("DebugSrCalculatorValidationToleranceCommand")]
        private bool OnJournalStepDebugSrCalculatorValidationToleranceCommand(string[] args)
        {
            // float.TryParse uses the current culture, so a tolerance written with a different
            // decimal separator fails the step.
            if (!float.TryParse(args[0], out var currentTolerance))
                return false;

            SpecialResultsCalculationValidationWrapper.CurrentTolerance = currentTolerance;
            // The applied tolerance is written back as a journal step so that a recording captures
            // it.
            JournalManager.Instance.WriteJournalStepLine("Special Results Calculator Validation Tolerance", JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=" + "DebugSrCalculatorValidationToleranceCommand", currentTolerance);

            return true;
        }

        [JournalMethod("SpecialResultsSetNewMaterialCommand")]
        private bool OnJournalStepSpecialResultsSetNewMaterialCommand(string[] args)
        {
            var newMatName = args[0];

            if (string.IsNullOrEmpty(newMatName))
                return false;

            return SpecialResultsMaterialHelper.ExecuteSetBodyToNewMaterial(newMatName);
        }

#endregion

#region Apollo Journal Support

        [JournalMethod("SetResultCommand")]
        private bool OnJournalStepSetResultCommand(string[] args)
        {
            var resultTypeString = args[0];

            if (string.IsNullOrEmpty(resultTypeString))
                return false;

            // This Enum.TryParse overload is case-sensitive and also accepts numeric strings, even
            // ones that match no defined member.
            if (!Enum.TryParse(resultTypeString, out ApolloAdapter.ResultType resultType))
                return false;

            SetResultCommand.JournalExecute(resultType);
            return true;
        }

        [JournalMethod("SetComponentCommand")]
        private bool OnJournalStepSetComponentCommand(string[] args)
        {
            var component = args[0];

            if (string.IsNullOrEmpty(component))
                return false;

            if (!Enum.TryParse(component, out ApolloAdapter.ComponentType resultType))
                return false;

            SetComponentCommand.JournalExecute(resultType);
            return true;
        }

        [JournalMethod("SetRenderingMethodCommand")]
        private bool OnJournalStepSetRenderingMethodCommand(string[] args)
        {
            var renderingMethodString = args[0];

            if (string.IsNullOrEmpty(renderingMethodString))
                return false;

            if (!Enum.TryParse(renderingMethodString, out ResultsRenderMethod renderingMethod))
                return false;

            SetRenderingMethodCommand.JournalExecute(renderingMethod);
            return true;
        }

        [JournalMethod("SetModeCommand")]
        private bool OnJournalStepSetModeCommand(string[] args)
        {
            var mode = args[0];

            if (string.IsNullOrEmpty(mode))
                return false;

            if (!int.TryParse(mode, out var modeIndex))
                return false;

            SetModeCommand.JournalExecute(modeIndex);
            return true;
        }

#endregion

#region Time Varying Bc Journal Support
        [JournalMethod("EditTimeVaryingBcCommand")]
        private bool OnJournalStepEditTimeVaryingBcCommand(string[] args)
        {
            var node = args[0];

            if (string.IsNullOrEmpty(node))
                return false;

            var target = EditTimeVaryingBcValuesForm.GetNodeByIndexPath(node);

            // Only a boundary condition node opens the editor. A path that resolves to any other
            // node type fails the step.
            if (target is BoundaryConditionNode targetBoundaryConditionNode)
            {
                EditTimeVaryingBcValuesForm.JournalExecuteShowForm(targetBoundaryConditionNode);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns -1 for empty or non-numeric text. Callers treat any negative result as failure,
        /// including a parsed negative number.
        /// </summary>
        private int GetTimeVaryingBcFormEditorIndex(string indexArg)
        {
            var editorIndex = -1;   // assume fail until proven otherwise
            if (!string.IsNullOrEmpty(indexArg) && int.TryParse(indexArg, out var indexFromArg))
                editorIndex = indexFromArg;

            return editorIndex;
        }

        [JournalMethod("EditTimeVaryingBcValueCommand")]
        private bool OnJournalStepEditTimeVaryingBcValueCommand(string[] args)
        {
            // Argument order is editor index, row, column, value. Any one that is missing or
            // unparsable fails the step before the edit.
            var formEditorIndex = GetTimeVaryingBcFormEditorIndex(args[0]);
            if (formEditorIndex < 0)
                return false;

            var row = args[1];
            if (string.IsNullOrEmpty(row))
                return false;
            if (!int.TryParse(row, out var rowValue))
                return false;

            var column = args[2];
            if (string.IsNullOrEmpty(column))
                return false;
            if (!int.TryParse(column, out var columnValue))
                return false;

            var value = args[3];
            if (string.IsNullOrEmpty(value))
                return false;
            // Parsed with the current culture, the same as the numbers above.
            if (!double.TryParse(value, out var valueValue))
                return false;

            EditTimeVaryingBcValuesForm.JournalExecuteEdit(formEditorIndex, rowValue, columnValue, valueValue);

            return true;
        }

        [JournalMethod("ImportTimeVaryingBcDataCommand")]
        private bool OnJournalStepImportTimeVaryingBcDataCommand(string[] args)
        {
            var formEditorIndex = GetTimeVaryingBcFormEditorIndex(args[0]);
            if (formEditorIndex < 0)
                return false;

            var filePath = args[1];
            if (string.IsNullOrEmpty(filePath))
                return false;

            // When the recorded path is missing, try the same file name in the running journal's
            // folder. The fallback path is passed to the import whether or not it exists.
            if (!File.Exists(filePath))
            {
                var fileName = Path.GetFileName(filePath);
                filePath = Path.Combine(Path.GetDirectoryName(JournalManager.Instance.CurrentRunningJournalFile), fileName);
            }

            EditTimeVaryingBcValuesForm.JournalExecuteImport(formEditorIndex, filePath);

            return true;
        }

        [JournalMethod("EditTimeVaryingBcClearCommand")]
        private bool OnJournalStepEditTimeVaryingBcClearCommand(string[] args)
        {
            var formEditorIndex = GetTimeVaryingBcFormEditorIndex(args[0]);
            if (formEditorIndex < 0)
                return false;

            EditTimeVaryingBcValuesForm.JournalExecuteClear(formEditorIndex);

            return true;
        }

        [JournalMethod("EditTimeVaryingBcApplyCommand")]
        private bool OnJournalStepEditTimeVaryingBcApplyCommand(string[] args)
        {
            var formEditorIndex = GetTimeVaryingBcFormEditorIndex(args[0]);
            if (formEditorIndex < 0)
                return false;

            EditTimeVaryingBcValuesForm.JournalExecuteApply(formEditorIndex);

            return true;
        }

        [JournalMethod("EditTimeVaryingBcOkCommand")]
        private bool OnJournalStepEditTimeVaryingBcOkCommand(string[] args)
        {
            var formEditorIndex = GetTimeVaryingBcFormEditorIndex(args[0]);
            if (formEditorIndex < 0)
                return false;

            EditTimeVaryingBcValuesForm.JournalExecuteOk(formEditorIndex);

            return true;
        }

        [JournalMethod("EditTimeVaryingBcCancelCommand")]
        private bool OnJournalStepEditTimeVaryingBcCancelCommand(string[] args)
        {
            var formEditorIndex = GetTimeVaryingBcFormEditorIndex(args[0]);
            if (formEditorIndex < 0)
                return false;

            EditTimeVaryingBcValuesForm.JournalExecuteCancel(formEditorIndex);

            return true;
        }
        #endregion

        /// <summary>
        /// These steps take typed parameters instead of the raw argument array and report no
        /// result.
        /// </summary>
        [JournalMethod("SetCharacterSpacingCommand")]
        private static void OnJournalStepSetCharacterSpacingCommand(double characterSpacing)
        {
            SetCharacterSpacingCommand.Execute(characterSpacing);
        }

        [JournalMethod("SetLineSpacingScaleFactorCommand")]
        private static void OnJournalStepSetLineSpacingScaleFactorCommand(double lineSpacingScaleFactor)
        {
            SetLineSpacingScaleFactorCommand.Execute(lineSpacingScaleFactor);
        }

        [JournalMethod("ChangeBodyTessellationQualityCommand")]
        private void OnJournalStepChangeBodyTessellationQualityCommand(string xml)
        {
            // make sure the body (still) exists
            if (!((MainForm.PropertiesDockItem.PropertyGridPanel.SelectedObject is NominalBodyPropertiesProxy bodyPropsProxy)))
                return;

            // Acts on whatever the property grid shows. When no body's properties are selected
            // during replay, the step does nothing.
            ChangeBodyTessellationQualityCommand.Execute(bodyPropsProxy, xml);
        }

        [JournalMethod("SaveBlockingCommand")]
        private bool OnJournalStepSaveBlockingCommand(string[] args)
        {
            try
            {
                var fileName = args[0];
                // A failed path check fails the step before anything is saved.
                if (!JournalCheckSaveDesignPath(fileName))
                    return false;

                var activeWindow = ActiveWindow;
                string metadata = null;
                // Metadata is optional and passed only when exactly two arguments are present.
                if (args.Count() == 2)
                    metadata = args[1];
                // When no blocking class is found for the active window, nothing is saved but the
                // step still succeeds.
                if (SaveBlockingCommand.TryGetArguments(activeWindow, out var blockingClass))
                    UserInterface.Session.Current.ExecuteCommand(new SaveBlockingCommand(activeWindow, blockingClass, fileName, metadata));
            }
            catch (Exception e)
            {

                // Any exception is only traced, and the step still reports true.
                Trace.WriteLine(e.Message);
            }
            return true;
        }

#region Echo
        /// <summary>
        /// Starts the Echo out of journal.
        /// </summary>
        internal void InitializeEcho()
        {
            // checking if the Echo out is enabled.
            if (!JournalManager.Instance.IsJournalEcho)
                return;

            // display the 'Open' default dialog to ask user to locate the Echo out journal.
            MainForm.FileSystemWatcher?.Dispose();
            MainForm.FileSystemWatcher = new FileSystemWatcher();

            var fileDialogPath = FileHelper.GetOpenFileNameFromUser(dialog =>
            {
                FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.JournalFileDialogInitialDirectory);
                dialog.Filter = MainForm.JournalFileDialogFilter;
                dialog.DefaultExt = "scjournal";
            });

            // based on the user verification, set dialog name to the file the user selected.
            if (!string.IsNullOrEmpty(fileDialogPath))
                dialogName = fileDialogPath;
            else
            {
                // Cancelling the dialog turns echo off. From then on fileSystemWatcher_Changed
                // ignores every event.
                dialogName = string.Empty;
                JournalManager.Instance.IsJournalEcho = false;
                MainForm.FileSystemWatcher.Dispose();
                return;
            }

            // watch any changes in the file directory.
            MainForm.FileSystemWatcher.Path = Path.GetDirectoryName(dialogName);
            // LastWrite is the filter that reports lines appended to the journal. Several events
            // can arrive for one write, and the lastPos check absorbs the repeats.
            MainForm.FileSystemWatcher.NotifyFilter = NotifyFilters.FileName |
                                                      NotifyFilters.DirectoryName |
                                                      NotifyFilters.LastWrite | NotifyFilters.LastAccess;
            // FileSystemWatcher raises Changed on a thread-pool thread, which is why the handler
            // turns off cross-thread checks and only queues lines. Execution happens later in the
            // Application.Idle handler.
            MainForm.FileSystemWatcher.Changed += fileSystemWatcher_Changed;
            MainForm.FileSystemWatcher.EnableRaisingEvents = true;

            // continue to display the message only if
            // the journal tool is stalled due to MessageBoxes. 
            interruptJournal = false;

            // initializing the static object before with this journal, since Echo will start from there.
            Session.Current.IsJournalRunning = false;
            // Reset replay state so echo starts from step zero and keeps no validation classes
            // from an earlier run.
            JournalManager.Instance.JournalReplayingStepNumber = 0;
            JournalManager.Instance.JournalValidateClass = null;
            JournalManager.Instance.JournalMassPropertiesValidateClass = null;
            // The import step resolves missing data files against this path, so during echo they
            // are looked up next to the watched journal.
            JournalManager.Instance.CurrentRunningJournalFile = dialogName;

            // add a quene to the right lines executed from journal.
            System.Windows.Forms.Application.Idle += ExecuteNextEchoQueueItem;

            var executionTimer = new System.Windows.Forms.Timer();
            executionTimer.Interval = 500;
            executionTimer.Start();
            executionTimer.Dispose();
        }

        internal void fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (!JournalManager.Instance.IsJournalEcho)
                return;

            // The watcher covers the whole directory, so changes to other files there also raise
            // events; only the file picked in the dialog is read.
            if (!e.FullPath.Equals(dialogName))
                return;

            Trace.WriteLine("On Changed enter");

            // lock the file while reading to avoid conflicts.
            var fs = new FileStream(e.FullPath, FileMode.Open, FileAccess.Read, FileShare.Write);
            try
            {

            // Continue reading from the last position when the length is longer than before.
            var length = fs.Length;
            // lastPos is the file length at the end of the previous read. An unchanged length
            // means nothing was appended, so nothing is queued.
            if (lastPos == length)
            {
                fs.Close();
                return;
            }

            // Resume at the previous end of the file so lines that were already queued are not
            // queued a second time.
            fs.Seek(lastPos, SeekOrigin.Begin);

            TextReader tr = new StreamReader(fs);

            // continue to display the message only if
            // the journal tool is stalled due to MessageBoxes.
            interruptJournal = false;

            // need to remove the cross-thread errors
            Control.CheckForIllegalCrossThreadCalls = false;

            string strLine = null;

            while ((strLine = tr.ReadLine()) != null)
            {
                // Only the first comma- or semicolon-separated field decides whether the line is a
                // step. The whole line is queued unchanged.
                var strLineArray = strLine.Split(',', ';');

                // enqueueing the lines in the file.
                if (!strLineArray[0].Contains(JournalKeyNames.S))
                    continue;

                var array = strLineArray[0].Split('=');

                // Skip the line when the field has no value after '=' or the value holds ':'. Only
                // a bare step number reaches the parse below.
                if (array.Length <= 1 || array[1].Contains(":"))
                    continue;

                if (!int.TryParse(array[1], out var stepNo))
                    continue;

                JournalManager.Instance.JournalReplayingStepNumber = stepNo;

                // Lines whose step number is not above lastStepNo are dropped.
                // JournalReplayingStepNumber has already been overwritten by then.
                if (JournalManager.Instance.JournalReplayingStepNumber <= lastStepNo)
                    continue;

                if (!string.IsNullOrEmpty(strLine))
                    linesToProcess.Enqueue(strLine);
            }

            tr.Close();

            // set the last position to the new length.
            lastPos = length;
            fs.Close();
            }
            finally
            {
                fs.Dispose();
            }
        }

        // this function will dequeue the next item from the quene list begining with the oldest one.
        // This function call draws the attention from anyone who desires to do special process
        // on parsed journal. Hence this has the inflation to WM_IDLE to perform the user designed process. 
        private void ExecuteNextEchoQueueItem(object sender, EventArgs args)
        {
            // Every pass ends in break, so each Idle event runs at most one queued line. Lines
            // queued by the watcher wait for later Idle events.
            while (true)
            {
                // if there are no items to be executed, then return. It will be called whenever when there is a change in the Echo out journal.
                if (linesToProcess.Count == 0) return;

                // setting the flag for the journal runner to enter into the playback mode
                Session.Current.IsJournalRunning = true;

                // show the cursor all the time until the journal stops.
                JournalCursor2.Show(null);

                // assigning Duration value to -1 to do the default operation of journal running.
                // before the Echo started.
                var durationInt = -1;
                var Duration = -1L;

                // dequeue the line from the list.
                var journalLine = linesToProcess.Dequeue();

                // now execute the line that were dequeued.
                var result = ParseJournalLine(journalLine, Duration, out _, out durationInt);

                // if the checkpoint line get executed, then, do any special process from here. 
                // print a notification or a link to the document to instruct the user about the checkpoint.
                JournalManager.Instance.OnReplayOutcome(result);

                // redisplaying the label to user
                JournalSetStatusLabel(result, JournalManager.Instance.CurrentRunningJournalFile);

                break;
            }
        }

        #endregion

#region Journaling

        public delegate Image OverlaySnapshotEventHandler(object sender, EventArgs args);
#endregion
    }
}
