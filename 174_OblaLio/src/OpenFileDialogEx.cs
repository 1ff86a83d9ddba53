/*
 * An open-file dialog that uses a CommonOpenFileDialog when Vista dialogs are enabled on Vista,
 * and otherwise falls back to the base class and native GetOpenFileName. Most properties repeat
 * the same check and route to whichever dialog is active. A file-type change records the filter
 * name in the shared LastFilter and rebuilds the visible custom panels. A selection change calls
 * the selection handler set through Callback for each new existing file. CloseDialog closes the
 * active dialog and stores a file-to-config map for the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using OblaLio.Win32;

namespace OblaLio
{
	public class OpenFileDialogEx : BaseFileDialogEx, IOpenFileDialog, IFileDialog
	{
		private bool allowMultiselect;

		/// <summary>
		/// Set once any non-empty selection is seen; nothing here resets it.
		/// </summary>
		private bool selectionChangedHit;

		/// <summary>
		/// Filled by CloseDialog, so it is null until then and after the one-argument overload.
		/// </summary>
		private IDictionary<string, string> fileNameToConfig;

		public CommonOpenFileDialog openDialog;

		public bool SelectionChangedHit => selectionChangedHit;

		public IDictionary<string, string> FileNameToConfig => fileNameToConfig;

		public OpenFileDialogEx()
		{
			openDialog = new CommonOpenFileDialog();
			openDialog.FileTypeChanged += openDialog_FileTypeChanged;
			openDialog.SelectionChanged += openDialog_SelectionChanged;
		}

		/// <summary>
		/// Because return inside try still runs finally, base.Dispose is called even when already
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (base.IsDisposed)
				{
					return;
				}
				if (openDialog != null)
				{
					openDialog.Dispose();
				}
				openDialog = null;
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void openDialog_FileTypeChanged(object sender, EventArgs e)
		{
			// The current type index is turned into its display name, which then decides the
			// panels; all controls are hidden first so only panels matching the new filter are
			// refreshed back.
			openDialog.GetFileTypeIndex(out var flags);
			openDialog.GetFileType(flags, out var displayName, out var _);
			BaseFileDialogEx.LastFilter = displayName;
			openDialog.HideAllControls();
			UpdatePanels(BaseFileDialogEx.LastFilter);
		}

		public void openDialog_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				string currentSelection = openDialog.GetCurrentSelection();
				// An empty selection returns before LastFile and LastPath change, so the previous
				// file still counts as last seen.
				if (string.IsNullOrEmpty(currentSelection))
				{
					return;
				}
				selectionChangedHit = true;
				string fileName = Path.GetFileName(currentSelection);
				string directoryName = Path.GetDirectoryName(currentSelection);
				Trace.WriteLine("File is " + currentSelection);
				// The handler fires only when the file name or folder differs from the last one seen
				// and the file exists, so repeats and folders are skipped.
				if ((fileName != BaseFileDialogEx.LastFile || directoryName != BaseFileDialogEx.LastPath) && File.Exists(currentSelection))
				{
					openDialog.selectionHandler(currentSelection, this);
				}
				// The last-seen values update even when the handler was skipped, such as for a
				// folder.
				BaseFileDialogEx.LastFile = fileName;
				BaseFileDialogEx.LastPath = directoryName;
			}
			catch (Exception)
			{
			}
		}

		private void UpdatePanels(string filter)
		{
			// displayedPanels is rebuilt from scratch on each call from allPanels.
			displayedPanels.Clear();
			foreach (Control allPanel in allPanels)
			{
				IFilePanel innerPanel = allPanel as IFilePanel;
				if (innerPanel == null)
				{
					continue;
				}
				// Always-shown panels are added whatever the filter; others only when
				// FilterMatches accepts it.
				if (innerPanel.AlwaysShow || innerPanel.AlwaysShowOnImport)
				{
					displayedPanels.Add(allPanel);
				}
				else if (innerPanel.FilterMatches(filter) && !displayedPanels.Contains(allPanel))
				{
					displayedPanels.Add(allPanel);
				}
			}
			foreach (Control displayedPanel in displayedPanels)
			{
				RefreshControls(displayedPanel);
			}
		}

		public override void RefreshControls(Control panel)
		{
			// Panels not currently displayed are left untouched.
			if (displayedPanels.Contains(panel))
			{
				BaseFileDialogEx.RefreshControlsBase(openDialog, panel);
			}
		}

		public override void AddPanel(Control panel)
		{
			// Only registers the panel; it is shown once UpdatePanels selects it.
			allPanels.Add(panel);
		}

		protected override int GetOfnFlagsToSet()
		{
			// Bit 4 is always added to the base flags, and 512 only while Multiselect is on.
			int flags = base.GetOfnFlagsToSet() | 4;
			if (allowMultiselect)
			{
				flags |= 512;
			}
			return flags;
		}

		public override bool Show()
		{
			if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
			{
				if (!openDialog.ShowDialog().Canceled)
				{
					return true;
				}
				return false;
			}
			// A ref argument needs a variable, so OFNStruct is read into a local first.
			OblaLio.Win32.UnsafeNativeMethods.OpenFileName oFNStruct = OFNStruct;
			return OblaLio.Win32.UnsafeNativeMethods.GetOpenFileName(ref oFNStruct);
		}

		public void CloseDialog(bool isOK)
		{
			CloseDialog(isOK, null, null);
		}

		public void CloseDialog(bool isOK, Collection<string> names, IDictionary<string, string> fileNameToConfig)
		{
			if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
			{
				openDialog.CloseDialog(isOK, names);
			}
			else
			{
				CloseXPDialog(isOK, names);
			}
			// Stored after either dialog closes; the one-argument overload passes null.
			this.fileNameToConfig = fileNameToConfig;
		}

		public override DialogResult ShowDialog()
		{
			// An enabled, existing saved location wins; otherwise the command-line directory is
			// used without an existence check.
			if (UserSettings.Default.UseDefaultOpen && !string.IsNullOrEmpty(UserSettings.Default.DefaultOpenLocation) && Directory.Exists(UserSettings.Default.DefaultOpenLocation))
			{
				InitialDirectory = UserSettings.Default.DefaultOpenLocation;
			}
			else if (!string.IsNullOrEmpty(CommandLine.Instance.DefaultOpenDirectory))
			{
				InitialDirectory = CommandLine.Instance.DefaultOpenDirectory;
			}
			if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
			{
				// Events and custom controls are set up right before each show, and all controls
				// start hidden until a filter chooses them.
				openDialog.InitializeEvents();
				openDialog.SetControls(allPanels);
				openDialog.HideAllControls();
				if (!string.IsNullOrEmpty(InitialDirectory))
				{
					openDialog.SetFolder(InitialDirectory);
				}
				if (PickFolders)
				{
					// No filter applies when picking folders, so panels are chosen for an empty
					// filter.
					UpdatePanels(string.Empty);
				}
				CommonFileDialogResult commonFileDialogResult = openDialog.ShowDialog();
				// Bindings update after the dialog closes, whether it was confirmed or canceled.
				UpdateBindings(true, null, null);
				if (!commonFileDialogResult.Canceled)
				{
					return DialogResult.OK;
				}
				return DialogResult.Cancel;
			}
			return base.ShowDialog();
		}

		public override IntPtr ParentWindow
		{
			get
			{
				if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
				{
					return openDialog.ParentWindow;
				}
				return base.ParentWindow;
			}
			set
			{
				if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
				{
					openDialog.ParentWindow = value;
				}
				else
				{
					base.ParentWindow = value;
				}
			}
		}

		public override string[] FileNames
		{
			get
			{
				if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
				{
					// The collection is copied into a new array sized from its count.
					int count = openDialog.FileNames.Count;
					int index = 0;
					string[] fileNames = new string[count];
					foreach (string fileName in openDialog.FileNames)
					{
						fileNames[index++] = fileName;
					}
					return fileNames;
				}
				return base.FileNames;
			}
		}

		public CommonOpenFileDialog.SelectionDelegate Callback
		{
			set
			{
				openDialog.selectionHandler = value;
				// On the legacy path the base field openDlg is pointed at this instance.
				if (!IncubatorOptions.VistaDialogs || !ApplicationHelper.IsVista)
				{
					openDlg = this;
				}
			}
		}

		public string Folder
		{
			get
			{
				if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
				{
					openDialog.GetFolder(out string folderPath);
					return folderPath;
				}
				// The legacy path has no folder to report, so an empty string is returned.
				return string.Empty;
			}
		}

		public override string Filter
		{
			get
			{
				if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
				{
					return openDialog.Filter;
				}
				return base.Filter;
			}
			set
			{
				if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
				{
					openDialog.Filter = value;
				}
				else
				{
					base.Filter = value;
				}
			}
		}

		public override int FilterIndex
		{
			get
			{
				if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
				{
					// The native type index is returned as reported by the dialog.
					openDialog.GetFileTypeIndex(out var flags);
					return (int)flags;
				}
				return base.FilterIndex;
			}
			set
			{
				if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
				{
					openDialog.SetFileTypeIndex((uint)value);
				}
				else
				{
					base.FilterIndex = value;
				}
			}
		}

		public void TryUpdateComboBox(Control c)
		{
			if (openDialog != null)
			{
				openDialog.UpdateComboBox(c);
			}
		}

		[DefaultValue(false)]
		public bool Multiselect
		{
			get
			{
				return allowMultiselect;
			}
			set
			{
				// The flags are recomputed only when the value actually changes.
				if (allowMultiselect != value)
				{
					allowMultiselect = value;
					ResetOfnFlags();
				}
			}
		}

		public string Title
		{
			get
			{
				if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
				{
					return openDialog.Title;
				}
				return base.Title;
			}
			set
			{
				if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
				{
					openDialog.Title = value;
				}
				else
				{
					base.Title = value;
				}
			}
		}

		public void SetFileName(string name)
		{
			// Goes to the common dialog on both paths.
			openDialog.SetFileName(name);
		}
	}
}
