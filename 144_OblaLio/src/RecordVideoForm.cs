/*
 * Shows a single tool window that records the active interaction view into an AVI file through the
 * session's AviController. Static fields carry the chosen settings and window position from one
 * window to the next: the constructor and OnLoad restore them, and OnClosed saves them. Each edit
 * to the file path, codec or journal inputs runs UpdateStartButton, which checks the inputs, sets
 * the resolved output path and enables the start button. The start button toggles recording:
 * TryStartRecording opens the AVI, and AviController.OnAddFrame reports each frame so that
 * OnAddFrame can close the file after a failure or after the time limit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using OblaLio.Avi;
using OblaLio.Controls;
using OblaLio.Geometry;
using OblaLio.Win32;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;

namespace OblaLio
{
    public partial class RecordVideoForm : UIBaseForm, OblaLio.Controls.IHasSuperTooltip
    {
        private static MainForm mainform;
        /// <summary>
        /// The single open window, or null; ShowForm creates it only while this is null, and
        /// OnClosed sets it back to null.
        /// </summary>
        private static RecordVideoForm instance;
        private static Point location;
        private static bool compressVideo;
        /// <summary>
        /// Resolved output path; CheckAvi clears it and sets it again only when the text box holds
        /// a usable name, and TryStartRecording writes to it.
        /// </summary>
        private static string filePath;
        /// <summary>
        /// Codec key of the last codec picked by the user; OnLoad selects it again in preference to
        /// TSCC.
        /// </summary>
        private static int activeCodec;
        private static int pixelDepthIndex;
        /// <summary>
        /// Also read by OnAddFrame to turn a frame count into seconds; TryStartRecording sets it
        /// from the input, whose minimum is 1.
        /// </summary>
        private static int frameRate;
        private static int stopAfter;
        private static bool tryStop;
        /// <summary>
        /// Folder used when the typed path has no usable directory; it changes only when a file is
        /// picked through the file dialog.
        /// </summary>
        private static string lastAviFolder;

        private Dictionary<int, string> codecs;
        /// <summary>
        /// Maps a codec combo box index to the codec key from codecs.
        /// </summary>
        private Dictionary<int, int> handleTable;
        /// <summary>
        /// Maps a pixel depth combo box index to its bit depth.
        /// </summary>
        private Dictionary<int, int> pixelDepthTable;
        /// <summary>
        /// True while an AVI is open, so the next click on the start button stops recording.
        /// </summary>
        private bool stopVideo;
        /// <summary>
        /// Set only while OnLoad selects the remembered codec, so the selection handler does not
        /// run.
        /// </summary>
        private bool ignoreSelectedIndexChanged;
        private int tsccHandle;
        /// <summary>
        /// Caption painted on the start button by startButtonX_Paint; it switches between the start
        /// and stop resources.
        /// </summary>
        private string textStartStop;
        private string statusHeader;
        private char[] pathDelimiters;
        private readonly SuperTooltip superTooltip;
        /// <summary>
        /// Whether the recording that is running stops by itself after stopAfter seconds; set each
        /// time recording starts.
        /// </summary>
        private bool stop;

        static RecordVideoForm()
        {
            compressVideo = true;
            filePath = string.Empty;

            // -1 means no value has been remembered yet, so the designer defaults stay in use.
            activeCodec = -1;
            pixelDepthIndex = -1;
            frameRate = -1;
            stopAfter = -1;

            // Defaults to the user's documents folder.
            lastAviFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// The codecs are those installed; the pixel depths offered are 16, 24 and 32 bits (24 until
        /// another is chosen). The settings of the last window come back; a given video file is the
        /// file to write; showJournal shows the journal replay inputs.
        /// </summary>
        private RecordVideoForm(IWin32Window parent, string videoFile, bool showJournal)
        {
            InitializeComponent();

            mainform = parent as MainForm;
            superTooltip = new SuperTooltip();
            codecs = Session.Current.AviController.GetInstalledVideoCodecs();
            handleTable = new Dictionary<int, int>();
            pixelDepthTable = new Dictionary<int, int>();
            tsccHandle = AviController.FourCC.TSCC;
            textStartStop = Properties.Resources.RecordVideoStart;
            statusHeader = Properties.Resources.RecordVideoOutputFile + ": ";
            pathDelimiters = new[] { '\\', '/' };

            foreach (int depth in new[] { 16, 24, 32 })
            {
                // Items.Add returns the new item's index, so the table maps 0, 1 and 2 to 16, 24
                // and 32.
                pixelDepthTable.Add(pixelDepthComboBoxEx.Items.Add(new ComboItem(depth.ToString())), depth);
            }

            // Until a window has closed, pixelDepthIndex is -1, which falls through to index 1.
            pixelDepthComboBoxEx.SelectedIndex = pixelDepthIndex >= 0 && pixelDepthIndex < pixelDepthTable.Count ? pixelDepthIndex : 1;

            if (frameRate > 0)
            {
                frameRateIntegerInput.Value = frameRate;
            }

            if (stopAfter > 0)
            {
                stopAfterIntegerInput.Value = stopAfter;
            }

            compressVideoCheckBoxX.Checked = compressVideo;
            stopAfterCheckBoxX.Checked = tryStop;

            if (!string.IsNullOrEmpty(videoFile))
            {
                // A given file replaces the remembered path; an empty one keeps it. OnLoad puts it
                // into the text box, where it is checked.
                filePath = videoFile;
            }

            journalCheckBoxX.Visible = showJournal;
            journalFileTextBoxX.Visible = showJournal;
            journalFileButtonX.Visible = showJournal;
        }

        public static bool IsVisible
        {
            get
            {
                // False both when no window exists and when the window exists but is hidden.
                return instance != null && instance.Visible;
            }
        }

        SuperTooltip OblaLio.Controls.IHasSuperTooltip.SuperTooltip
        {
            get
            {
                return superTooltip;
            }
        }

        /// <summary>
        /// Does nothing while a window is already open, so at most one window exists at a time.
        /// </summary>
        public static void ShowForm(IWin32Window parent, string videoFile, bool showJournal)
        {
            if (instance == null)
            {
                instance = new RecordVideoForm(parent, videoFile, showJournal);

                // remember window location for next time
                if (!location.IsEmpty)
                {
                    // Manual start position is needed, or the stored Location would be ignored.
                    instance.Location = location;
                    instance.StartPosition = FormStartPosition.Manual;
                }
                else
                {
                    instance.StartPosition = FormStartPosition.CenterScreen;
                }

                instance.Show(parent);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            int selected = -1;

            foreach (KeyValuePair<int, string> pair in codecs)
            {
                // Each codec description is split at its first line break, and the first two lines
                // are shown joined by a comma.
                string[] split = pair.Value.Split('\n');
                int i = codecsComboBoxEx.Items.Add(string.Format("{0}, {1}", split[0], split[1]));
                handleTable.Add(i, pair.Key);
                // The first TSCC entry is the default selection, but a match with the remembered
                // activeCodec overrides it wherever it appears.
                if (pair.Key == tsccHandle && selected < 0)
                    selected = i;
                if (pair.Key == activeCodec)
                    selected = i;
            }

            if (selected >= 0)
            {
                ignoreSelectedIndexChanged = true;
                codecsComboBoxEx.SelectedIndex = selected;
                ignoreSelectedIndexChanged = false;
            }

            // Setting the text raises TextChanged when it differs, which runs UpdateStartButton
            // and so checks the restored path.
            videoFilePathTextBoxX.Text = RecordVideoForm.filePath;

            if (String.IsNullOrEmpty(filePath))
            {
                outputFileToolStripStatusLabel.Text = statusHeader + lastAviFolder;
            }
            else
            {
                outputFileToolStripStatusLabel.Text = statusHeader + filePath;
            }

            if (ApplicationHelper.Instance.IsEmbedded)
            {
                journalCheckBoxX.Enabled = false;
                journalFileTextBoxX.Enabled = false;
                journalFileButtonX.Enabled = false;
            }

            // Auto stop is not offered while a journal replay is selected.
            stopAfterCheckBoxX.Enabled = !journalCheckBoxX.Checked;

            if (GraphicsSceneContext.SpecialResultsActive)
            {
                MinimalHelper.Instance.SetMinimalControlColors(this, true, true);

                journalFileButtonX.ColorTable = eButtonColor.Flat;
                videoFileButtonX.ColorTable = eButtonColor.Flat;
            }

            // Static event; it must be removed in OnClosed, or the closed form would still receive
            // frames.
            AviController.OnAddFrame += OnAddFrame;
        }

        protected override void OnClosed(EventArgs e)
        {
            if (instance != null)
            {
                // remember window location for next time
                location = instance.Location;
            }

            // Stopping the frame events first means OnAddFrame cannot close the AVI a second time.
            AviController.OnAddFrame -= OnAddFrame;
            if (stopVideo)
            {
                // Closing the window while recording closes the file.
                Session.Current.AviController.CloseAvi();
                stopVideo = false;
            }
            pixelDepthIndex = pixelDepthComboBoxEx.SelectedIndex;
            frameRate = (int)frameRateIntegerInput.Value;
            compressVideo = compressVideoCheckBoxX.Checked;
            tryStop = stopAfterCheckBoxX.Checked;
            stopAfter = (int)stopAfterIntegerInput.Value;
            base.OnClosed(e);
            // Cleared last so that ShowForm can create a new window after this one has closed.
            instance = null;
        }

        private void OnAddFrame(bool success, int frameCnt)
        {
            // Integer division gives whole seconds recorded: at 10 frames per second and stopAfter
            // 30, the file closes on frame 300.
            if (!success || (stop && frameCnt / frameRate >= stopAfter))
            {
                Session.Current.AviController.CloseAvi();
                stopVideo = false;
                textStartStop = Properties.Resources.RecordVideoStart;
                FreezeUI(false);
                // Invalidating makes startButtonX_Paint draw the restored start caption.
                Invalidate();
                startButtonX.Invalidate();
            }
        }

        private void startButtonX_Click(object sender, EventArgs e)
        {
            if (stopVideo)
            {
                Session.Current.AviController.CloseAvi();
                stopVideo = false;
                textStartStop = Properties.Resources.RecordVideoStart;
                FreezeUI(false);
            }
            else
            {
                // Recording needs an active interaction window, as its ActiveView is the scene
                // that is captured; without one the click does nothing.
                IInteractionWindow window = InteractionWindow.ActiveWindow;

                if (window != null)
                {
                    if (codecsComboBoxEx.SelectedIndex >= 0)
                    {
                        int handle;
                        // TryGetValue leaves handle at 0 when the index is not in the table, and
                        // the ContainsKey check below then normally rejects it.
                        handleTable.TryGetValue(codecsComboBoxEx.SelectedIndex, out handle);

                        if (codecs.ContainsKey(handle))
                        {
                            // The result is kept as stopVideo, so a successful open turns the next
                            // click into a stop.
                            stopVideo = TryStartRecording(handle, window.ActiveView);

                            if (stopVideo)
                            {
                                textStartStop = Properties.Resources.RecordVideoStop;

                                if (journalCheckBoxX.Checked)
                                {
                                    // Posted with BeginInvoke so that the replay is queued only
                                    // after this click handler and FreezeUI have finished.
                                    BeginInvoke(new MethodInvoker(() => TryReplayJournal()));
                                }
                                FreezeUI(true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Locks every recording input while freeze is true; the auto-stop inputs also stay
        /// disabled while a journal replay is selected.
        /// </summary>
        private void FreezeUI(bool freeze)
        {
            bool enable = !freeze;

            videoFileButtonX.Enabled = enable;
            // The path boxes are made read-only rather than disabled, so their text stays
            // readable.
            videoFilePathTextBoxX.ReadOnly = freeze;

            codecsComboBoxEx.Enabled = enable;

            journalCheckBoxX.Enabled = enable;
            journalFileButtonX.Enabled = enable;
            journalFileTextBoxX.ReadOnly = freeze;

            pixelDepthComboBoxEx.Enabled = enable;
            compressVideoCheckBoxX.Enabled = enable;
            frameRateIntegerInput.Enabled = enable;
            stopAfterCheckBoxX.Enabled = enable && !journalCheckBoxX.Checked;
            stopAfterIntegerInput.Enabled = enable && !journalCheckBoxX.Checked;
        }

        private void TryReplayJournal()
        {
            string journalFile = journalFileTextBoxX.Text;

            if (!String.IsNullOrEmpty(journalFile))
            {
                if (File.Exists(journalFile))
                {
                    // The extension check ignores case, so ".SCJOURNAL" also passes.
                    if (Path.GetExtension(journalFile).ToLower() == ".scjournal")
                    {
                        // These change the shared default options before the replay is queued.
                        Options.Default.JournalSleepValue = 1;
                        Options.Default.JournalShowCursorInfo = false;

                        JournalRunner.Instance.ReplayJournalFileLater(journalFile, -1, false, 0, 0);
                    }
                }
            }
        }

        private void codecsComboBoxEx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The pixel depth combo box is wired to this handler as well; the sender check makes
            // only codec changes update activeCodec.
            if (!ignoreSelectedIndexChanged &&
                sender == codecsComboBoxEx)
            {
                // An index missing from the table, such as -1, sets activeCodec to 0.
                handleTable.TryGetValue(codecsComboBoxEx.SelectedIndex, out activeCodec);

                UpdateStartButton();
            }
        }

        private bool TryStartRecording(int handle, GraphicsScene scene)
        {
            bool stopRecording;

            // Auto stop is used only when it is checked and no journal replay is selected, which
            // matches what FreezeUI enables.
            stop = stopAfterCheckBoxX.Checked && !journalCheckBoxX.Checked;
            stopAfter = (int)stopAfterIntegerInput.Value;
            frameRate = (int)frameRateIntegerInput.Value;
            int pixelDepth;
            // An index with no entry leaves pixelDepth at 0.
            pixelDepthTable.TryGetValue(pixelDepthComboBoxEx.SelectedIndex, out pixelDepth);

            if (handle == tsccHandle)
            {
                // TSCC is opened through the other OpenAvi overload, which takes no compression
                // options or codec handle.
                stopRecording = Session.Current.AviController.OpenAvi(filePath, true, Record.Dialog, scene.Host.Control, frameRate, pixelDepth);
            }
            else
            {
                IntPtr ptr = IntPtr.Zero;

                if (compressVideoCheckBoxX.Checked)
                {
                    // The options are passed as a pointer to unmanaged memory, so the structure is
                    // copied there with StructureToPtr.
                    ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(UnsafeNativeMethods.AVICOMPRESSOPTIONS)));

                    // Only the stream type and the chosen codec are set; every other option is
                    // zero.
                    UnsafeNativeMethods.AVICOMPRESSOPTIONS options = new UnsafeNativeMethods.AVICOMPRESSOPTIONS
                    {
                        fccType = (uint) AviController.FourCC.VIDS,
                        fccHandler = (uint)handle,
                        dwKeyFrameEvery = 0,
                        dwQuality = 0,
                        dwFlags = 0,
                        dwBytesPerSecond = 0,
                        lpFormat = IntPtr.Zero,
                        cbFormat = 0,
                        lpParms = IntPtr.Zero,
                        cbParms = 0,
                        dwInterleaveEvery = 0
                    };

                    Marshal.StructureToPtr(options, ptr, false);
                }

                // When compression is unchecked, ptr stays IntPtr.Zero and no options are passed.
                stopRecording = Session.Current.AviController.OpenAvi(filePath, true, Record.Dialog, scene.Host.Control, frameRate, 1.0, pixelDepth, handle, ptr);

                if (ptr != IntPtr.Zero)
                {
                    // Freed as soon as OpenAvi returns, so the options are needed only while the
                    // file is opened.
                    Marshal.FreeHGlobal(ptr);
                }
            }

            return stopRecording;
        }

        private void UpdateStartButton()
        {
            // CheckAvi always runs because it also sets filePath and the status text; the journal
            // is checked only when the AVI path is usable.
            bool enable = CheckAvi();

            if (enable)
            {
                enable = CheckJournal();
            }

            startButtonX.Enabled = enable;
        }

        private void filePathTextBoxX_TextChanged(object sender, EventArgs e)
        {
            UpdateStartButton();
        }

        private void journalPathTextBoxX_TextChanged(object sender, EventArgs e)
        {
            UpdateStartButton();
        }

        private bool CheckAvi()
        {
            bool enable = false;
            // Cleared first, so any input that fails the checks below leaves no output path.
            filePath = string.Empty;

            string fileName = videoFilePathTextBoxX.Text;
            string text = statusHeader + lastAviFolder;

            if (!string.IsNullOrEmpty(fileName))
            {
                if (fileName.IndexOfAny(Path.GetInvalidPathChars()) < 0)
                {
                    // A name ending in a dot is rejected.
                    if (!fileName.EndsWith("."))
                    {
                        try
                        {
                            string directory;

                            // Both slash types count as separators; everything up to and including
                            // the last one is the directory.
                            int separatorIndex = fileName.LastIndexOfAny(pathDelimiters);

                            if (separatorIndex < 0)
                            {
                                // A bare name such as "clip" is written to lastAviFolder, giving
                                // lastAviFolder\clip.avi.
                                directory = lastAviFolder;
                            }
                            else
                            {
                                directory = fileName.Substring(0, separatorIndex + 1);

                                directory = directory.Replace('/', '\\');

                                // A relative or unnormalized directory, such as "..\x\", changes
                                // under GetFullPath, so lastAviFolder is used in its place.
                                if (Path.GetFullPath(directory) != directory)
                                {
                                    directory = lastAviFolder;
                                }
                            }

                            // The status bar shows the directory even if the later checks fail.
                            text = statusHeader + directory;

                            if (Directory.Exists(directory))
                            {
                                // Any typed extension is dropped and ".avi" is used:
                                // "C:\Videos\clip.mp4" becomes "C:\Videos\clip.avi".
                                string name = Path.GetFileNameWithoutExtension(fileName);

                                if (!String.IsNullOrEmpty(name))
                                {

                                    if (name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
                                    {
                                        filePath = Path.Combine(directory, name + ".avi");
                                        text = statusHeader + filePath;
                                        // Even with a valid path, the start button needs a
                                        // selected codec.
                                        enable = codecsComboBoxEx.SelectedIndex >= 0;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // exceptions thrown due to junk filename
                            // ignore them
                        }
                    }
                }
            }

            // Shows lastAviFolder, the checked directory or the full output path, depending on how
            // far the checks got.
            outputFileToolStripStatusLabel.Text = text;

            return enable;
        }

        private bool CheckJournal()
        {
            // With no journal replay selected, the journal box is not checked at all.
            if (journalCheckBoxX.Checked)
            {
                string journalFile = journalFileTextBoxX.Text;

                if (!string.IsNullOrEmpty(journalFile) &&
                    File.Exists(journalFile) &&
                    Path.GetExtension(journalFile).ToLower() == ".scjournal")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        private void videoFileButtonX_Click(object sender, EventArgs e)
        {
            string directory;
            string text = videoFilePathTextBoxX.Text;
            int lastSeparatorIndex = 0;

            // Works out the dialog's start folder from the typed path, using the same directory
            // rules as CheckAvi, and falls back to lastAviFolder.
            if (string.IsNullOrEmpty(text) ||
                text.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                directory = lastAviFolder;
            }
            else
            {
                directory = text;

                lastSeparatorIndex = text.LastIndexOfAny(pathDelimiters);

                if (lastSeparatorIndex < 0)
                {
                    directory = lastAviFolder;
                }
                else
                {
                    directory = directory.Substring(0, lastSeparatorIndex + 1);

                    directory = directory.Replace('/', '\\');

                    try
                    {
                        text = Path.GetFullPath(directory);

                        // A relative or unnormalized directory, or one for which GetFullPath
                        // throws, is replaced by lastAviFolder.
                        if (text != directory)
                        {
                            directory = lastAviFolder;
                        }
                    }
                    catch
                    {
                        directory = lastAviFolder;
                    }
                }
            }

            string fileName = FileHelper.GetOpenFileNameFromUser((dialog) =>
                {
                    FileDialogHelper.SetInitialDirectory(dialog, directory);
                    dialog.Title = Properties.Resources.VideoFileDialogTitle;
                    dialog.Filter = FileFilters.AviVideos;
                });

            if (!String.IsNullOrEmpty(fileName))
            {
                // Setting the text runs filePathTextBoxX_TextChanged, so the chosen file is
                // checked at once.
                videoFilePathTextBoxX.Text = fileName;

                lastSeparatorIndex = fileName.LastIndexOfAny(pathDelimiters);

                // Keeps the folder including its trailing separator; this is the only place
                // lastAviFolder changes.
                lastAviFolder = fileName.Substring(0, lastSeparatorIndex + 1);
            }
        }

        private void journalFileButtonX_Click(object sender, EventArgs e)
        {
            string fileName = FileHelper.GetOpenFileNameFromUser((dialog) =>
            {
                FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.JournalFileDialogInitialDirectory);
                dialog.Title = Properties.Resources.JournalFileDialogTitle;
                dialog.Filter = MainForm.JournalFileDialogFilter;
            });

            if (!string.IsNullOrEmpty(fileName))
            {
                // Setting the text runs journalPathTextBoxX_TextChanged, which checks the journal
                // file.
                journalFileTextBoxX.Text = fileName;
            }
        }

        /// <summary>
        /// Draws the start or stop caption centred over the button image, since the button only
        /// shows images.
        /// </summary>
        private void startButtonX_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics graphics = e.Graphics;

            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            System.Drawing.StringFormat format = System.Drawing.StringFormat.GenericDefault;

            Rectangle clientRectangle = startButtonX.ClientRectangle;

            SizeF textSize = graphics.MeasureString(textStartStop, startButtonX.Font);

            // Centred by halving the leftover space: a 50-pixel caption on a 64-pixel button
            // starts at x = 7.
            float textX = (clientRectangle.Width - textSize.Width) / 2.0f;

            float textY = (clientRectangle.Height - textSize.Height) / 2.0f;

            RectangleF textRectangle = new RectangleF(textX, textY, textSize.Width, textSize.Height);

            // Light gray marks a disabled button.
            Color color =
                startButtonX.Enabled ?
                Color.White :
                Color.LightGray;

            // FromArgb with 255 makes the brush fully opaque whatever the chosen colour's alpha
            // is.
            using (SolidBrush borderBrush = new SolidBrush(Color.FromArgb(255, color)))
            {
                graphics.DrawString(textStartStop, startButtonX.Font, borderBrush, textRectangle, format);
            }
        }

        private void journalCheckBoxX_CheckedChanged(object sender, EventArgs e)
        {
            // Auto stop and its time label are disabled while a journal replay is selected.
            bool enable = !journalCheckBoxX.Checked;

            stopAfterCheckBoxX.Enabled = enable;
            stopAfterIntegerInput.Enabled = enable;

            timeLabel.Enabled = enable;

            // Turning on the journal makes a valid journal file necessary, so the start button is
            // checked again.
            UpdateStartButton();
        }
    }
}
