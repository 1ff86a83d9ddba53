/*
 * Wraps a Win32 OPENFILENAME-style file dialog and stacks WinForms panels inside it. The
 * constructor allocates five zeroed unmanaged UTF-16 buffers and an empty dialog template, then
 * points the ofn structure at them; the string properties read and write those buffers directly.
 * Show is virtual and returns false here, and ShowDialog wraps it with static before/after events
 * and honours any result forced by CloseXPDialog. While the dialog is open, the hook procedure
 * captures the dialog handle. On each file type change it rebuilds displayedPanels from allPanels,
 * reparents them into the dialog and shifts the standard controls to make room.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OblaLio.Win32;
using OblaLio.Collections;
using System.Collections.ObjectModel;
using System.Drawing;

namespace OblaLio
{
    public class BaseFileDialogEx : Disposable, IFileDialog
    {
        #region Variables
        /// <summary>
        /// When set, OnNotify passes each selection change to this dialog's handler as well as to
        /// SelectionChanged.
        /// </summary>
        public OpenFileDialogEx openDlg;
        private bool pickFolders;
        /// <summary>
        /// These five buffers are allocated in the constructor, each UnmanagedBufferSize bytes of
        /// CoTaskMem, and freed in Dispose; ofn holds their pointers.
        /// </summary>
        private IntPtr fileNameBuffer;
        private IntPtr fileFilterBuffer;
        private IntPtr initialDirBuffer;
        private IntPtr defaultExtBuffer;
        private IntPtr titleBuffer;
        /// <summary>
        /// A zeroed template block that InitializeOfn stores in ofn.hInstance.
        /// </summary>
        private readonly IntPtr DlgTemplate;
        /// <summary>
        /// Set by CloseXPDialog: while forcedClosed is true, ShowDialog and FileNames report
        /// forcedResult and forcedFilenames instead of the dialog's own outcome.
        /// </summary>
        private bool forcedResult = false;
        private bool forcedClosed = false;
        private string[] forcedFilenames;

        private const int _MAX_PATH = 260;
        /// <summary>
        /// This is a size in bytes, so each buffer holds 2048 UTF-16 characters including
        /// terminators.
        /// </summary>
        private const int UnmanagedBufferSize = 4096;

        private UnsafeNativeMethods.OpenFileName ofn;
        /// <summary>
        /// controlRectangle is the space reserved for panels and only grows.
        /// previousControlRectangle is its value before the last update, and the height difference
        /// between them is how far MoveControls shifts the standard controls.
        /// </summary>
        private Rectangle previousControlRectangle;
        private Rectangle controlRectangle;

        /// <summary>
        /// allPanels holds every registered panel; displayedPanels holds those currently parented
        /// into the dialog and is rebuilt on each filter change.
        /// </summary>
        public readonly List<Control> displayedPanels;
        public readonly List<Control> allPanels;
        /// <summary>
        /// Zero until the hook procedure's first message, after which it is the parent of the hook
        /// window, i.e. the dialog that owns the standard controls.
        /// </summary>
        private IntPtr dialogHandle;

        /// <summary>
        /// These are control IDs of the dialog's standard controls, looked up with GetDlgItem.
        /// WM_INIT_PANEL is a message the hook posts to itself.
        /// </summary>
        const int FILELIST_PANEL_ID = 1121;
        const int SAVE_BUTTON = 1;
        const int CANCEL_BUTTON = 2;
        const int FILE_NAME_STATIC = 1090;
        const int SAVE_AS_TYPE_STATIC = 1089;
        const int FILE_NAME_COMBO = 1148;
        const int SAVE_AS_TYPE_COMBO = 1136;
        const int FILE_NAME_EDIT = 1152;
        const int WM_INIT_PANEL = 1124;

        /// <summary>
        /// These are static, so the values are shared by every instance and outlive any single
        /// dialog.
        /// </summary>
        static string lastFilter;
        static string lastFile;
        static string lastPath;

        #endregion

        /// <summary>
        /// The buffers must exist before InitializeOfn, because it copies their pointers into ofn.
        /// </summary>
        public BaseFileDialogEx()
        {
            displayedPanels = new List<Control>();
            allPanels = new List<Control>();
            DlgTemplate = BuildDialogTemplate();
            InitializeBuffers();
            InitializeOfn();
        }

        private void InitializeOfn()
        {
            ofn.lStructSize = Marshal.SizeOf(ofn);
            // The owner defaults to whatever window is in the foreground at construction;
            // ParentWindow can replace it before showing.
            ofn.hwndOwner = UnsafeNativeMethods.GetForegroundWindow();
            ofn.lpstrFile = fileNameBuffer;
            // nMaxFile counts characters, not bytes: 4096 / 2 = 2048 UTF-16 characters.
            ofn.nMaxFile = UnmanagedBufferSize / 2;
            ofn.lpstrDefExt = defaultExtBuffer;
            ofn.lpstrTitle = titleBuffer;
            ofn.lpstrFilter = fileFilterBuffer;
            ofn.lpstrInitialDir = initialDirBuffer;

            ResetOfnFlags();

            // With ENABLETEMPLATEHANDLE set, hInstance carries the template pointer instead of a
            // module handle.
            ofn.hInstance = this.DlgTemplate;
            ofn.lpfnHook = FileDlgHookProc;
        }

        protected void ResetOfnFlags()
        {
            ofn.Flags = GetOfnFlagsToSet();
        }

        /// <summary>
        /// True only when every bit of flag is set, so a multi-bit mask needs all its bits.
        /// </summary>
        protected bool IsOfnFlagSet(int flag)
        {
            return (ofn.Flags & flag) == flag;
        }

        #region Properties

        public List<Control> Panels { get { return allPanels; } }

        public static string LastFilter
        {
            set { lastFilter = value; }
            get { return lastFilter; }
        }

        public static string LastFile
        {
            set { lastFile = value; }
            get { return lastFile; }
        }

        public static string LastPath
        {
            set { lastPath = value; }
            get { return lastPath; }
        }

        /// <summary>
        /// Lists the five buffers in a fixed order so that initialisation and freeing cover the
        /// same set.
        /// </summary>
        private IEnumerable<IntPtr> UnmanagedStringBuffers
        {
            get { return Walk.Over(fileNameBuffer, fileFilterBuffer, initialDirBuffer, defaultExtBuffer, titleBuffer); }
        }
        #endregion

        public UnsafeNativeMethods.OpenFileName OFNStruct { get { return ofn; } }

        /// <summary>
        /// Add a panel that will be parented on to the dialog while it's open
        /// </summary>
        public void AddUserPanel(Control c)
        {
            // Appends straight to displayedPanels without any filter check; nothing is reparented
            // until SetUserPanels runs with a live dialog handle.
            displayedPanels.Add(c);
        }

        /// <summary>
        /// Set the panels that will be shown. This will clear what's currently
        /// being displayed if necessary.
        /// </summary>
        public void SetUserPanels()
        {
            // LockWindowUpdate suppresses drawing of the dialog while panels are reparented and
            // resized, and passing zero unlocks it. Before the dialog opens, SetActivePanels
            // reparents nothing.
            if (dialogHandle != IntPtr.Zero)
                UnsafeNativeMethods.LockWindowUpdate(dialogHandle);

            SetActivePanels();

            if (dialogHandle != IntPtr.Zero)
                UnsafeNativeMethods.LockWindowUpdate(IntPtr.Zero);
        }

        /// <summary>
        /// Registered panels become visible only when OnFilterChanged selects them for the current
        /// filter.
        /// </summary>
        public virtual void AddPanel(Control panel)
        {
            allPanels.Add(panel);
        }

        public delegate void SelectionChangedHandler(string path);
        public event SelectionChangedHandler SelectionChanged;

        public delegate void FilterChangedHandler(string filter);
        public event FilterChangedHandler FilterChanged;

        protected static void RefreshControlsBase(CommonFileDialog dialog, Control panel)
        {
            // Acts only with Vista dialogs enabled on Vista and a panel that has a control ID
            // list; it shows that panel's controls and records it as the current panel.
            if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista && dialog.ControlsPerPanel.ContainsKey(panel))
            {
                List<int> ids;
                dialog.ControlsPerPanel.TryGetValue(panel, out ids);
                dialog.ShowControls(ids);
                dialog.CurrentPanel = panel;
            }
        }

        public virtual void RefreshControls(Control panel) { }

        /// <summary>
        /// Virtual so that subclasses can add flags; ResetOfnFlags reapplies the result whenever
        /// PickFolders changes.
        /// </summary>
        protected virtual int GetOfnFlagsToSet()
        {
            return (int)(UnsafeNativeMethods.OFN.OVERWRITEPROMPT |
                         UnsafeNativeMethods.OFN.ENABLEHOOK |
                         UnsafeNativeMethods.OFN.ENABLETEMPLATEHANDLE |
                         UnsafeNativeMethods.OFN.PATHMUSTEXIST |
                         UnsafeNativeMethods.OFN.EXPLORER |
                         UnsafeNativeMethods.OFN.ENABLESIZING);
        }

        /// <summary>
        /// Parents each displayed panel into the dialog and shows it, then recomputes the layout.
        /// </summary>
        private void SetActivePanels()
        {
            foreach (Control c in displayedPanels)
            {
                // Reading Handle creates the control's window if it doesn't exist yet, so the
                // check mainly guards the dialog handle.
                if (c != null && c.Handle != IntPtr.Zero && dialogHandle != IntPtr.Zero)
                {
                    UnsafeNativeMethods.SetParent(c.Handle, dialogHandle);
                    c.Visible = true;
                }
            }

            FindAndResizeControls();
        }

        /// <summary>
        /// Hides each displayed panel and detaches it from the dialog by making it top-level, then
        /// empties displayedPanels. allPanels is left intact.
        /// </summary>
        public void RemoveActivePanels()
        {
            foreach (Control c in displayedPanels)
            {
                if (c != null && c.Handle != IntPtr.Zero)
                {
                    c.Visible = false;
                    UnsafeNativeMethods.SetParent(c.Handle, IntPtr.Zero);
                }
            }
            displayedPanels.Clear();
        }

        /// <summary>
        /// Raises FilterChanged first. Then, if asked, it replaces the displayed set with every
        /// IFilePanel from allPanels that matches the filter or has any always-show flag. Controls
        /// that are not IFilePanel are never shown this way.
        /// </summary>
        protected void OnFilterChanged(string filter, bool updatePanels)
        {
            if (FilterChanged != null)
                FilterChanged(filter);

            // Set the active panels for this new filter
            if (updatePanels)
            {
                RemoveActivePanels();
                foreach (Control c in allPanels)
                {
                    IFilePanel panel = c as IFilePanel;
                    if (panel != null)
                    {
                        // Tests LastFilter rather than the filter parameter; OnNotify assigns
                        // lastFilter to the same value just before calling.
                        if (panel.FilterMatches(LastFilter) || panel.AlwaysShow || panel.AlwaysShowOnImport || panel.AlwaysShowOnExport)
                        {
                            if (!displayedPanels.Contains(c))
                            {
                                displayedPanels.Add(c);
                            }
                        }
                    }
                }

                // When nothing matches, the old panels are already removed and no layout pass runs
                // here.
                if (displayedPanels.Count > 0)
                {
                    SetUserPanels();
                }
            }
        }

        /// <summary>
        /// Panels stack vertically, so heights add while the width is the widest panel. Each
        /// panel's extent is its furthest child edge. For example, panels whose children reach 40
        /// and 60 pixels down and 200 and 300 across give (0, 0, 300, 107).
        /// </summary>
        private Rectangle ComputeControlRect()
        {
            if (displayedPanels.Count == 0)
                return Rectangle.Empty;

            int width = 0, height = 0;
            foreach (Control panel in displayedPanels)
            {
                int minHeight = 0, minWidth = 0;
                foreach (Control child in panel.Controls)
                {
                    Rectangle r = child.ClientRectangle;
                    Point p = child.Location;
                    if (minHeight < r.Bottom + p.Y)
                        minHeight = r.Bottom + p.Y;
                    if (minWidth < r.Right + p.X)
                        minWidth = r.Right + p.X;
                }
                height += minHeight;
                width = Math.Max(minWidth, width);
            }

            // Fixed margin in pixels added below the stacked panels.
            int extraSpace = 7;
            return new Rectangle(0, 0, width, height + extraSpace);
        }

        /// <summary>
        /// The reserved rectangle only grows. Either way previous takes the old value, so a second
        /// call without growth makes the shift computed in MoveControls zero.
        /// </summary>
        protected void UpdateControlRectangle()
        {
            Rectangle tempRect = ComputeControlRect();
            if (tempRect.Height > controlRectangle.Height)
            {
                previousControlRectangle = controlRectangle;
                controlRectangle = tempRect;
            }
            else
            {
                previousControlRectangle = controlRectangle;
            }
        }

        public virtual bool Show()
        {
            return false;
        }

        /// <summary>
        /// Shows a modal common dialog box.
        /// </summary>
        /// <returns>Returns a DialogResult. Possible values are OK or Cancel.</returns>
        public virtual DialogResult ShowDialog()
        {
            // Reset so that a CloseXPDialog from an earlier showing doesn't override this one.
            forcedClosed = false;
            FireBeforeDialogDisplayedEvent();
            // A false result from Show maps to DialogResult.None.
            DialogResult result = Show() ? DialogResult.OK : DialogResult.None;
            FireAfterDialogDisplayedEvent();
            return forcedClosed ?
                (forcedResult ? DialogResult.OK : DialogResult.None) : result;
        }

        /// <summary>
        /// Records the forced outcome and ends the dialog through dialogHandle, so it only has an
        /// effect while a dialog has been captured. With null names, the previous forcedFilenames
        /// stay.
        /// </summary>
        public void CloseXPDialog(bool isOK, Collection<string> names)
        {
            forcedResult = isOK;
            forcedClosed = true;
            if (names != null)
                forcedFilenames = names.ToArray();
            UnsafeNativeMethods.EndDialog(dialogHandle, IntPtr.Zero);
        }

        /// <summary>
        /// These events are static, so handlers fire for dialogs of every instance.
        /// </summary>
        public static event EventHandler BeforeDialogDisplayed;

        public static event EventHandler AfterDialogDisplayed;

        public void FireBeforeDialogDisplayedEvent()
        {
            if (BeforeDialogDisplayed != null)
            {
                BeforeDialogDisplayed(this, EventArgs.Empty);
            }
        }

        public void FireAfterDialogDisplayedEvent()
        {
            if (AfterDialogDisplayed != null)
            {
                AfterDialogDisplayed(this, EventArgs.Empty);
            }
        }

        // When we specify OFN.ENABLEHOOK, we need to pass in a non-empty dialog template
        protected static IntPtr BuildDialogTemplate()
        {
            // A default-valued template struct is copied into CoTaskMem, and the returned pointer
            // is kept in DlgTemplate for the life of the object.
            UnsafeNativeMethods.DlgTemplate dlgTemp = new UnsafeNativeMethods.DlgTemplate();

            IntPtr tempPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(dlgTemp));
            Marshal.StructureToPtr(dlgTemp, tempPtr, true);

            return tempPtr;
        }

        /// <summary>
        /// Returns zero for every message, so the dialog's default processing continues after each
        /// step below.
        /// </summary>
        public IntPtr FileDlgHookProc(IntPtr hWnd, ushort msg, int wParam, int lParam)
        {
            if (hWnd == IntPtr.Zero)
                return IntPtr.Zero;

            // The hook window is a child of the dialog; its parent is captured once and used by
            // all later lookups.
            if (dialogHandle == IntPtr.Zero)
                dialogHandle = UnsafeNativeMethods.GetParent(hWnd);

            switch (msg)
            {
                case UnsafeNativeMethods.WM_INITDIALOG:
                    {
                        // Posting defers panel setup until WM_INITDIALOG has returned and the
                        // dialog has created its standard controls.
                        UnsafeNativeMethods.PostMessage(hWnd, WM_INIT_PANEL, IntPtr.Zero, IntPtr.Zero);
                        return IntPtr.Zero;
                    }
                case WM_INIT_PANEL:
                    {
                        // Clearing lastFilter guarantees that the simulated type change differs
                        // from it, so panels are set up for the initial filter.
                        lastFilter = null;
                        OnNotify((ushort)UnsafeNativeMethods.CDN.TYPECHANGE);
                        return IntPtr.Zero;
                    }
                case UnsafeNativeMethods.WM_SIZE:
                    {
                        FindAndResizeControls();
                        return IntPtr.Zero;
                    }
                case UnsafeNativeMethods.WM_DESTROY:
                    {
                        // closing is true, so TextBox bindings are written as well before the
                        // controls go away.
                        foreach (Control c in allPanels)
                        {
                            UpdateControlBindings(c, true, null);
                        }
                        return IntPtr.Zero;
                    }
                case UnsafeNativeMethods.WM_NOTIFY:
                    {
                        IntPtr ptrOf = new IntPtr(lParam);
                        // The notification layout differs between 32- and 64-bit processes; only
                        // the header's code field is used.
                        if (ApplicationHelper.Is64Bit)
                        {
                            UnsafeNativeMethods.OfNotify64 of64 =
                                (UnsafeNativeMethods.OfNotify64)Marshal.PtrToStructure(ptrOf, typeof(UnsafeNativeMethods.OfNotify64));
                            OnNotify(of64.hdr.code);
                        }
                        else
                        {
                            UnsafeNativeMethods.OfNotify of =
                                (UnsafeNativeMethods.OfNotify)Marshal.PtrToStructure(ptrOf, typeof(UnsafeNativeMethods.OfNotify));
                            OnNotify(of.hdr.code);
                        }
                        return IntPtr.Zero;
                    }
            }
            return IntPtr.Zero;
        }

     
        private void OnNotify(ushort code)
        {
            if (code == (ushort)UnsafeNativeMethods.CDN.SELCHANGE)
            {
                // GETFILEPATH fills the builder with up to _MAX_PATH characters of the current
                // selection.
                StringBuilder selectionPath = new StringBuilder(_MAX_PATH);
                UnsafeNativeMethods.SendMessage(dialogHandle, (uint)UnsafeNativeMethods.CDM.GETFILEPATH, (IntPtr)_MAX_PATH, selectionPath);
                string path = selectionPath.ToString();
                // The FileName setter writes into the lpstrFile buffer, so FileName and FileNames
                // read this path back.
                FileName = path;
                if (openDlg != null)
                {
                    openDlg.openDialog.selectionHandler(path, openDlg);
                }
                if (SelectionChanged != null)
                {
                    SelectionChanged(path);
                }
            }
            else if (code == (ushort)UnsafeNativeMethods.CDN.TYPECHANGE)
            {
                // The current filter is taken from the type combo's visible text, and a change is
                // acted on only when it differs from lastFilter.
                IntPtr comboBox = UnsafeNativeMethods.GetDlgItem(dialogHandle, SAVE_AS_TYPE_COMBO);
                StringBuilder filterText = new StringBuilder(_MAX_PATH);
                UnsafeNativeMethods.GetWindowText(comboBox, filterText, _MAX_PATH);
                string filter = filterText.ToString();
                if (lastFilter != filter)
                {
                    lastFilter = filter;
                    IntPtr selectedIndex = UnsafeNativeMethods.SendMessage(comboBox, UnsafeNativeMethods.CB_GETCURSEL, IntPtr.Zero, IntPtr.Zero);
                    // The combo index is zero-based while nFilterIndex is one-based: selecting the
                    // second entry gives 1, stored as 2.
                    ofn.nFilterIndex = ((int)selectedIndex + 1);
                    OnFilterChanged(filter, true);
                }
            }
        }

        /// <summary>
        /// Moves controls based on if our control rectangle has changed
        /// </summary>
        protected void MoveControls(IntPtr hDlg, Rectangle fileListRect, UnsafeNativeMethods.RECT rcDlg)
        {
            IntPtr fileListView = UnsafeNativeMethods.GetDlgItem(hDlg, FILELIST_PANEL_ID);
            // The difference is negative when the panel area grew. Growing from height 0 to 107
            // gives -107: the file list shrinks by 107 and each listed control moves up 107.
            int resizeChange = previousControlRectangle.Height - controlRectangle.Height;
            fileListRect.Height += resizeChange;
            UnsafeNativeMethods.MoveWindow(fileListView, fileListRect.Left, fileListRect.Top,
                fileListRect.Width, fileListRect.Height, true);

            MoveControl(hDlg, (short)SAVE_BUTTON, resizeChange);
            MoveControl(hDlg, (short)CANCEL_BUTTON, resizeChange);
            MoveControl(hDlg, (short)FILE_NAME_STATIC, resizeChange);
            MoveControl(hDlg, (short)SAVE_AS_TYPE_STATIC, resizeChange);
            MoveControl(hDlg, (short)FILE_NAME_COMBO, resizeChange);
            MoveControl(hDlg, (short)FILE_NAME_EDIT, resizeChange);
            MoveControl(hDlg, (short)SAVE_AS_TYPE_COMBO, resizeChange);
        }

        /// <summary>
        /// Keeps the control's size and shifts only its top by heightDelta; IDs that the dialog
        /// lacks are skipped.
        /// </summary>
        private void MoveControl(IntPtr hDlg, short ControlID, int heightDelta)
        {
            IntPtr child = UnsafeNativeMethods.GetDlgItem(hDlg, ControlID);
            if (child == IntPtr.Zero)
                return;

            Rectangle adjustedRect = GetAdjustedRect(hDlg, child);
            UnsafeNativeMethods.MoveWindow(child, adjustedRect.Left, adjustedRect.Top + heightDelta,
                                            adjustedRect.Right - adjustedRect.Left,
                                            adjustedRect.Bottom - adjustedRect.Top, true);
        }

        /// <summary>
        /// Converts both screen corners of hWnd into hDlg's client coordinates. A window at screen
        /// (500, 300)-(600, 320) inside a client area whose origin sits at screen (400, 200)
        /// becomes (100, 100, 100, 20).
        /// </summary>
        private static Rectangle GetAdjustedRect(IntPtr hDlg, IntPtr hWnd)
        {
            UnsafeNativeMethods.RECT rectangle = new UnsafeNativeMethods.RECT();
            UnsafeNativeMethods.GetWindowRect(hWnd, ref rectangle);

            UnsafeNativeMethods.POINT logicalPoint;
            logicalPoint.x = rectangle.left;
            logicalPoint.y = rectangle.top;
            UnsafeNativeMethods.ScreenToClient(hDlg, ref logicalPoint);

            UnsafeNativeMethods.POINT bottomRight;
            bottomRight.x = rectangle.right;
            bottomRight.y = rectangle.bottom;
            UnsafeNativeMethods.ScreenToClient(hDlg, ref bottomRight);

            return new Rectangle(logicalPoint.x, logicalPoint.y, bottomRight.x - logicalPoint.x, bottomRight.y - logicalPoint.y);
        }

        /// <summary>
        /// This runs on each WM_SIZE and after panels change. It first shifts the standard controls
        /// by any growth in the panel area, then lays the displayed panels out one below another.
        /// </summary>
        protected void FindAndResizeControls()
        {
            IntPtr hDlg = dialogHandle;

            if (hDlg == IntPtr.Zero)
                return;

            // Get the rectangle of the std file listing.
            IntPtr fileListView = UnsafeNativeMethods.GetDlgItem(hDlg, FILELIST_PANEL_ID);
            if (fileListView != IntPtr.Zero)
            {
                UnsafeNativeMethods.RECT rcDlg = new UnsafeNativeMethods.RECT();
                Rectangle fileListRect = GetAdjustedRect(hDlg, fileListView);
                UnsafeNativeMethods.GetWindowRect(hDlg, ref rcDlg);

                if (displayedPanels.Count > 0)
                {
                    // Must precede MoveControls, which reads the rectangles it updates.
                    UpdateControlRectangle();
                    MoveControls(hDlg, fileListRect, rcDlg);
                }
            }

            if (displayedPanels.Count > 0)
            {
                IntPtr saveAsTypeStatic = UnsafeNativeMethods.GetDlgItem(hDlg, SAVE_AS_TYPE_STATIC);
                if (saveAsTypeStatic != IntPtr.Zero)
                {
                    Rectangle typeRect = GetAdjustedRect(hDlg, saveAsTypeStatic);
                    IntPtr fileNameCombo = UnsafeNativeMethods.GetDlgItem(hDlg, FILE_NAME_COMBO);
                    Rectangle fileNameComboRect = GetAdjustedRect(hDlg, fileNameCombo);

                    // Panels are as wide as the reserved area or as the span from the type label's
                    // left edge to the file name combo's right edge, whichever is larger.
                    int width = Math.Max(controlRectangle.Width, fileNameComboRect.Right - typeRect.Left);
                    // The first panel starts one label height below the type label's bottom.
                    int top = typeRect.Bottom + typeRect.Height;

                    foreach (Control c in displayedPanels)
                    {
                        // Each panel keeps its own client height and the next one starts directly
                        // beneath it.
                        UnsafeNativeMethods.MoveWindow(c.Handle, typeRect.Left, top, width, c.ClientRectangle.Height, true);
                        top += c.ClientRectangle.Height;
                    }
                }
            }
        }

        private static IntPtr AllocUnmanagedBuffer()
        {
            return Marshal.AllocCoTaskMem(UnmanagedBufferSize);
        }

        protected void InitializeBuffers()
        {
            this.fileNameBuffer = AllocUnmanagedBuffer();
            this.fileFilterBuffer = AllocUnmanagedBuffer();
            this.initialDirBuffer = AllocUnmanagedBuffer();
            this.defaultExtBuffer = AllocUnmanagedBuffer();
            this.titleBuffer = AllocUnmanagedBuffer();

            // AllocCoTaskMem does not clear memory, so each buffer is zero-filled. It then reads
            // as an empty string and as an empty null-separated list.
            byte[] initialBytes = new byte[UnmanagedBufferSize];
            for (int i = 0; i < UnmanagedBufferSize; i++)
            {
                initialBytes[i] = 0;
            }

            foreach (IntPtr buffer in UnmanagedStringBuffers)
            {
                Marshal.Copy(initialBytes, 0, buffer, UnmanagedBufferSize);
            }

        }

        /// <summary>
        /// Frees the string buffers and disposes every registered panel only once, guarded by
        /// IsDisposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!IsDisposed)
                {
                    foreach (IntPtr intPtr in UnmanagedStringBuffers)
                    {
                        Marshal.FreeCoTaskMem(intPtr);
                    }

                    foreach (Control c in allPanels)
                    {
                        c.Dispose();
                    }
                }
            }
            finally
            {
                // base.Dispose runs even if freeing or disposing a panel throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The string is written as UTF-16, cut to leave room for a two-byte terminator. A
        /// 5000-byte string into 4096 bytes keeps 4094 bytes, with the terminator in the last two.
        /// </summary>
        private static void CopyStringToBuffer(string source, IntPtr destination, int length)
        {
            byte[] bytes = new UnicodeEncoding().GetBytes(source);
            int length2 = bytes.Length;
            // Length is in bytes and a UTF-16 character is 2 bytes. The terminator written after
            // the copy is two bytes.
            if (length2 > length - 2)
            {
                length2 = length - 2;
            }
            Marshal.Copy(bytes, 0, destination, length2);
            Marshal.WriteInt16(destination + length2, 0);
        }

        /// <summary>
        /// A zero destination is ignored; otherwise the full buffer size is the limit.
        /// </summary>
        private static void CopyStringToBuffer(string source, IntPtr destination)
        {
            if (destination == IntPtr.Zero)
            {
                return;
            }
            CopyStringToBuffer(source, destination, UnmanagedBufferSize);
        }

        /// <summary>
        /// Reads the whole buffer as 2048 characters and cuts at the first double null.
        /// "a\0b\0\0..." returns "a\0b", and a buffer with no double null comes back at full
        /// length.
        /// </summary>
        private static string MultiNullStringFromBuffer(IntPtr buffer)
        {
            string value = Marshal.PtrToStringUni(buffer, 2048);
            int terminatorIndex = value.IndexOf("\0\0");
            if (terminatorIndex >= 0)
            {
                return value.Substring(0, terminatorIndex);
            }
            return value;
        }

        /// <summary>
        /// Goes through a control and calls update to update the controls in a panel
        /// </summary>
        /// <param name="control">Parent control to recurse</param>
        /// <param name="closing">If dialog is closing</param>
        /// <param name="childControlToUpdate">Updates all the controls in a panel</param>
        public static void UpdateControlBindings(Control control, bool closing, Control childControlToUpdate)
        {

            // With a child given, only that child's own bindings are written and control is
            // ignored. Otherwise it recurses through every descendant. WriteValue pushes each
            // control's value to its data source.
            if (childControlToUpdate != null)
            {
                foreach (Binding binding in childControlToUpdate.DataBindings)
                {
                    try
                    {
                        binding.WriteValue();
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        //Don't reset these fields to valid when out of range to prevent snapback issues
                    }
                }
            }
            else
            {
                foreach (Control child in control.Controls)
                {
                    // Unless closing, TextBoxes and everything beneath them are skipped.
                    if (!(child is TextBox) || closing)
                    {
                        foreach (Binding binding in child.DataBindings)
                        {
                            try
                            {
                                binding.WriteValue();
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                //Don't reset these fields to valid when out of range to prevent snapback issues
                            }
                        }
                        UpdateControlBindings(child, closing, null);
                    }
                }
            }
        }

        /// <summary>
        /// On closing, every registered panel is flushed; otherwise only the given panel, or just
        /// the given child.
        /// </summary>
        public void UpdateBindings(bool closing, Control currentPanel, Control childControl)
        {
            if (closing)
            {
                foreach (Control control in allPanels)
                {
                    UpdateControlBindings (control,closing, null);
                }
            }
            else
            {
                UpdateControlBindings(currentPanel, closing, childControl);
            }
        }

        #region Implementation of IFileDialog

        /// <summary>
        /// Gets the default extension.
        /// </summary>
        /// <returns>The default extension.</returns>
        public string DefaultExt
        {
            get
            {
                return Marshal.PtrToStringUni(ofn.lpstrDefExt);
            }
            set
            {
                CopyStringToBuffer(value, ofn.lpstrDefExt);
            }
        }

        public virtual string[] FileNames
        {
            get
            {
                // After a forced close, the names passed to CloseXPDialog win over the buffer
                // contents.
                if (forcedClosed)
                    return forcedFilenames;
                // With flag 512 set, the buffer is read as a null-separated list; otherwise
                // reading stops at the first null, giving one entry. Splitting on '\0' yields the
                // entries.
                string[] entries = (IsOfnFlagSet(512) ? MultiNullStringFromBuffer(ofn.lpstrFile) : Marshal.PtrToStringUni(ofn.lpstrFile)).Split(new char[1]);
                int count = entries.Length;
                if (count <= 0)
                {
                    return EmptyArray<string>.Default;
                }
                // A single entry is the complete path.
                if (count == 1)
                {
                    return ArrayHelper.Create(entries[0]);
                }
                // Several entries mean a directory followed by names: "C:\d", "a.txt", "b.txt"
                // become "C:\d\a.txt" and "C:\d\b.txt".
                string path = entries[0];
                string[] paths = new string[count - 1];
                for (int i = 1; i < count; i++)
                {
                    paths[i - 1] = Path.Combine(path, entries[i]);
                }
                return paths;
            }
        }

        /// <summary>
        /// Gets the parent window.
        /// </summary>
        /// <returns>The parent window.</returns>
        public virtual IntPtr ParentWindow
        {
            get
            {
                return ofn.hwndOwner;
            }
            set
            {
                ofn.hwndOwner = value;
            }
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        /// <returns>The file name.</returns>
        public virtual string FileName
        {
            get
            {
                string[] fileNames = this.FileNames;
                // Empty when FileNames is empty; otherwise the first name.
                if (fileNames.Length == 0)
                {
                    return string.Empty;
                }
                return fileNames[0];
            }
            set
            {
                CopyStringToBuffer(value, ofn.lpstrFile);
            }
        }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <returns>The filter.</returns>
        public virtual string Filter
        {
            set
            {
                // '|' separators become nulls, and the extra "\0" plus the copy's terminator end
                // the list with a double null. "Text|*.txt" is stored as "Text\0*.txt\0\0".
                CopyStringToBuffer(value.Replace('|', '\0') + "\0", ofn.lpstrFilter);
            }
            get
            {
                // Reverses the setter: cut at the double null, drop trailing nulls, turn the nulls
                // back into '|'.
                return MultiNullStringFromBuffer(ofn.lpstrFilter).TrimEnd(new char[1]).Replace('\0', '|');
            }
        }

        /// <summary>
        /// Gets or sets the index of the filter.
        /// </summary>
        /// <returns>The index of the filter.</returns>
        public virtual int FilterIndex
        {
            get
            {
                // One-based; OnNotify updates it whenever the user changes the type combo.
                return ofn.nFilterIndex;
            }
            set
            {
                ofn.nFilterIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the initial directory.
        /// </summary>
        /// <returns>The initial directory.</returns>
        public string InitialDirectory
        {
            get
            {
                return Marshal.PtrToStringUni(ofn.lpstrInitialDir);
            }
            set
            {
                CopyStringToBuffer(value, ofn.lpstrInitialDir);
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <returns>The title.</returns>
        public string Title
        {
            get
            {
                return Marshal.PtrToStringUni(ofn.lpstrTitle);
            }
            set
            {
                CopyStringToBuffer(value, this.ofn.lpstrTitle);
            }
        }

        /// <summary>
        /// Gets or sets whether it should pick files or folders
        /// </summary>
        public bool PickFolders
        {
            get { return pickFolders; }
            set
            {
                // Flags are rebuilt from GetOfnFlagsToSet, which replaces any flags set on ofn
                // directly; the base implementation doesn't consult pickFolders.
                pickFolders = value;
                ResetOfnFlags();
            }
        }

        #endregion
    }
}
