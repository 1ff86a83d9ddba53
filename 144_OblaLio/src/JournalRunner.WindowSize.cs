/*
 * Replays a journaled window-size step by resizing the application until the active interaction
 * window's child view has the recorded width and height, and splits the running journal into
 * per-chapter journal files. Both replay methods follow one flow: they may skip the step when the
 * next journal line is also a window-size step, and they read the width, height and maximized flag
 * from the tokens after index i. They write that size back into the journal and then either size
 * the main form or, when embedded, move and size the external process window through Win32 calls.
 * The shared resizeCorrection field keeps the learned correction between replayed steps, so each
 * step's first guess starts from what the earlier steps measured. InsertChapter saves the design,
 * brackets journal lines with marker lines, reopens the saved file, then copies one chapter's
 * lines from the current journal into a new file and reopens the journal for appending.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Win32;
using Size = System.Drawing.Size;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace OblaLio
{

    public partial class JournalRunner
    {
        /// <summary>
        /// Returns true when the step was applied or the size already matched, even if the
        /// corrective passes never reached the required size. Returns false when the step is
        /// skipped (a following size step, a 0×0 size, no active window) or an exception was
        /// caught.
        /// </summary>
        private bool DoWindowSizeChangeJournalInMainForm(string[] tokens, int i, bool checkNextLine)
        {
            try
            {

                DebugKeys.ContainsKey(DebugKeys.DebugResizeWindow);

                // Looks one journal line ahead. If the first token of that line that is not a step
                // number contains the WINDOWSIZE key, this step is skipped, so in a run of
                // consecutive size steps only the last one resizes the window.
                if (checkNextLine && Session.JournalReader != null)
                {
                    var nextLine = Session.JournalReader.GetOffsetLine(1);
                    if (!string.IsNullOrEmpty(nextLine) && !IsCommentJournalLine(nextLine) && !IsPrefixJournalLine(nextLine))
                    {
                        string[] newTokens = TokenizeJournalLine(nextLine);
                        if (newTokens != null)
                        {
                            for (int j = 0; j < newTokens.Length; j++)
                            {
                                // Leading step-number tokens are passed over, and only the first
                                // other token decides; the break stops the scan after it.
                                if (!IsJournalStepNumberToken(j, newTokens))
                                {
                                    if (newTokens[j].Contains(JournalKeys.WINDOWSIZE))
                                        return false;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Clearing the minimum size lets the form shrink below any earlier limit, so small
                // recorded sizes can be reached.
                MainForm.MinimumSize = new Size(0, 0);

                // Keeps the tokens and the key's index in fields so other members can refer back
                // to the last replayed size step.
                originalWindowSizeIndex = i;
                originalWindowSizeItems = tokens;
                // Token layout after the key at index i: i+1 is the width, i+2 the height and i+3
                // the maximized flag. Non-numeric or missing tokens throw, and the general catch
                // turns that into a false return.
                int width = Convert.ToInt32(tokens[i + 1]);
                int height = Convert.ToInt32(tokens[i + 2]);
                if (width == 0 && height == 0)
                    return false;
                if (InteractionWindow.ActiveWindow == null)
                    return false;

                bool isMaximized;
                // The flag is read only when the line has more than four tokens. Convert.ToBoolean
                // accepts "True"/"False" in any case, and other text throws into the catch.
                if (tokens.Length > 4)
                    isMaximized = Convert.ToBoolean(tokens[i + 3]);
                else
                    isMaximized = false;

                try
                {
                    if (!ApplicationHelper.Instance.IsEmbedded)
                    {
                        // The size is written into the journal being recorded, so a replay that
                        // also records keeps this step.
                        JournalManager.Instance.WriteJournalWindowSize(width, height, isMaximized);

                        var currentGraphicSize = InteractionWindow.ActiveWindow.GetChildViewSize(InteractionWindow.ActiveWindow.Control.Width, InteractionWindow.ActiveWindow.Control.Height);
                        var requiredGraphicSize = new Size(width, height);

                        // Early exits: when both the step and the form are maximized, the
                        // control's own size is compared. When both are normal, the measured child
                        // view size is compared. A match needs no resize.
                        if (isMaximized && MainForm.WindowState == FormWindowState.Maximized)
                        {
                            var actualSize = InteractionWindow.ActiveWindow.Control.Size;
                            if (actualSize.Height == height && actualSize.Width == width)
                                return true;
                        }

                        if (!isMaximized && MainForm.WindowState == FormWindowState.Normal && currentGraphicSize == requiredGraphicSize)
                            return true;

                        // Restoring to normal at the origin gives a known starting state, because
                        // size changes have no effect on a maximized form.
                        MainForm.WindowState = FormWindowState.Normal;
                        MainForm.Location = new Point(0, 0);

                        // First guess: the window size GetWindowSize reports for the requested
                        // view, plus the correction left by earlier steps. For example, 800×600
                        // with a stored correction of (4,-2) gives 804×598.
                        var wantedSize = InteractionWindow.ActiveWindow.GetWindowSize(width, height) + resizeCorrection;

                        var newScriptEditorWidth = 0;
                        Bar scriptBar = null;
                        // The first bar holding the script editor adds its width to the horizontal
                        // overhead. Its presence also raises the pass limit from 3 to 30.
                        foreach (Bar bar in MainForm.DotNetBarManager.Bars)
                        {
                            if (MainForm.MainFormManager.DockingManager.BarContainsScriptEditor(bar))
                            {
                                newScriptEditorWidth = bar.Width;
                                scriptBar = bar;
                                break;
                            }
                        }

                        // The sum of ribbon, top and bottom dock site and status bar heights,
                        // minus 3, is added to the client height. The left and right dock widths
                        // plus 2 and the script editor width are added to the client width. For
                        // example, a ribbon of 120 and a status bar of 22 with empty dock sites
                        // add 139 to the height.
                        var formWidthOverhead = MainForm.RibbonControl.Height + MainForm.DotNetBarManager.TopDockSite.Height +
                                     MainForm.DotNetBarManager.BottomDockSite.Height + MainForm.StatusBar.Height - 3;
                        var formHeightOverhead = MainForm.DotNetBarManager.LeftDockSite.Width + MainForm.DotNetBarManager.RightDockSite.Width + 2 +
                                                 newScriptEditorWidth;
                        var clientHeight = wantedSize.Height + formWidthOverhead;
                        var clientWidth = wantedSize.Width + formHeightOverhead;
                        var clientSize = new Size(clientWidth, clientHeight);

                        // Converts the wanted client area into the outer form size, which includes
                        // borders and caption.
                        var size = MainForm.GetSizeFromClientSize(clientSize);


                        MainForm.Size = size;

                        // Each pass sets resizeCorrection to the remaining error and changes the
                        // outer size by that amount. If the width did not move since the last
                        // pass, the width correction gets one extra pixel in the error's
                        // direction. Example: required 800, actual 796 twice in a row gives +5
                        // instead of +4. On the first pass lastWidth is 0, so the nudge applies
                        // only to a zero width.
                        var actualChildViewSize = InteractionWindow.ActiveWindow.GetChildViewSize(InteractionWindow.ActiveWindow.Control.Width, InteractionWindow.ActiveWindow.Control.Height);
                        var iteration = 0;
                        var iterationLimit = scriptBar != null ? 30 : 3;
                        // Starts from the stored correction and adds each pass's correction.
                        // Written back at the end, it lets the next step's first guess include
                        // everything learned here.
                        var cumulatedResizeCorrection = resizeCorrection;
                        var lastWidth = 0;
                        while (actualChildViewSize != requiredGraphicSize && iteration < iterationLimit)
                        {
                            resizeCorrection = requiredGraphicSize - actualChildViewSize;
                            if (actualChildViewSize.Width == lastWidth)
                                resizeCorrection.Width += (resizeCorrection.Width >= 0 ? 1 : -1);

                            lastWidth = actualChildViewSize.Width;
                            cumulatedResizeCorrection += resizeCorrection;

                            // Only the size changes: MoveWindow keeps the form's current location
                            // and asks for a repaint.
                            var toBeWantedSize = MainForm.Size + resizeCorrection;
                            UnsafeNativeMethods.MoveWindow(MainForm.Handle, MainForm.Location.X, MainForm.Location.Y,
                                toBeWantedSize.Width, toBeWantedSize.Height, true);
                            actualChildViewSize = InteractionWindow.ActiveWindow.GetChildViewSize(InteractionWindow.ActiveWindow.Control.Width, InteractionWindow.ActiveWindow.Control.Height);
                            iteration++;
                        }

                        resizeCorrection = cumulatedResizeCorrection;

                        // On failure the message records the pass count, both sizes and the Win32
                        // last error. Only with ValidateDuringReplay is the replay marked as an
                        // error, and the method still returns true.
                        if (actualChildViewSize != requiredGraphicSize)
                        {
                            var lastError = UnsafeNativeMethods.GetLastError();
                            var error = string.Format("Journal Playback Error: Can not resize graphics window after {0} attempts to original size {1}; current size is {2}; LastError is 0x{3:X}", iteration,
                               requiredGraphicSize, actualChildViewSize, lastError);
                            System.Diagnostics.Trace.WriteLine(error);
                            if (JournalManager.Instance.ValidateDuringReplay)
                            {
                                JournalManager.Instance.OnReplayOutcome(ReplayOutcome.Error);
                                JournalManager.Instance.SetLastError(ReplayOutcome.Error, error);

                            }
                        }

                        // Pending messages are pumped so layout and painting from the resize
                        // finish before the next journal step runs.
                        System.Windows.Forms.Application.DoEvents();
                        return true;

                    }



                    // Embedded path: the window being sized belongs to another process and is
                    // found through EmbeddedProcessWindowHandle.
                    JournalManager.Instance.WriteJournalWindowSize(width, height, isMaximized);

                    var currentGraphicSize2 = InteractionWindow.ActiveWindow.GetChildViewSize(InteractionWindow.ActiveWindow.Control.Width, InteractionWindow.ActiveWindow.Control.Height);
                    var requiredGraphicSize2 = new Size(width, height);

                    var windowHandle = ApplicationHelper.Instance.EmbeddedProcessWindowHandle;
                    UnsafeNativeMethods.RECT oldWindowRect = new UnsafeNativeMethods.RECT();
                    // The outer rectangle in screen coordinates, minus the child view size, gives
                    // the frame overhead each pass adds to the required view size.
                    UnsafeNativeMethods.GetWindowRect(windowHandle, ref oldWindowRect);

                    var i1 = 0;
                    var screens = Screen.AllScreens;

                    // Snapshot of every screen's working area, used to place the window and to
                    // find a screen large enough for it.
                    var workingAreaDictionary = new Dictionary<Screen, Rectangle>();

                    var screen = Screen.FromHandle(windowHandle);

                       
                    foreach (var scr in screens)
                    {
                        var r = scr.WorkingArea;
                        workingAreaDictionary.Add(scr, r);
                    }

                    // For a maximized step, the window is placed at each screen's working-area
                    // corner in turn and shown again. The loop stops at the first screen where the
                    // child view matches.
                    if (isMaximized)
                    {
                        foreach (var kvp in workingAreaDictionary)
                        {
                            UnsafeNativeMethods.SetWindowPos(windowHandle, IntPtr.Zero, kvp.Value.Left , kvp.Value.Top, 0, 0, 1);
                            UnsafeNativeMethods.ShowWindow(windowHandle, 3);
                            currentGraphicSize2 = InteractionWindow.ActiveWindow.GetChildViewSize(InteractionWindow.ActiveWindow.Control.Width, InteractionWindow.ActiveWindow.Control.Height);
                            if (requiredGraphicSize2 == currentGraphicSize2)
                            {
                                break;
                            }
                        }
                    }

                    // Up to 21 passes, since i1 runs from 0 through 20 inclusive. Required outer
                    // size = required view + (outer size − current view). Example: outer 1016×739,
                    // view 1000×700 and required 1280×720 give 1296×759.
                    while (requiredGraphicSize2 != currentGraphicSize2 && i1 <= 20)
                    {
                        int actualWidth = oldWindowRect.right - oldWindowRect.left;
                        int actualHeight = oldWindowRect.bottom - oldWindowRect.top;
                        int deltaWidth = actualWidth - currentGraphicSize2.Width;
                        int deltaHeight = actualHeight - currentGraphicSize2.Height;
                        int requiredWidth = requiredGraphicSize2.Width + deltaWidth;
                        int requiredHeight = requiredGraphicSize2.Height + deltaHeight;

                        var workingArea = screen.WorkingArea;

                  

                        // The window is anchored at the top-left of its starting screen's working
                        // area. The screen is fixed before the loop, so every pass tries that
                        // screen first.
                        var requiredRectangle = new Rectangle(workingArea.Left, workingArea.Top, requiredWidth, requiredHeight);

                        var targetScreen = screen;
                        workingArea = screen.WorkingArea;
                        // If the rectangle does not fit there, the first other screen (compared by
                        // device name) whose working area holds the same size is used. If none
                        // fits, the rectangle stays on the starting screen even though it
                        // overflows.
                        if (!workingArea.Contains(requiredRectangle))
                        {
                            targetScreen = null;
                            foreach (var kvp in workingAreaDictionary)
                            {
                                if (kvp.Key.DeviceName != screen.DeviceName)
                                {
                                    workingArea = kvp.Value;
                                    var testRectangle = new Rectangle(workingArea.Location, requiredRectangle.Size);
                                    workingArea = kvp.Value;
                                    if (workingArea.Contains(testRectangle))
                                    {
                                        requiredRectangle = testRectangle;
                                        targetScreen = kvp.Key; 
                                        break;
                                    }
                                }
                            }
                        }

                        UnsafeNativeMethods.SetWindowPos(windowHandle, IntPtr.Zero, requiredRectangle.Left, requiredRectangle.Top, requiredRectangle.Width, requiredRectangle.Height, 4);
                        
                        currentGraphicSize2 = InteractionWindow.ActiveWindow.GetChildViewSize(InteractionWindow.ActiveWindow.Control.Width, InteractionWindow.ActiveWindow.Control.Height);

                        
                        i1++;

                        // Re-reading the outer rectangle makes the next pass's overhead come from
                        // the size actually applied, not the one requested.
                        UnsafeNativeMethods.RECT newWindowRect = new UnsafeNativeMethods.RECT();
                        UnsafeNativeMethods.GetWindowRect(windowHandle, ref newWindowRect);

                        oldWindowRect = newWindowRect;
                    }

                    // No error is reported on this path when the passes run out without a match.
                    return true;
                }

                finally
                {

                }
            }
            catch (IOException ex)
            {
                // I/O failures are reported. Every other exception is reported too, and the step
                // returns false.
                OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Journal Playback Error: Failed to resize window", ex));
            }
            catch (Exception ex)
            {
                OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Journal Playback Error: Failed to resize window", ex));
            }

            return false;
        }

        /// <summary>
        /// Same replay as the main-form variant, but without the script editor width, with a fixed
        /// limit of three passes and with no minimum-size reset. The size is written to the journal
        /// and measured once, before choosing between the main-form and embedded paths.
        /// </summary>
        private bool DoWindowSizeChangeJournalInLightweight(string[] tokens, int i, bool checkNextLine)
        {
            // Measures the child view from the control's current width and height, so each call
            // reflects the latest resize.
            Size GraphicsSize() => InteractionWindow.ActiveWindow.GetChildViewSize(InteractionWindow.ActiveWindow.Control.Width, InteractionWindow.ActiveWindow.Control.Height);

            try
            {
                DebugKeys.ContainsKey(DebugKeys.DebugResizeWindow);

                // Same look-ahead as the main-form variant: a following window-size step makes
                // this one return false without resizing.
                if (checkNextLine && Session.JournalReader != null)
                {
                    var nextLine = Session.JournalReader.GetOffsetLine(1);
                    if (!string.IsNullOrEmpty(nextLine) && !IsCommentJournalLine(nextLine) && !IsPrefixJournalLine(nextLine))
                    {
                        string[] nextTokens = TokenizeJournalLine(nextLine);
                        if (nextTokens != null)
                        {
                            for (int j = 0; j < nextTokens.Length; j++)
                            {
                                if (IsJournalStepNumberToken(j, nextTokens))
                                    continue;
                                if (nextTokens[j].Contains(JournalKeys.WINDOWSIZE))
                                    return false;
                                break;
                            }
                        }
                    }
                }

                originalWindowSizeIndex = i;
                originalWindowSizeItems = tokens;
                int width = Convert.ToInt32(tokens[i + 1]);
                int height = Convert.ToInt32(tokens[i + 2]);
                if (width == 0 && height == 0)
                    return false;
                if (InteractionWindow.ActiveWindow == null)
                    return false;

                // Short-circuit: the flag token is parsed only when the line has more than four
                // tokens.
                bool isMaximized = tokens.Length > 4 && Convert.ToBoolean(tokens[i + 3]);

                var embedded = ApplicationHelper.Instance.IsEmbedded;
                JournalManager.Instance.WriteJournalWindowSize(width, height, isMaximized);
                var currentSize = GraphicsSize();
                var requiredSize = new Size(width, height);

                if (!embedded)
                {
                    if (isMaximized && MainForm.WindowState == FormWindowState.Maximized)
                    {
                        var controlSize = InteractionWindow.ActiveWindow.Control.Size;
                        if (controlSize.Height == height && controlSize.Width == width)
                            return true;
                    }

                    if (!isMaximized && MainForm.WindowState == FormWindowState.Normal && currentSize == requiredSize)
                        return true;

                    MainForm.WindowState = FormWindowState.Normal;
                    MainForm.Location = new Point(0, 0);

                    // The first guess includes the correction stored by earlier steps, in both
                    // variants.
                    var wantedSize = InteractionWindow.ActiveWindow.GetWindowSize(width, height) + resizeCorrection;

                    var heightOverhead = MainForm.RibbonControl.Height + MainForm.DotNetBarManager.TopDockSite.Height +
                                         MainForm.DotNetBarManager.BottomDockSite.Height + MainForm.StatusBar.Height - 3;
                    var widthOverhead = MainForm.DotNetBarManager.LeftDockSite.Width + MainForm.DotNetBarManager.RightDockSite.Width + 2;
                    MainForm.Size = MainForm.GetSizeFromClientSize(new Size(wantedSize.Width + widthOverhead, wantedSize.Height + heightOverhead));

                    var actualSize = GraphicsSize();
                    var attempts = 0;
                    var totalCorrection = resizeCorrection;
                    var lastWidth = 0;
                    // At most three corrective passes, each with the same one-pixel nudge when the
                    // width does not change.
                    while (actualSize != requiredSize && attempts < 3)
                    {
                        resizeCorrection = requiredSize - actualSize;
                        if (actualSize.Width == lastWidth)
                            resizeCorrection.Width += resizeCorrection.Width >= 0 ? 1 : -1;

                        lastWidth = actualSize.Width;
                        totalCorrection += resizeCorrection;

                        var newSize = MainForm.Size + resizeCorrection;
                        UnsafeNativeMethods.MoveWindow(MainForm.Handle, MainForm.Location.X, MainForm.Location.Y,
                            newSize.Width, newSize.Height, true);
                        actualSize = GraphicsSize();
                        attempts++;
                    }

                    // The accumulated correction replaces the field, so the next size step starts
                    // from it.
                    resizeCorrection = totalCorrection;

                    if (actualSize != requiredSize)
                    {
                        var error = string.Format("Journal Playback Error: Can not resize graphics window after {0} attempts to original size {1}; current size is {2}; LastError is 0x{3:X}", attempts,
                            requiredSize, actualSize, UnsafeNativeMethods.GetLastError());
                        System.Diagnostics.Trace.WriteLine(error);
                        if (JournalManager.Instance.ValidateDuringReplay)
                        {
                            JournalManager.Instance.OnReplayOutcome(ReplayOutcome.Error);
                            JournalManager.Instance.SetLastError(ReplayOutcome.Error, error);
                        }
                    }

                    System.Windows.Forms.Application.DoEvents();
                    return true;
                }

                // Embedded path: currentSize still holds the measurement taken before the branch,
                // so an already matching size skips every pass.
                var windowHandle = ApplicationHelper.Instance.EmbeddedProcessWindowHandle;
                var windowRect = new UnsafeNativeMethods.RECT();
                UnsafeNativeMethods.GetWindowRect(windowHandle, ref windowRect);

                var attempt = 0;
                var screens = Screen.AllScreens;
                var workingAreas = new Dictionary<Screen, Rectangle>();
                var screen = Screen.FromHandle(windowHandle);
                foreach (var scr in screens)
                    workingAreas.Add(scr, scr.WorkingArea);

                if (isMaximized)
                {
                    foreach (var pair in workingAreas)
                    {
                        UnsafeNativeMethods.SetWindowPos(windowHandle, IntPtr.Zero, pair.Value.Left, pair.Value.Top, 0, 0, 1);
                        UnsafeNativeMethods.ShowWindow(windowHandle, 3);
                        currentSize = GraphicsSize();
                        if (requiredSize == currentSize)
                            break;
                    }
                }

                while (requiredSize != currentSize && attempt <= 20)
                {
                    // Outer size needed = required view + current frame overhead. windowRect is
                    // refreshed at the end of each pass.
                    int requiredWidth = requiredSize.Width + (windowRect.right - windowRect.left - currentSize.Width);
                    int requiredHeight = requiredSize.Height + (windowRect.bottom - windowRect.top - currentSize.Height);

                    var target = new Rectangle(screen.WorkingArea.Left, screen.WorkingArea.Top, requiredWidth, requiredHeight);
                    // Falls back to the first other screen whose working area holds the target
                    // size. Otherwise the target stays on the original screen.
                    if (!screen.WorkingArea.Contains(target))
                    {
                        foreach (var pair in workingAreas)
                        {
                            if (pair.Key.DeviceName == screen.DeviceName)
                                continue;

                            var candidate = new Rectangle(pair.Value.Location, target.Size);
                            if (pair.Value.Contains(candidate))
                            {
                                target = candidate;
                                break;
                            }
                        }
                    }

                    UnsafeNativeMethods.SetWindowPos(windowHandle, IntPtr.Zero, target.Left, target.Top, target.Width, target.Height, 4);
                    currentSize = GraphicsSize();
                    attempt++;
                    UnsafeNativeMethods.GetWindowRect(windowHandle, ref windowRect);
                }

                // Returns true whether or not the passes reached the required size.
                return true;
            }
            catch (IOException ex)
            {
                OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Journal Playback Error: Failed to resize window", ex));
            }
            catch (Exception ex)
            {
                OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Journal Playback Error: Failed to resize window", ex));
            }

            return false;
        }

        /// <summary>
        /// Creates an additional journal containing statements before/after command at current position
        /// </summary>
        internal void InsertChapter()

        {
            // A book name must exist. Without it the user is told to create one, and nothing is
            // written.
            if (Session.JournalFileSaveName == null)
            {
                UIMessageBox.Show(MainForm, "Use Journal CreateBook to create book before inserting chapter");
                return;
            }
            // WritingChapters stays set while the design is saved, the window is replaced and the
            // file is reopened. It is cleared before the new-document window is closed.
            Session.WritingChapters = true;
            // Resets the window and selects the normal selection tool before saving.
            ActiveWindow.Reset();
            SetToolCommand.Execute(ActiveWindow, new SelectionTool(ActiveWindow, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text);
            // Chapter design file = book name + "_" + current chapter number + extension. For
            // example, book "Book" and chapter 2 give "Book_2" plus the extension.
            string filename = Session.JournalFileSaveName + "_" + JournalManager.Instance.JournalFileSaveChapter +
                              FileName.OblaLioFileExtension;
            SaveDesignCommand.Execute(InteractionWindow.ActiveWindow, filename);
            IInteractionWindow activeWindow = ActiveWindow;
            // The BeginRemove/EndRemove markers bracket the journal lines produced by creating a
            // new document and closing the old window. The copy loop below leaves those lines out.
            var results = "///////////////////////BeginRemove///////////////////////";
            JournalManager.Instance.WriteToJournal(results);
            CommandContainer.newCommand.OnExecute();
            Session.Current.ExecuteCommand(new CloseWindowCommand(activeWindow));
            results = "///////////////////////EndRemove///////////////////////";
            JournalManager.Instance.WriteToJournal(results);
            // After the close, ActiveWindow refers to the window created by the new-document
            // command.
            activeWindow = ActiveWindow;
            ICollection<string> FileList = new List<string>();
            FileList.Add(filename);
            // The Chapter marker is what the copy loop counts to find chapter boundaries.
            results = "///////////////////////Chapter///////////////////////";
            JournalManager.Instance.WriteToJournal(results);

            // The chapter starts with a header, the window options and a non-maximized size step
            // matching the current child view.
            JournalManager.Instance.CreateJournalHeader();

            JournalWriteOptions(activeWindow);
            var wantedSize = ActiveWindow.GetChildViewSize(ActiveWindow.Control.Width, ActiveWindow.Control.Height);
            JournalManager.Instance.WriteJournalWindowSize(wantedSize.Width, wantedSize.Height, false);
            // Reopens the design just saved. FileList holds only that file, so its first entry is
            // the saved file.
            ImportFilePersistenceData persistenceData = ImportFilePersistenceData.CreatePersistenceData(FileList.FirstOrDefault());
            Session.Current.ExecuteCommand(new OpenDocumentCommand(FileList, persistenceData, null));
            Session.WritingChapters = false;
            // Closing the new-document window leaves only the reopened design.
            Session.Current.ExecuteCommand(new CloseWindowCommand(activeWindow));
            // The chapter journal is created or overwritten as book + "_" + chapter +
            // ".scjournal".
            StreamWriter CurrentWriter = new StreamWriter(Session.JournalFileSaveName+"_"+JournalManager.Instance.JournalFileSaveChapter+".scjournal", false);
            // The journal stream is closed before the file at CurrentJournalLocation is read. At
            // the end it is reopened on that file in append mode.
            JournalManager.Instance.JournalStream.Close();
            TextReader reader = new StreamReader(UserSettings.Default.CurrentJournalLocation);
            // i counts chapters from 1. The chapter being read is i + JournalOffsetChapter.
            int i = 1;
            string line;
            string resizeCommand = String.Empty;
            bool resizeDone = false;
            bool inRemove = false;
                    // Tracks the latest WINDOWSIZE line. Inside the target chapter, it first
                    // writes that latest size line once and then copies lines. Example with offset
                    // 0, saving chapter 2: chapter 1 lines are read but not copied, and the first
                    // Chapter marker raises i to 2. The lines that follow are copied, including
                    // the next Chapter marker. Then i becomes 3 and the loop stops.
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Contains(JournalKeys.WINDOWSIZE))
                        {
                            resizeCommand = line;
                        }
                    if (((i + Session.JournalOffsetChapter) == JournalManager.Instance.JournalFileSaveChapter)) 
                        {
                            if (!resizeDone)
                            {
                                JournalManager.Instance.WriteToSpecifiedJournal(CurrentWriter, resizeCommand);
                                resizeDone = true;
                            }

                        // The BeginRemove line and everything after it are skipped. The EndRemove
                        // line clears the flag before the check, so that line itself is copied.
                        if (line.Contains("/////BeginRemove"))
                        {
                            inRemove = true;
                        }

                        if (line.Contains("////EndRemove"))
                        {
                            inRemove = false;
                        }
                        if(inRemove)
                            continue;


                        JournalManager.Instance.WriteToSpecifiedJournal(CurrentWriter, line);
                    }
                        if (line.Contains("////////////////////Chapter"))
                            i += 1;
                    if ((i + Session.JournalOffsetChapter) > JournalManager.Instance.JournalFileSaveChapter)
                            break;

                    }
            // Once both files are closed, the journal is reopened for appending and the chapter
            // number advances for the next insert.
            reader.Close();
            CurrentWriter.Close();
            JournalManager.Instance.JournalStream = new StreamWriter(UserSettings.Default.CurrentJournalLocation, true);
            JournalManager.Instance.JournalFileSaveChapter += 1;
        }
    }
}
