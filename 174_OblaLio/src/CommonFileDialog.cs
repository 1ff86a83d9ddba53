using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// The Windows common item dialog (IFileDialog), with the controls of the option panels added
    /// to it through IFileDialogCustomize. The native dialog is created on first use, so an
    /// instance can be made and configured where the dialog itself is never shown.
    /// </summary>
    public abstract class CommonFileDialog : Disposable
    {
        private const uint ControlStateInactive = 0;
        private const uint ControlStateEnabled = 1;
        private const uint ControlStateVisible = 2;
        private const uint SigdnFileSysPath = 0x80058000;
        private const int Cancelled = unchecked((int)0x800704C7);

        private IFileDialog nativeDialog;
        private readonly DialogEvents events;
        private uint eventsCookie;
        private bool eventsAdvised;
        private bool fileTypesSet;

        private readonly Dictionary<Control, List<int>> controlsPerPanel = new Dictionary<Control, List<int>>();
        private readonly Dictionary<int, Control> controlsById = new Dictionary<int, Control>();
        private readonly Dictionary<int, int> comboItemCounts = new Dictionary<int, int>();
        private int nextControlId = 1;

        private readonly Collection<string> fileNames = new Collection<string>();
        private string filter = string.Empty;
        private string title;
        private string fileName;
        private uint fileTypeIndex = 1;
        private IntPtr parentWindow;
        private bool closedByCaller;
        private bool closedWithOK;
        private Collection<string> closedNames;

        /// <summary>
        /// Raised when the user picks another file type in the dialog.
        /// </summary>
        public event EventHandler FileTypeChanged;

        /// <summary>
        /// Raised when the selection in the dialog's file list changes.
        /// </summary>
        public event EventHandler SelectionChanged;

        protected CommonFileDialog()
        {
            events = new DialogEvents(this);
        }

        /// <summary>
        /// The class id of the native dialog (open or save).
        /// </summary>
        protected abstract Guid DialogClassId { get; }

        private IFileDialog NativeDialog
        {
            get
            {
                if (nativeDialog == null)
                    nativeDialog = (IFileDialog)Activator.CreateInstance(Type.GetTypeFromCLSID(DialogClassId));
                return nativeDialog;
            }
        }

        private IFileDialogCustomize Customize
        {
            get { return (IFileDialogCustomize)NativeDialog; }
        }

        /// <summary>
        /// The ids of the dialog controls made for each option panel by SetControls.
        /// </summary>
        public Dictionary<Control, List<int>> ControlsPerPanel
        {
            get { return controlsPerPanel; }
        }

        /// <summary>
        /// The option panel whose controls are shown now; its bindings take the values the user
        /// sets in the dialog.
        /// </summary>
        public Control CurrentPanel { get; set; }

        /// <summary>
        /// The chosen files once the dialog has closed with OK.
        /// </summary>
        public Collection<string> FileNames
        {
            get { return fileNames; }
        }

        public IntPtr ParentWindow
        {
            get { return parentWindow; }
            set { parentWindow = value; }
        }

        /// <summary>
        /// In the Windows Forms form, "Text files|*.txt|All files|*.*".
        /// </summary>
        public string Filter
        {
            get { return filter; }
            set { filter = value ?? string.Empty; }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                if (nativeDialog != null && value != null)
                    nativeDialog.SetTitle(value);
            }
        }

        /// <summary>
        /// Advises the dialog of this object, so that its type, selection and control changes
        /// reach the events and the panels' controls.
        /// </summary>
        public void InitializeEvents()
        {
            if (eventsAdvised)
                return;
            NativeDialog.Advise(events, out eventsCookie);
            eventsAdvised = true;
        }

        /// <summary>
        /// Adds the controls of each panel (check boxes, combo boxes, text boxes, buttons, labels)
        /// to the dialog, and records their ids by panel. A panel added before is skipped.
        /// </summary>
        public void SetControls(List<Control> panels)
        {
            foreach (Control panel in panels)
            {
                if (controlsPerPanel.ContainsKey(panel))
                    continue;
                List<int> ids = new List<int>();
                AddControls(panel, ids);
                controlsPerPanel.Add(panel, ids);
            }
        }

        private void AddControls(Control parent, List<int> ids)
        {
            IFileDialogCustomize customize = Customize;
            foreach (Control control in parent.Controls)
            {
                int id = nextControlId;
                if (control is CheckBox)
                    customize.AddCheckButton(id, control.Text, ((CheckBox)control).Checked);
                else if (control is ComboBox)
                {
                    customize.AddComboBox(id);
                    AddComboItems(id, (ComboBox)control);
                }
                else if (control is TextBoxBase)
                    customize.AddEditBox(id, control.Text);
                else if (control is ButtonBase)
                    customize.AddPushButton(id, control.Text);
                else if (control is Label)
                    customize.AddText(id, control.Text);
                else
                {
                    AddControls(control, ids);
                    continue;
                }
                nextControlId++;
                controlsById.Add(id, control);
                ids.Add(id);
            }
        }

        private void AddComboItems(int id, ComboBox comboBox)
        {
            IFileDialogCustomize customize = Customize;
            for (int i = 0; i < comboBox.Items.Count; i++)
                customize.AddControlItem(id, i, comboBox.GetItemText(comboBox.Items[i]));
            comboItemCounts[id] = comboBox.Items.Count;
            if (comboBox.SelectedIndex >= 0)
                customize.SetSelectedControlItem(id, comboBox.SelectedIndex);
        }

        private bool TryGetId(Control control, out int id)
        {
            foreach (KeyValuePair<int, Control> pair in controlsById)
            {
                if (pair.Value == control)
                {
                    id = pair.Key;
                    return true;
                }
            }
            id = 0;
            return false;
        }

        /// <summary>
        /// Shows the given controls, each enabled as its panel control is.
        /// </summary>
        public void ShowControls(List<int> ids)
        {
            IFileDialogCustomize customize = Customize;
            foreach (int id in ids)
            {
                Control control;
                bool enabled = !controlsById.TryGetValue(id, out control) || control.Enabled;
                customize.SetControlState(id, ControlStateVisible | (enabled ? ControlStateEnabled : 0));
            }
        }

        public void HideAllControls()
        {
            IFileDialogCustomize customize = Customize;
            foreach (int id in controlsById.Keys)
                customize.SetControlState(id, ControlStateInactive);
        }

        /// <summary>
        /// Gives the dialog's combo box the items and selection its panel combo box has now.
        /// </summary>
        public void UpdateComboBox(Control c)
        {
            int id;
            ComboBox comboBox = c as ComboBox;
            if (comboBox == null || !TryGetId(c, out id))
                return;
            IFileDialogCustomize customize = Customize;
            int count;
            if (comboItemCounts.TryGetValue(id, out count))
            {
                for (int i = 0; i < count; i++)
                    customize.RemoveControlItem(id, i);
            }
            AddComboItems(id, comboBox);
        }

        /// <summary>
        /// Sets the text of a text box control, or the label of any other control.
        /// </summary>
        public void UpdateControlText(Control c, string text)
        {
            int id;
            if (!TryGetId(c, out id))
                return;
            if (c is TextBoxBase)
                Customize.SetEditBoxText(id, text);
            else
                Customize.SetControlLabel(id, text);
        }

        /// <summary>
        /// Enables or disables a control; it stays visible.
        /// </summary>
        public void EnableControl(Control c, bool enable)
        {
            int id;
            if (TryGetId(c, out id))
                Customize.SetControlState(id, ControlStateVisible | (enable ? ControlStateEnabled : 0));
        }

        /// <summary>
        /// The 1-based index of the chosen file type.
        /// </summary>
        public void GetFileTypeIndex(out uint index)
        {
            if (nativeDialog != null && fileTypesSet)
                nativeDialog.GetFileTypeIndex(out fileTypeIndex);
            index = fileTypeIndex;
        }

        public void SetFileTypeIndex(uint index)
        {
            fileTypeIndex = index;
            if (nativeDialog != null && fileTypesSet)
                nativeDialog.SetFileTypeIndex(index);
        }

        /// <summary>
        /// The name and the pattern list ("*.stl;*.obj") of the file type at the 1-based index of
        /// the filter; both empty for an index the filter does not have.
        /// </summary>
        public void GetFileType(uint index, out string displayName, out string extensionList)
        {
            string[] parts = filter.Split('|');
            int i = ((int)index - 1) * 2;
            if (index >= 1 && i + 1 < parts.Length)
            {
                displayName = parts[i];
                extensionList = parts[i + 1];
            }
            else
            {
                displayName = string.Empty;
                extensionList = string.Empty;
            }
        }

        public void SetFolder(string path)
        {
            IShellItem item = CreateItem(path);
            if (item != null)
                NativeDialog.SetFolder(item);
        }

        /// <summary>
        /// The folder the dialog shows, or where it will open.
        /// </summary>
        public void GetFolder(out string folderPath)
        {
            IShellItem item;
            NativeDialog.GetFolder(out item);
            folderPath = GetPath(item);
        }

        /// <summary>
        /// The file name the dialog opens with, or puts in its name box while it is open.
        /// </summary>
        public void SetFileName(string name)
        {
            fileName = name;
            if (nativeDialog != null && name != null)
                nativeDialog.SetFileName(name);
        }

        /// <summary>
        /// The text of the dialog's file name box.
        /// </summary>
        protected string GetFileName()
        {
            string name;
            NativeDialog.GetFileName(out name);
            return name;
        }

        /// <summary>
        /// The item selected in the open dialog, or null when there is none.
        /// </summary>
        protected string GetSelectedPath()
        {
            try
            {
                IShellItem item;
                NativeDialog.GetCurrentSelection(out item);
                return GetPath(item);
            }
            catch (COMException)
            {
                return null;
            }
        }

        /// <summary>
        /// Ends the open dialog from one of its handlers: with OK, the given names (when there are
        /// any) become FileNames.
        /// </summary>
        protected void Close(bool isOK, Collection<string> names)
        {
            closedByCaller = true;
            closedWithOK = isOK;
            closedNames = names;
            if (nativeDialog != null)
                nativeDialog.Close(isOK ? 0 : Cancelled);
        }

        public CommonFileDialogResult ShowDialog()
        {
            IFileDialog dialog = NativeDialog;
            fileNames.Clear();
            closedByCaller = false;
            closedNames = null;

            if (!fileTypesSet)
            {
                List<FilterSpec> specs = new List<FilterSpec>();
                string[] parts = filter.Split('|');
                for (int i = 0; i + 1 < parts.Length; i += 2)
                    specs.Add(new FilterSpec { Name = parts[i], Spec = parts[i + 1] });
                if (specs.Count > 0)
                {
                    dialog.SetFileTypes((uint)specs.Count, specs.ToArray());
                    fileTypesSet = true;
                    dialog.SetFileTypeIndex(fileTypeIndex);
                }
            }
            if (title != null)
                dialog.SetTitle(title);
            if (fileName != null)
                dialog.SetFileName(fileName);

            int hr = dialog.Show(parentWindow);

            if (closedByCaller)
            {
                if (closedWithOK && closedNames != null)
                {
                    foreach (string name in closedNames)
                        fileNames.Add(name);
                }
                return new CommonFileDialogResult(!closedWithOK);
            }
            if (hr != 0)
                return new CommonFileDialogResult(true);

            IShellItem result;
            dialog.GetResult(out result);
            string path = GetPath(result);
            if (path != null)
                fileNames.Add(path);
            return new CommonFileDialogResult(false);
        }

        private static IShellItem CreateItem(string path)
        {
            Guid shellItemId = typeof(IShellItem).GUID;
            IShellItem item;
            return SHCreateItemFromParsingName(path, IntPtr.Zero, ref shellItemId, out item) == 0 ? item : null;
        }

        private static string GetPath(IShellItem item)
        {
            if (item == null)
                return null;
            string path;
            item.GetDisplayName(SigdnFileSysPath, out path);
            return path;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!IsDisposed && nativeDialog != null)
                {
                    if (eventsAdvised)
                        nativeDialog.Unadvise(eventsCookie);
                    Marshal.ReleaseComObject(nativeDialog);
                    nativeDialog = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Takes a value the user set in the dialog into its panel control and the control's
        /// bindings.
        /// </summary>
        private void TakeControlValue(int id, Action<Control> apply)
        {
            Control control;
            if (!controlsById.TryGetValue(id, out control))
                return;
            apply(control);
            if (CurrentPanel != null)
                BaseFileDialogEx.UpdateControlBindings(CurrentPanel, false, control);
        }

        /// <summary>
        /// Receives the native dialog's notifications.
        /// </summary>
        private sealed class DialogEvents : IFileDialogEvents, IFileDialogControlEvents
        {
            private readonly CommonFileDialog owner;

            public DialogEvents(CommonFileDialog owner)
            {
                this.owner = owner;
            }

            public int OnFileOk(IFileDialog pfd)
            {
                // Text boxes are read back when the dialog is accepted.
                IFileDialogCustomize customize = (IFileDialogCustomize)pfd;
                foreach (KeyValuePair<int, Control> pair in owner.controlsById)
                {
                    if (pair.Value is TextBoxBase)
                    {
                        IntPtr text;
                        customize.GetEditBoxText(pair.Key, out text);
                        pair.Value.Text = Marshal.PtrToStringUni(text);
                        Marshal.FreeCoTaskMem(text);
                    }
                }
                return 0;
            }

            public int OnFolderChanging(IFileDialog pfd, IShellItem psiFolder)
            {
                return 0;
            }

            public int OnFolderChange(IFileDialog pfd)
            {
                return 0;
            }

            public int OnSelectionChange(IFileDialog pfd)
            {
                owner.SelectionChanged?.Invoke(owner, EventArgs.Empty);
                return 0;
            }

            public int OnShareViolation(IFileDialog pfd, IShellItem psi, out int pResponse)
            {
                pResponse = 0;
                return 0;
            }

            public int OnTypeChange(IFileDialog pfd)
            {
                owner.FileTypeChanged?.Invoke(owner, EventArgs.Empty);
                return 0;
            }

            public int OnOverwrite(IFileDialog pfd, IShellItem psi, out int pResponse)
            {
                pResponse = 0;
                return 0;
            }

            public int OnItemSelected(IFileDialogCustomize pfdc, int dwIDCtl, int dwIDItem)
            {
                owner.TakeControlValue(dwIDCtl, c => ((ComboBox)c).SelectedIndex = dwIDItem);
                return 0;
            }

            public int OnButtonClicked(IFileDialogCustomize pfdc, int dwIDCtl)
            {
                owner.TakeControlValue(dwIDCtl, c => (c as Button)?.PerformClick());
                return 0;
            }

            public int OnCheckButtonToggled(IFileDialogCustomize pfdc, int dwIDCtl, bool bChecked)
            {
                owner.TakeControlValue(dwIDCtl, c => ((CheckBox)c).Checked = bChecked);
                return 0;
            }

            public int OnControlActivating(IFileDialogCustomize pfdc, int dwIDCtl)
            {
                return 0;
            }
        }

        #region Native declarations

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SHCreateItemFromParsingName(string pszPath, IntPtr pbc, ref Guid riid, out IShellItem ppv);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct FilterSpec
        {
            [MarshalAs(UnmanagedType.LPWStr)] public string Name;
            [MarshalAs(UnmanagedType.LPWStr)] public string Spec;
        }

        [ComImport, Guid("42f85136-db7e-439c-85f1-e4075d135fc8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IFileDialog
        {
            [PreserveSig] int Show(IntPtr parent);
            void SetFileTypes(uint cFileTypes, [MarshalAs(UnmanagedType.LPArray)] FilterSpec[] rgFilterSpec);
            void SetFileTypeIndex(uint iFileType);
            void GetFileTypeIndex(out uint piFileType);
            void Advise([MarshalAs(UnmanagedType.Interface)] IFileDialogEvents pfde, out uint pdwCookie);
            void Unadvise(uint dwCookie);
            void SetOptions(uint fos);
            void GetOptions(out uint pfos);
            void SetDefaultFolder(IShellItem psi);
            void SetFolder(IShellItem psi);
            void GetFolder(out IShellItem ppsi);
            void GetCurrentSelection(out IShellItem ppsi);
            void SetFileName([MarshalAs(UnmanagedType.LPWStr)] string pszName);
            void GetFileName([MarshalAs(UnmanagedType.LPWStr)] out string pszName);
            void SetTitle([MarshalAs(UnmanagedType.LPWStr)] string pszTitle);
            void SetOkButtonLabel([MarshalAs(UnmanagedType.LPWStr)] string pszText);
            void SetFileNameLabel([MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
            void GetResult(out IShellItem ppsi);
            void AddPlace(IShellItem psi, int fdap);
            void SetDefaultExtension([MarshalAs(UnmanagedType.LPWStr)] string pszDefaultExtension);
            void Close(int hr);
            void SetClientGuid(ref Guid guid);
            void ClearClientData();
            void SetFilter(IntPtr pFilter);
        }

        [ComImport, Guid("e6fdd21a-163f-4975-9c8c-a69f1ba37034"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IFileDialogCustomize
        {
            void EnableOpenDropDown(int dwIDCtl);
            void AddMenu(int dwIDCtl, [MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
            void AddPushButton(int dwIDCtl, [MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
            void AddComboBox(int dwIDCtl);
            void AddRadioButtonList(int dwIDCtl);
            void AddCheckButton(int dwIDCtl, [MarshalAs(UnmanagedType.LPWStr)] string pszLabel, [MarshalAs(UnmanagedType.Bool)] bool bChecked);
            void AddEditBox(int dwIDCtl, [MarshalAs(UnmanagedType.LPWStr)] string pszText);
            void AddSeparator(int dwIDCtl);
            void AddText(int dwIDCtl, [MarshalAs(UnmanagedType.LPWStr)] string pszText);
            void SetControlLabel(int dwIDCtl, [MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
            void GetControlState(int dwIDCtl, out uint pdwState);
            void SetControlState(int dwIDCtl, uint dwState);
            void GetEditBoxText(int dwIDCtl, out IntPtr ppszText);
            void SetEditBoxText(int dwIDCtl, [MarshalAs(UnmanagedType.LPWStr)] string pszText);
            void GetCheckButtonState(int dwIDCtl, [MarshalAs(UnmanagedType.Bool)] out bool pbChecked);
            void SetCheckButtonState(int dwIDCtl, [MarshalAs(UnmanagedType.Bool)] bool bChecked);
            void AddControlItem(int dwIDCtl, int dwIDItem, [MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
            void RemoveControlItem(int dwIDCtl, int dwIDItem);
            void RemoveAllControlItems(int dwIDCtl);
            void GetControlItemState(int dwIDCtl, int dwIDItem, out uint pdwState);
            void SetControlItemState(int dwIDCtl, int dwIDItem, uint dwState);
            void GetSelectedControlItem(int dwIDCtl, out int pdwIDItem);
            void SetSelectedControlItem(int dwIDCtl, int dwIDItem);
            void StartVisualGroup(int dwIDCtl, [MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
            void EndVisualGroup();
            void MakeProminent(int dwIDCtl);
            void SetControlItemText(int dwIDCtl, int dwIDItem, [MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
        }

        [ComImport, Guid("973510DB-7D7F-452B-8975-74A85828D354"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IFileDialogEvents
        {
            [PreserveSig] int OnFileOk([MarshalAs(UnmanagedType.Interface)] IFileDialog pfd);
            [PreserveSig] int OnFolderChanging([MarshalAs(UnmanagedType.Interface)] IFileDialog pfd, [MarshalAs(UnmanagedType.Interface)] IShellItem psiFolder);
            [PreserveSig] int OnFolderChange([MarshalAs(UnmanagedType.Interface)] IFileDialog pfd);
            [PreserveSig] int OnSelectionChange([MarshalAs(UnmanagedType.Interface)] IFileDialog pfd);
            [PreserveSig] int OnShareViolation([MarshalAs(UnmanagedType.Interface)] IFileDialog pfd, [MarshalAs(UnmanagedType.Interface)] IShellItem psi, out int pResponse);
            [PreserveSig] int OnTypeChange([MarshalAs(UnmanagedType.Interface)] IFileDialog pfd);
            [PreserveSig] int OnOverwrite([MarshalAs(UnmanagedType.Interface)] IFileDialog pfd, [MarshalAs(UnmanagedType.Interface)] IShellItem psi, out int pResponse);
        }

        [ComImport, Guid("36116642-D713-4b97-9B83-7484A9D00433"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IFileDialogControlEvents
        {
            [PreserveSig] int OnItemSelected([MarshalAs(UnmanagedType.Interface)] IFileDialogCustomize pfdc, int dwIDCtl, int dwIDItem);
            [PreserveSig] int OnButtonClicked([MarshalAs(UnmanagedType.Interface)] IFileDialogCustomize pfdc, int dwIDCtl);
            [PreserveSig] int OnCheckButtonToggled([MarshalAs(UnmanagedType.Interface)] IFileDialogCustomize pfdc, int dwIDCtl, [MarshalAs(UnmanagedType.Bool)] bool bChecked);
            [PreserveSig] int OnControlActivating([MarshalAs(UnmanagedType.Interface)] IFileDialogCustomize pfdc, int dwIDCtl);
        }

        [ComImport, Guid("43826D1E-E718-42EE-BC55-A1E261C37BFE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IShellItem
        {
            void BindToHandler(IntPtr pbc, ref Guid bhid, ref Guid riid, out IntPtr ppv);
            void GetParent(out IShellItem ppsi);
            void GetDisplayName(uint sigdnName, [MarshalAs(UnmanagedType.LPWStr)] out string ppszName);
            void GetAttributes(uint sfgaoMask, out uint psfgaoAttribs);
            void Compare(IShellItem psi, uint hint, out int piOrder);
        }

        #endregion
    }
}
