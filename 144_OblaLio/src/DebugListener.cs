using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using OblaLio.UserInterface;
using OblaLio.Journal;
using OblaLio.Forms;

namespace OblaLio
{
    /// <summary>
    /// Custom trace listener for the product assert dialogs and exception handling
    /// </summary>
    public class DebugListener : DefaultTraceListener
    {
        const string externalCode = "external code ...";

        private static readonly List<AssertStatement> ignoreAsserts = new List<AssertStatement>();
        private static readonly Dictionary<AssertStatement, int> assertStatements = new Dictionary<AssertStatement, int>();
        private static readonly Flag dialogIsShown = false;

        private static bool isConsoleOutputDisabled = false;

        public static bool IsConsoleOutputDisabled
        {
            get
            {
                return isConsoleOutputDisabled;
            }
            set
            {
                isConsoleOutputDisabled = value;
            }
        }

        /// <summary>
        /// Sets up the environment to use <see cref="DebugListener"/> instead of the system debug listener.
        /// </summary>
        /// <remarks>
        /// This should only be called at the very start of program execution.
        /// </remarks>
        public static void Setup()
        {
            System.Diagnostics.Debug.Listeners.Remove("Default");
            System.Diagnostics.Debug.Listeners.Add(new DebugListener());
        }

#if DEBUG
        [DebuggerStepThrough]
#endif // #if DEBUG
        public override void Fail(string message, string detailMessage)
        {
            if ((bool)dialogIsShown)
                return;

            using (new Debug.AssertLock())
            {
                using (Debug.CheckAddAdditionalAssertDetailMessages(ref detailMessage))
                {
                    using (new SetFlag(dialogIsShown, true))
                    {

                        StackFrame[] stackFrames = new StackTrace(true).GetFrames();

                        if (stackFrames[0].GetFileName() == null)
                        {
                            base.Fail(message, detailMessage);
                            return;
                        }

                        // All production assert messages are of the form:
                        //
                        //  Description of why the assert happened.
                        //  [ Detailed message about the failure. ]
                        //
                        //  src\Foundation\xxx.cs(1718)
                        //  System.Diagnostics.TraceInternal.Fail()
                        //  System.Diagnostics.Debug.Assert()
                        //  OblaLio.Debug.Assert()
                        //  OblaLio.Diagnostics.Assert()
                        //  OblaLio.Gxi.Assert()
                        //  Product.Item.SortVertices()    <----- stop showing here
                        //  Product.Scan.VertexConnections.Compute()
                        //  System.RuntimeMethodHandle.InvokeMethod()
                        //
                        // If we find a full path for the assert line, we must have the source code installed.
                        // So we can find the solution folder that has the proper project source file for every assert file.
                        // That can be used to trim down the stack for everything that is prior to the assert failure.

                        string solutionFolder = GetSolutionFolder(stackFrames[0].GetFileName());
                        int failurePosition = FindFailureFrame(stackFrames);
                        AssertStatement? assertStatement;
                        if (failurePosition == -1)
                        {
                            assertStatement = null;
                            failurePosition = 0;
                        }
                        else
                        {
                            assertStatement = new AssertStatement(stackFrames[failurePosition]);
                        }

                        bool ignoreAssert = assertStatement.HasValue ? !ignoreAsserts.Contains(assertStatement.Value) : true;
                        if (ignoreAssert)
                        {
                            List<string> stackMessageLines = new List<string>();
                            foreach (string line in message.Replace('\r', '\n').Split('\n'))
                            {
                                if (string.IsNullOrEmpty(line) || string.IsNullOrWhiteSpace(line))
                                    continue;
                                if (stackMessageLines.Count == 0 && line.Contains("Exception Traceback:"))
                                {
                                    string[] callerAndMessage = line.Split(new char[] { ':' });
                                    if (callerAndMessage.Length > 1)
                                    {
                                        stackMessageLines.Add(callerAndMessage[1]);
                                        continue;
                                    }
                                }
                                if (stackMessageLines.Count == 0)
                                    continue;

                                stackMessageLines.Add(line);
                            }

                            using (AssertForm assertForm = new AssertForm())
                            {
                                assertForm.messageLabel.Text = message;
                                assertForm.detailMessageLabel.Text = detailMessage;

                                // Only show the 'Ignore All' button if we managed to find the assert line.
                                if (!assertStatement.HasValue)
                                {
                                    string detail = detailMessage ?? string.Empty;
                                    if (detail.Length > 0)
                                        detail += "\n";
                                    detail += string.Format("NOTE: The stack position could not be found. The 'Ignore All' button will not work properly.");

                                    assertForm.detailMessageLabel.Text = detail;
                                }

                                if (JournalManager.Instance.IsJournalRunning)
                                {
                                    assertForm.journalDetailsLabel.Text = "Journal step: " + JournalManager.Instance.JournalReplayingStepNumber;
                                }
                                else
                                {
                                    assertForm.journalDetailsLabel.Text = string.Empty;
                                }

                                // populate the table with the stack frames
                                assertForm.table.RowCount = 0;
                                assertForm.table.ColumnStyles.Clear();
                                assertForm.table.RowStyles.Clear();
                                assertForm.table.AutoSize = true;
                                assertForm.table.Size = Size.Empty;

                                int row = 0;
                                bool newOriginator = true;
                                List<string> stackFrameLines = new List<string>();
                                for (; failurePosition < stackFrames.Length; ++failurePosition)
                                {
                                    string fileName = stackFrames[failurePosition].GetFileName();
                                    if (string.IsNullOrEmpty(fileName))
                                    {
                                        if (newOriginator)
                                        {
                                            assertForm.table.Controls.Add(CreateLabel(externalCode), 0, row++);
                                            newOriginator = false;
                                            if (!string.IsNullOrEmpty(externalCode))
                                            {
                                                foreach (string line in externalCode.Replace('\r', '\n').Split('\n'))
                                                {
                                                    if (string.IsNullOrEmpty(line) || string.IsNullOrWhiteSpace(line))
                                                        continue;
                                                    stackFrameLines.Add(line);
                                                }
                                            }
                                        }
                                        continue;
                                    }
                                    string method = Debug.GetMethodName(stackFrames[failurePosition]);

                                    assertForm.table.Controls.Add(CreateLabel(method), 0, row);

                                    // Trim off the stack source prefix so that it a uniformly displayed path
                                    // from that root, and the paths are easier to read.
                                    if (fileName.StartsWith(solutionFolder, StringComparison.OrdinalIgnoreCase))
                                    {
                                        fileName = fileName.Substring(solutionFolder.Length);
                                    }
                                    assertForm.table.Controls.Add(CreateLabel(fileName), 1, row);

                                    int lineNumber = stackFrames[failurePosition].GetFileLineNumber();
                                    Label lineLabel = CreateLabel(lineNumber.ToString());
                                    lineLabel.Anchor = AnchorStyles.Right;

                                    assertForm.table.Controls.Add(lineLabel, 2, row);

                                    string stackFrame = string.Format("{0} [{1}, {2}]", method, fileName, lineNumber);
                                    foreach (string line in stackFrame.Replace('\r', '\n').Split('\n'))
                                    {
                                        if (string.IsNullOrEmpty(line) || string.IsNullOrWhiteSpace(line))
                                            continue;

                                        stackFrameLines.Add(line);
                                        row++;
                                    }
                                    newOriginator = true;
                                }

                                {
                                    string stackText = "";
                                    foreach (string l in stackMessageLines)
                                        stackText += l + "\r\n";
                                    foreach (string l in stackFrameLines)
                                        stackText += l + "\r\n";

                                    assertForm.ClipboardString = BuildClipboardString(message, detailMessage, stackText);

                                    // count the current number of breaks for this statement
                                    if (assertStatement.HasValue)
                                    {
                                        if (!assertStatements.ContainsKey(assertStatement.Value))
                                        {
                                            assertStatements[assertStatement.Value] = 0;
                                        }

                                        int tempValue;
                                        tempValue = assertStatements[assertStatement.Value];
                                        assertStatements[assertStatement.Value] = ++tempValue;
                                    }
                                }

                                if (ignoreAssert)
                                {
                                    Sounds.Asterisk.Play();
                                    switch (assertForm.ShowDialog())
                                    {
                                        case DialogResult.Ignore:
                                            // default, do nothing
                                            break;
                                        case DialogResult.Abort:
                                            Environment.Exit(20);
                                            break;
                                        case DialogResult.Retry:
                                            if (!Debugger.IsAttached)
                                            {
                                                if (!Debugger.Launch())
                                                {
                                                    UIMessageBox.Show("Failed to launch the debugger.");
                                                }
                                            }
                                            Debugger.Break();
                                            break;
                                        case DialogResult.OK:
                                            if (assertStatement.HasValue)
                                            {
                                                ignoreAsserts.Add(assertStatement.Value);
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }


            return;
        }

        private static string BuildClipboardString(string message, string detailMessage, string stackText)
        {
            // build a message string that is suitable to copy to the clipboard in order to provide
            // better detail in the product team's bug report
            StringBuilder clipString = new StringBuilder();

            clipString.AppendLine("**** Assertion Failure: " + message);

            if (!string.IsNullOrEmpty(detailMessage))
            {
                clipString.AppendLine("**** Description: " + detailMessage);
            }

            if (JournalManager.Instance.IsJournalRunning)
            {
                clipString.AppendLine("**** Replaying Journal File: " + JournalManager.Instance.CurrentRunningJournalFile);
                clipString.AppendLine("**** Replaying Journal Step: " + JournalManager.Instance.JournalReplayingStepNumber);
            }
            else
            {
                clipString.AppendLine("**** Recording Journal File: " + JournalManager.Instance.JournalFile);
                clipString.AppendLine("**** Recording Journal Step: " + JournalManager.Instance.JournalStepNumber);
            }

            clipString.AppendLine();
            clipString.AppendLine("**** Stack trace:");
            clipString.AppendLine(stackText);

            return clipString.ToString();
        }

        private static string GetSolutionFolder(string fileName)
        {
            string projectPath = Path.GetDirectoryName(fileName);
            int pathIndex = projectPath.LastIndexOf(Path.DirectorySeparatorChar);

            // we know we are at the end, which is where the file name was, so back up to
            // the last path component (project file folder)
            pathIndex = projectPath.LastIndexOf(Path.DirectorySeparatorChar, pathIndex - 1);

            // everything up to and including this path component is removed from each call
            // to shorten the reported file name in the assert dialog
            return projectPath.Substring(0, pathIndex + 1);
        }

        private static int FindFailureFrame(StackFrame[] stackFrames)
        {
            int index = 0;

            // find all debug stack frames that have been skipped to this point
            for (; index < stackFrames.Length; ++index)
            {
                Type stackFrameType = stackFrames[index].GetMethod().DeclaringType;
                if (stackFrameType == typeof(Debug) ||
                    stackFrameType == typeof(System.Diagnostics.Debug) ||
                    stackFrameType.FullName == "System.Diagnostics.TraceInternal")
                {
                    // we've match all the frames we can use, this is the start of the failing assert function stack
                    break;
                }
            }

            // This is regrettable, but if there is no assert frame, then there is no debug code at all in the
            // stack.  This is the case for Gxu.MessageBox.ShowAssert which has no CONDITIONAL annotation
            // and it is never compiled away.
            if (index >= stackFrames.Length)
            {
                return -1;
            }

            // start at the beginning of the assert, and look for the first caller that is not from
            // debug.  That is where it was called from.
            index++;
            for (; index < stackFrames.Length; ++index)
            {
                Type stackFrameType = stackFrames[index].GetMethod().DeclaringType;
                if (stackFrameType == null ||
                    (stackFrameType != typeof(Debug) &&
                    stackFrameType != typeof(System.Diagnostics.Debug) &&
                    stackFrameType.FullName != "System.Diagnostics.TraceInternal"))
                {
                    // this is the method that called assert
                    break;
                }
            }

            return index;
        }

        private static Label CreateLabel(string text)
        {
            return new Label() { Text = text, FlatStyle = FlatStyle.System, AutoSize = true, Anchor = AnchorStyles.Left };
        }
    }
}
