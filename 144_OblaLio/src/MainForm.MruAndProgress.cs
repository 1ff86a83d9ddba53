/*
 * Handles the main window's journal key presses, closing and renaming of docked view tabs,
 * duplication of graphics windows, the application message filter, the recent-file and autosave
 * menus, and the progress display. Recent files live in mruFiles. Adding one only sets
 * mruFilesChanged, and UpdateMruMenus rebuilds both the ribbon and backstage recent lists only
 * while that flag is set, reusing UI commands looked up by generated name. InitializeAutosave runs
 * before LoadAutosaveFiles, which either hides the autosave menu or fills the autosave gallery
 * with one restore button per file. Progress events may arrive off the UI thread, so the handlers
 * marshal status-bar work with BeginInvoke and popup work through progressForm, ignoring
 * exceptions from a popup that has already gone.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>

    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, IDisposable, ILoupe, IScreenKeys, IRadialMenu, IMainForm
    {

        #region Journal

        /// <summary>
        /// Writes nothing when there is no active window or no active view, so only key presses
        /// that can be tied to a view's journal name are recorded.
        /// </summary>
        public void WriteKeyPressToJournal(int modifiedKey)
        {
            if (ActiveWindow is null)
            {
                return;
            }

            if (ActiveWindow.ActiveView is null)
            {
                return;
            }

            Session.WriteKeyPress(modifiedKey, ActiveWindow.ActiveView.NameToJournal);
        }

        #endregion

        #region Window Management

        /// <summary>
        /// Searches the bars for the dock container tagged with this window. When found, it hides
        /// the window, removes and disposes the container, and disposes the window. It also closes
        /// the enclosing form if this main form owns it. The break stops after the first match, so
        /// only one container per call is removed.
        /// </summary>
        private void RemoveWindowTab(IInteractionWindow window)
        {
            foreach (Bar bar in MainFormManager.DockingManager.Bars)
            {
                DockContainerItem item = GetDockContainerItem(bar, window);
                if (item != null)
                {
                    // The structure view panel is disabled while the window is hidden and
                    // re-enabled in finally, so it comes back even if hiding throws.
                    structureDockItem.StructureViewPanel.Enabled = false;
                    try
                    {
                        Control c = window as Control;
                        if (c != null && c.Visible)
                            c.Visible = false;
                    }
                    finally
                    {
                        structureDockItem.StructureViewPanel.Enabled = true;
                    }

                    // Get the form that the dock container is hosted within.
                    Control parent = item.Control.Parent;
                    // Climbing to the root control before FindForm gives the top-level form the
                    // container sits in, such as a floating dock form, rather than an inner
                    // control.
                    while (parent != null && parent.Parent != null)
                        parent = parent.Parent;
                    Form form = null;
                    if (parent != null)
                        form = parent.FindForm();

                    // The form was looked up above, while item.Control was still attached; only
                    // then are the item and window removed and disposed.
                    bar.Items.Remove(item);
                    // Clearing Tag drops the container's reference to the window before the
                    // container is disposed.
                    item.Tag = null;
                    item.Dispose();

                    Disposable.DisposeIfPossible(window);

                    // Shut down the floating window.
                    if (form != null && form.Owner == this)
                        form.Close();
                    break;
                }
            }
        }


        /// <summary>
        /// Records undo actions that can recreate a closing design or drawing window; other window
        /// types record nothing. While the undo manager is rolling, nothing is recorded, so
        /// replaying an undo does not add fresh actions.
        /// </summary>
        public static void AddCloseWindowUndoAction(IInteractionWindow window)
        {
            if (UndoManagerBase.Instance.IsRolling)
                return;
            if (window is DesignWindow designWindow)
            {
                // For a design window its window-state actions go in first, followed by the action
                // that holds its part, id, visibility and embedded window handler.
                designWindow.AddWindowStateUndoActions(UndoActionType.Do);
                Session.Current.AddUndoAction(new RedoCreateDesignWindow((IPart)window.Object, window.Id, designWindow.Visible, designWindow.EmbeddedWindowHandler), UndoActionType.Do);
            }
            else if (window is Drawing.DrawingWindow drawingWindow)
                Session.Current.AddUndoAction(new RedoCreateDrawingWindow(drawingWindow), UndoActionType.Do);
        }
        /// <summary>
        /// Linear search of the bar's items by reference equality on Tag; returns null when no item
        /// carries this window.
        /// </summary>
        private static DockContainerItem GetDockContainerItem(Bar bar, IInteractionWindow window)
        {
            foreach (DockContainerItem item in bar.Items)
            {
                if (item.Tag == window)
                {
                    return item;
                }
            }

            return null;
        }

        public static void UpdateWindowNames(IEvalContext context)
        {
            // The cast to IEvaluation is applied to every interaction window while filtering, and
            // each match is then cast to GraphicsWindow, so both casts must hold for the windows
            // involved.
            foreach (var window in InteractionWindows.Where(window => ((IEvaluation)window.Object).Context == context))
                ((GraphicsWindow)window).UpdateDisplayName();
        }

        /// <summary>
        /// Renames the windows of each context (a save can give its documents new names) and sets
        /// the title bar, which names the active window.
        /// </summary>
        public static void UpdateWindowsAndTitle(IEnumerable<IEvalContext> contexts)
        {
            foreach (var context in contexts)
                UpdateWindowNames(context);
            // The title is only set when a main form instance exists; the renaming above runs
            // either way.
            if (Instance != null)
                Instance.SetWindowTitle();
        }

        /// <summary>
        /// Sets the tab text of every visible graphics window showing the scene and returns false
        /// when there is none. A single window gets its plain display name. Several windows get a
        /// ":n" suffix in ascending Id order.
        /// </summary>
        public bool UpdateWindowNameSuffices(IEvaluation scene)
        {
            // Every tab window is cast to GraphicsWindow before filtering, so a tab of another
            // type throws InvalidCastException here.
            var windows = InteractionWindowsByTab.Cast<GraphicsWindow>().Where(window => window.Visible && window.Object == scene).ToList();
            if (windows.Count == 0) return false;

            bool differentiateNames;
            if (windows.Count > 1)
            {
                // Example: three windows named Beam with Ids 7, 3 and 5 are sorted to 3, 5, 7 and
                // labelled Beam:1, Beam:2 and Beam:3.
                windows.Sort((w1, w2) => w1.Id - w2.Id);
                differentiateNames = true;
            }
            else
            {
                differentiateNames = false;
            }

            int windowNumber = 1;
            foreach (var window in windows)
            {
                string windowName = StringHelper.EscapeAmpersands(window.DisplayName);

                if (differentiateNames)
                {
                    // windowNumber only advances when names are differentiated, so the numbering
                    // starts at 1 for each call.
                    windowName = string.Format("{0}:{1}", windowName, windowNumber++);
                }
                var dockingManager = MainFormManager.DockingManager;
                var container = dockingManager.GetDockContainerItem(window);
                dockingManager.SetBarItemText(container, windowName);
            }

            return true;
        }


        #endregion

        #region Windows

        /// <summary>
        /// Returns the active tool's interaction handler only when the window is in section
        /// manipulation with the section shown. Otherwise, or when the handler does not implement
        /// IProvideUIInformation, the result is null.
        /// </summary>
        internal static IProvideUIInformation GetCoordinateProvider(IInteractionWindow window)
        {
            if (window.ViewManipulation == ViewManipulation.Section && window.ShowSection)
            {
                return window.ActiveTool.InteractionHandler as IProvideUIInformation;
            }

            return null;
        }

        /// <summary>
        /// Mouse-move handler for design windows. It shows section coordinates in the status bar
        /// when a coordinate provider exists. Otherwise it clears and hides the coordinate label,
        /// but only if nothing is selected. It does nothing once the main form instance is gone.
        /// </summary>
        private static void designWindow_MouseMove(object sender, MouseEventArgs e)
        {
            MainForm mainForm = Instance;
            if (mainForm is null)
            {
                return;
            }

            // The sender must be an IInteractionWindow; any other sender throws
            // InvalidCastException.
            IInteractionWindow window = (IInteractionWindow)sender;

            IProvideUIInformation coordinateProvider = GetCoordinateProvider(window);
            if (coordinateProvider != null)
            {
                mainForm.SetCoordinatesStatusLabel(coordinateProvider.Coordinates, window.ActiveTool.InteractionHandler.CurrentContext);
            }
            else
            {
                // With something selected the label is left unchanged.
                if (!HasSomethingSelected)
                {
                    // The status view model may be absent; the status bar label is cleared and
                    // hidden either way.
                    if (mainForm.ViewModels.Status != null)
                    {
                        mainForm.ViewModels.Status.Coordinates = string.Empty;
                    }
                    mainForm.coordinateStatusBarLabel.Text = string.Empty;
                    mainForm.coordinateStatusBarLabel.Visible = false;
                }
            }
        }


        /// <summary>
        /// Passing id 0 keeps whatever id the clone was given.
        /// </summary>
        public static GraphicsWindow DuplicateWindow(GraphicsWindow window)
        {
            return DuplicateWindow(window, 0);
        }

        /// <summary>
        /// Does the duplication inside a named session command through the local function.
        /// newWindow is captured by that function and stays null unless ExecuteCommand runs it.
        /// </summary>
        private static GraphicsWindow DuplicateWindow(GraphicsWindow window, int id)
        {
            
            GraphicsWindow newWindow = null;

            Session.Current.ExecuteCommand(Properties.Resources.NewWindowCommandName, MethodInvoker);

            return newWindow;

            void MethodInvoker()
            {
                newWindow = window.Clone();
                // A nonzero id overrides the clone's own id.
                if (id != 0)
                    newWindow.Id = id;
                // The undo action pairs the source and new window ids and is only recorded when
                // not rolling undo.
                if (!UndoManagerBase.Instance.IsRolling)
                    Session.Current.AddUndoAction(new UndoDuplicateWindow(window.Id, newWindow.Id), UndoActionType.Do);
                // The new window gets its document tab before it is initialized, zoomed,
                // journalled, wired for events and given its saved settings.
                MainFormManager.DockingManager.CreateDocumentTab(newWindow);
                newWindow.Initialize(Properties.Settings.Default.IncrementalGraphics, Properties.Settings.Default.ShowHatching, window.ShowSection);
                newWindow.ZoomExtents(false, false, false); // Enhancement 25943
                JournalRunner.JournalWriteOptions(newWindow); // Option written once here instead of onWindowCreated
                AddSectionChangeAndMouseMoveEvents(newWindow);
                // The selection tool is set on whatever InteractionWindow.ActiveWindow returns at
                // this point, before the new window's settings are loaded.
                SetToolCommand.Execute(InteractionWindow.ActiveWindow, new SelectionTool(InteractionWindow.ActiveWindow, SelectionToolMode.Normal), UICommands.UICommandHelper.SelectCommand.Text, SetToolOperation.Activate);
                newWindow.LoadSettings();
                return;
            }
        }

        #endregion

        #region Message Filter

        private void InitializeMessageFilter()
        {
            // The filter receives this form and is registered with the application, so it sees
            // messages from this thread's message loop before they are dispatched.
            messageFilter = new MessageFilter(this);

            System.Windows.Forms.Application.AddMessageFilter(messageFilter);
        }

        /// <summary>
        /// Returns null until InitializeMessageFilter has run.
        /// </summary>
        internal MessageFilter MessageFilterInstance
        {
            get { return this.messageFilter; }
        }

        #endregion

        #region Mru File Handling
        public void OnMruFile(object sender, EventArgs e)
        {
            // In special results mode the active window must first close with its result; if that
            // close is refused, the recent file is not opened.
            if (ApplicationHelper.Instance.SpecialResultsActive)
            {
                if (ActiveWindow != null)
                {
                    bool allow = AttemptCloseWindowWithResult(ActiveWindow);
                    if (!allow)
                    {
                        return;
                    }
                }
            }

            ICollection<string> result;
            IDictionary<string, ICustomFileOpenHandler> customFiles =
                FileHelper.GetCustomHandlers(ListHelper.List((string)(sender as UICommand).Tag), out result);
            // Persistence data comes from the first entry of result, or from null when result is
            // empty.
            var data = ImportFilePersistenceData.CreatePersistenceData(result.FirstOrDefault());
            OpenDocumentCommand command = new OpenDocumentCommand(result, data);
            command.SetCustomFiles(customFiles);
            Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// Restores an autosave. The item is marked as restoring, its file is opened, the file is
        /// deleted, the autosave XML is purged, and its gallery button is removed. The restoring
        /// mark is cleared last, and failures in deletion or button removal are only traced.
        /// </summary>
        public void OnRestoreAutosaveFile(object sender, EventArgs e)
        {
            AutosaveItem item = (AutosaveItem)(sender as UICommand).Tag;
            Autosave.Instance.AddRestoringItem(item);

            var data = ImportFilePersistenceData.CreatePersistenceData(item.FullName);
            Session.Current.ExecuteCommand(new OpenDocumentCommand(CollectionHelper.Create(item.FullName), data));

            try
            {
                // The file is deleted only after the open command has run. A failed delete is
                // traced and does not stop the remaining steps.
                File.Delete(item.FullName);
            }
            catch (Exception exc)
            {
                Trace.WriteLine("Error deleting restored file: " + exc.Message);
            }

            Autosave.Instance.PurgeAutosaveXML();

            try
            {
                ButtonItem itemToRemove = (ButtonItem)item.MruControl;
                // Any failure finding or removing the button is traced, so RemoveRestoringItem
                // below still runs.
                autoSaveGalleryContainer.SubItems.Remove(autoSaveGalleryContainer.SubItems.IndexOf(itemToRemove));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error removing item: " + ex.Message);
            }
            Autosave.Instance.RemoveRestoringItem();
        }

        /// <summary>
        /// Skips recording while an API command is in progress unless notIfApi is false. It only
        /// marks the list changed; the menus are rebuilt later by UpdateMruMenus.
        /// </summary>
        public void AddMruFile(string file, bool notIfApi = true)
        {
            if (notIfApi && Session.Current.ApiCommandIsInProgress)
                return;

            AddMruFileImpl(file);
        }

        private void LoadAutosaveFiles()
        {
            string location = UserSettings.Default.AutosaveLocation;
            // The menu is hidden when autosave is off, the location is empty or missing, or the
            // license is view-only.
            if (!UserSettings.Default.Autosave || string.IsNullOrEmpty(location)
                 || !Directory.Exists(location)
                 || License.Instance.IsViewOnly)
            {
                EnableAutosaveMenu(false);
                return;
            }

            foreach (FileInfo info in Autosave.Instance.AutosaveFiles)
            {
                string originalName = Autosave.Instance.GetOriginalFilename(info.FullName);
                // Each item keeps the full path, the decoded name and the original file name for
                // the button text and hint.
                autoSaveFiles.Add(new AutosaveItem(info.FullName, Autosave.Instance.DecodeFilename(info.FullName), originalName));
            }

            // No autosave files found also hides the menu, so an empty gallery is never shown.
            if (autoSaveFiles.Count == 0)
            {
                EnableAutosaveMenu(false);
                return;
            }
            AddAutosaveFilesToMenu();
        }

        /// <summary>
        /// Visible and Enabled always change together.
        /// </summary>
        private void EnableAutosaveMenu(bool enabled)
        {
            commandContainer.autosaveFileCommand.Visible = enabled;
            commandContainer.autosaveFileCommand.Enabled = enabled;
        }

        private void InitializeAutosave()
        {
            // The beam cache is created before the autosave checks, so it exists even when
            // autosave is disabled.
            if (Autosave.Instance.BeamCache is null)
            {
                Autosave.Instance.BeamCache = new BeamCache();
            }

            if (!UserSettings.Default.Autosave || License.Instance.IsViewOnly)
            {
                EnableAutosaveMenu(false);
                return;
            }

            string location = UserSettings.Default.AutosaveLocation;
            // Only an empty location falls back to the default path; a user-set location is not
            // created here, and LoadAutosaveFiles hides the menu if it does not exist.
            if (string.IsNullOrEmpty(location))
            {
                // Create an Autosave directory in the application data directory
                location = UserSettings.Default.AutosaveLocation = Program.OblaLioAppDataDirectory() + "Autosave";
                // The default path is written back to the settings before the directory is
                // created.
                if (!Directory.Exists(location))
                    Directory.CreateDirectory(location);
            }

            LoadAutosaveFiles();
        }

        private void LoadMruFilesFromSettings()
        {
            // Starts a fresh list capped by MaxMruEntries. If no list is saved, it stays empty and
            // the menus are not rebuilt here.
            mruFiles = new MruList(UserSettings.Default.MaxMruEntries);
            StringCollection mruList = UserSettings.Default.MruFileList;
            if (mruList is null)
                return;
            // Entries are added from last to first, so the first saved entry is the last one
            // added.
            for (int i = mruList.Count - 1; i >= 0; i--)
            {
                mruFiles.Add(mruList[i]);
            }
            mruFilesChanged = true;
            UpdateMruMenus();
        }

        private void AddAutosaveFilesToMenu()
        {
            // The gallery is cleared and the label added back first, so each button inserted at
            // buttonCount + 1 lands after the label in sorted order.
            UICommandHelper.ClearItems(autoSaveGalleryContainer.SubItems);
            autoSaveGalleryContainer.SubItems.Add(autosaveLabelItem);
            int buttonCount = 0;

            // Sort the file by date as a poor man's MRU
            SortAutosaveFilesByDate();

            // Add the autosave list items
            foreach (AutosaveItem item in autoSaveFiles)
            {
                string file = item.FullName;
                // Example: the third item gets button asv2_ButtonItem and command Asv2 and is
                // inserted at index 3.
                ButtonItem button = CreateButton("asv", buttonCount);
                string commandName = "Asv" + buttonCount;
                string name = Path.GetFileName(item.DecodedName);
                FileInfo info = new FileInfo(item.FullName);
                // The last write time is read from the file on disk, so the text reflects when the
                // autosave was written.
                string tooltipText = name + " (" + info.LastWriteTime + ")";
                ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
                UICommand command = this.uiCommandManager1.GetUICommand(commandName);
                // A command of this name is created only once; later rebuilds reuse it and
                // overwrite its tag, text and hint.
                if (command is null)
                    command = UICommandHelper.AddCommand(commandName, tooltipText, (Image)resources.GetObject("newCommand.Image"), OnRestoreAutosaveFile);
                item.MruControl = button;
                command.Tag = item;
                command.Text = tooltipText;
                command.Hint = item.OriginalName + " (Saved at " + info.LastWriteTime.ToShortTimeString() + " on " + info.LastWriteTime.ToShortDateString() + ")";
                command.Journal = false;
                string fullPath = Path.GetFullPath(file);
                // getIcon is false, so autosave buttons get the default image and no thumbnail.
                CreateMenuTooltip(ref command, fullPath, button, false);


                uiCommandManager1.SetUICommand(button, command);
                this.autoSaveGalleryContainer.SubItems.Insert(buttonCount + 1, button);
                buttonCount++;
            }
        }
        private void SortAutosaveFilesByDate()
        {
            try
            {
                // If sorting throws, the message is traced and the list keeps whatever order it
                // has.
                autoSaveFiles.Sort(new CompareAutosaveItemInfo());
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }
        public void RemoveAutosaveFilesFromMRU()
        {
            // Removes every gallery entry, the label included, and hides the menu; autoSaveFiles
            // itself is left as it is.
            autoSaveGalleryContainer.SubItems.Clear();
            EnableAutosaveMenu(false);
        }
        private void AddMruFileImpl(string file)
        {
            // Only marks the list changed; the menus are not rebuilt until UpdateMruMenus runs.
            mruFiles.Add(file);
            mruFilesChanged = true;
        }

        public void ForceMruUpdate()
        {
            // Makes the next UpdateMruMenus call rebuild the menus even if the list has not
            // changed.
            mruFilesChanged = true;
        }

        private void UpdateMruMenus()
        {
            if (!mruFilesChanged)
                return;

            // The flag is cleared before rebuilding, so a second call without changes does
            // nothing.
            mruFilesChanged = false;

            UICommandHelper.ClearItems(mruItemContainer.SubItems);
            mruItemContainer.SubItems.Add(mruHeaderLabelItem);
            // The header item is re-added and bound to the recent documents command after each
            // clear.
            this.uiCommandManager1.SetUICommand(mruHeaderLabelItem, commandContainer.recentDocumentsCommand);
            AddRegularMruItems(mruItemContainer.SubItems);

            UICommandHelper.ClearItems(bsRecentDocumentsItemPanel.Items);
            AddBackstageMruItems(bsRecentDocumentsItemPanel.Items);
        }

        /// <summary>
        /// Rebuilds the ribbon recent buttons and the _recentDocuments view-model list. Files
        /// missing from disk are skipped, and sample models are skipped in special results mode.
        /// buttonCount counts only shown files, so names and key tips stay consecutive.
        /// </summary>
        private void AddRegularMruItems(SubItemsCollection panelCollection)
        {
            _recentDocuments.Commands.Clear();
            int buttonCount = 0;
            // Add the MRU list items
            foreach (string file in mruFiles)
            {
                UICommand command;

                if (File.Exists(file))
                {
                    if (ApplicationHelper.Instance.SpecialResultsActive)
                    {
                        if (SpecialResultsModule.IsSampleModel(file))
                        {
                            continue;
                        }
                    }

                    // Example: with A missing and B, C present, B gets Mru0 with key tip 1 and C
                    // gets Mru1 with key tip 2.
                    ButtonItem button = CreateButton("mru_", buttonCount);
                    string commandName = "Mru" + buttonCount;
                    string name =  StringHelper.EscapeAmpersands(Path.GetFileName(file));
                    ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
                    // Commands are reused by name across rebuilds, so a rebuild refreshes existing
                    // commands rather than adding new ones.
                    command = this.uiCommandManager1.GetUICommand(commandName);
                    if (command is null)
                        command = UICommandHelper.AddCommand(commandName, name, (Image)resources.GetObject("newCommand.Image"), OnMruFile);
                    command.Tag = file;
                    command.Text = name;
                    command.Hint = file;
                    command.KeyTip = (buttonCount + 1).ToString();
                    command.Journal = false;
                    string fullPath = Path.GetFullPath(file);
                    CreateMenuTooltip(ref command, fullPath, button, true);


                    uiCommandManager1.SetUICommand(button, command);
                    panelCollection.Add(button);
                    buttonCount++;
                    // The view-model entry is added through a task run on the main thread. command
                    // is declared inside the loop body, so each task captures its own command.
                    InvokeHelper.ExecuteOnMainThread(
                        new Task(
                            () => _recentDocuments.Commands.Add(OblaLio.ViewModels.CommandViewModel.Create(command, true)))
                    );
                }
            }
        }

        /// <summary>
        /// Fills the backstage list from the same files, but without the special-results filter or
        /// key tips. The text is markup with the file name above its directory in gray. For
        /// example, C:\Models\frame.dat shows frame.dat over a gray C:\Models.
        /// </summary>
        private void AddBackstageMruItems(SubItemsCollection panelCollection)
        {
            int buttonCount = 0;
            // Add the MRU list items
            foreach (string file in mruFiles)
            {
                if (File.Exists(file))
                {
                    ButtonItem button = CreateButton("backstageMru_", buttonCount);
                    string commandName = "BackstageMru" + buttonCount;
                    string title = Path.GetFileName(file);
                    string path = Path.GetDirectoryName(file);
                    string name = title + "<br/><font color=\"Gray\">" + path + "</font>";
                    ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
                    UICommand command = this.uiCommandManager1.GetUICommand(commandName);
                    if (command is null)
                        command = UICommandHelper.AddCommand(commandName, name, (Image)resources.GetObject("newCommand.Image"), OnMruFile);
                    command.Tag = file;
                    command.Text = name;
                    command.Hint = file;
                    command.Journal = false;
                    string fullPath = Path.GetFullPath(file);
                    CreateMenuTooltip(ref command, fullPath, button, true);

                    uiCommandManager1.SetUICommand(button, command);
                    panelCollection.Add(button);
                    buttonCount++;
                }
            }
        }

        /// <summary>
        /// Names the button prefix, count and _ButtonItem, for example mru_0_ButtonItem for the
        /// first regular entry.
        /// </summary>
        private ButtonItem CreateButton(string prefix, int count)
        {
            ButtonItem button = new ButtonItem();
            button.Name = prefix + count + "_ButtonItem";
            button.CanCustomize = false;
            button.Style = eDotNetBarStyle.OfficeMobile2014;
            button.ButtonStyle = eButtonStyle.ImageAndText;
            return button;
        }

        /// <summary>
        /// Gives the command a small image: the file's associated icon when getIcon is set and the
        /// path is not UNC, otherwise New32. With getIcon it also sets a thumbnail as the large
        /// image. It then builds a gray super tooltip for the button unless one already exists.
        /// </summary>
        private void CreateMenuTooltip(ref UICommand command, String fullPath, ButtonItem button, Boolean getIcon)
        {
            Icon icon = null;
            // Paths starting with two backslashes are network paths, and no icon is extracted for
            // them.
            if (!fullPath.StartsWith(@"\\"))
            {
                if (getIcon)
                {
                    try
                    {
                        // First attempt to get associated icon
                        icon = Icon.ExtractAssociatedIcon(fullPath);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // The using block disposes the command's previous image once the new one is assigned.
            using (Image image = command.Image)
            {
                if (icon != null)
                    command.Image = icon.ToBitmap();
                else
                    command.Image = Properties.ImageResources.New32;
            }

            if (getIcon)
            {
                // Get the image for the large icon from file
                using (Image image = command.LargeImage)
                    command.LargeImage = Thumbnails.GetThumbnail(fullPath);
            }

            // An existing tooltip is kept as is, so later calls do not change its image or size.
            TooltipInfo info = superTooltip1.GetSuperTooltip(button) as TooltipInfo;
            if (info is null)
            {
                // set up the tooltip
                info = new TooltipInfo();
                info.Color = eTooltipColor.Gray;

                // Set up the tooltip image
                if (command.LargeImage != null)
                    info.BodyImage = command.LargeImage;
                else
                    info.BodyImage = command.Image;

                // Set up the size
                Size size = new Size(ribbonPopupDelay, 50);
                if (info.BodyImage != null)
                {
                    size.Height += info.BodyImage.Height;
                    size.Width += info.BodyImage.Width;
                }
                info.CustomSize = size;


                // save our settings
                superTooltip1.SetSuperTooltip(button, info);
            }
        }

        /// <summary>
        /// Stores the list in the user settings unless a journal is running, so journal playback
        /// does not alter the saved recent files.
        /// </summary>
        private void SaveMruSettings()
        {
            if (Session.Current.IsJournalRunning)
                return;
            UserSettings.Default.MruFileList = mruFiles.ToStringCollection();
        }

        #endregion

        #region Progress Tracker
        private void InitializeProgressBar()
        {
            // The bar starts hidden and becomes visible on the first progress step.
            ProgressBar.Visible = false;
            // Subscribes five handlers to the shared tracker; they stay attached for the life of
            // the form.
            ProgressTracker.Instance.TrackingStarted += new ProgressStartEventHandler(progressTracker_TrackingStarted);
            ProgressTracker.Instance.TrackingStep += new ProgressStepEventHandler(progressTracker_TrackingStep);
            ProgressTracker.Instance.ParallelTrackingStep += new ParallelProgressStepEventHandler(progressTracker_ParallelTrackingStep);
            ProgressTracker.Instance.TrackingEnd += new EventHandler(progressTracker_TrackingEnd);
            ProgressTracker.Instance.PropertyChanged += new ProgressPropertyChangedEventHandler(progressTracker_PropertyChanged);
        }

        // ReSharper disable once InconsistentNaming
        private int debugLastStep = 0;
        void progressTracker_TrackingStarted(object sender, ProgressStartEventArgs e)
        {
            // debugLastStep is reset for each new tracking run.
            debugLastStep = 0;
            // Off the UI thread the status bar start is queued with BeginInvoke, while the popup
            // below is set up synchronously with Invoke.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => TrackingStarted(e.NumberSteps, e.StartDelay)));
            }
            else
            {
                TrackingStarted(e.NumberSteps, e.StartDelay);
            }

            if (progressForm != null)
            {

                // The popup is enabled only when both the user setting and the event's popup
                // options allow it.
                bool show = UserSettings.Default.ShowProgressPopup && e.PopupOptions.Show;
                string title = e.Title;
                try
                {
                    progressForm.Invoke((MethodInvoker)(() =>
                    {
                        progressForm.Title = title;
                        progressForm.IsEnabled = show;
                        progressForm.SetStepCount(e.NumberSteps);
                        progressForm.NumParallelTasks = e.NumParallelTasks;
                        progressForm.ButtonStyle = e.PopupOptions.Button;
                        progressForm.ShowTransparent = e.PopupOptions.Transparent;
                    }));
                }
                catch (Exception)
                {
                    // Swallow any exceptions that happen now - which can happen if the ProgressForm has already closed due to a threading issue
                }
            }
        }

        /// <summary>
        /// Updates the status bar progress and, when the popup setting is on, the popup's message,
        /// step count and step, in that order.
        /// </summary>
        private void progressTracker_TrackingStep(object sender, ProgressStepEventArgs e)
        {
            // BeginInvoke queues the status bar update when called from another thread, so this
            // handler does not wait for it.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => UpdateProgressDisplay(e.StepNumber, e.StepCount, e.Message)));
            }
            else
            {
                UpdateProgressDisplay(e.StepNumber, e.StepCount, e.Message);
            }

            if (UserSettings.Default.ShowProgressPopup && progressForm != null)
            {
                // An exception from a closed popup is ignored here, as in the other handlers.
                try
                {
                    progressForm.Invoke((MethodInvoker)(() =>
                    {
                        progressForm.DetailMessage = e.Message;
                        progressForm.UpdateStepCount(e.StepCount);
                        progressForm.UpdateStep(e.StepNumber);
                    }));
                }
                catch (Exception)
                {
                    // Swallow any exceptions that happen now - which can happen if the ProgressForm has already closed due to a threading issue
                }
            }
        }

        /// <summary>
        /// Parallel steps only go to the popup and are queued asynchronously. A step number and a
        /// message are each optional and applied to their slot only when present.
        /// </summary>
        private void progressTracker_ParallelTrackingStep(object sender, ParallelProgressStepEventArgs e)
        {
            if (UserSettings.Default.ShowProgressPopup && progressForm != null)
            {
                try
                {
                    progressForm.BeginInvoke((MethodInvoker)(() =>
                    {
                        if (e.StepNumber.HasValue)
                        {
                            progressForm.UpdateParallelStep(e.SlotIndex, e.StepNumber.Value);
                        }
                        if (e.Message != null)
                        {
                            progressForm.UpdateParallelMessage(e.SlotIndex, e.Message);
                        }
                    }));
                }
                catch (Exception)
                {
                    // Swallow any exceptions that happen now - which can happen if the ProgressForm has already closed due to a threading issue
                }
            }
        }

        /// <summary>
        /// Calls to this method are removed in builds without DEBUG defined. In debug builds it
        /// sleeps 750 ms per call when the debug progress option is set.
        /// </summary>
        [Conditional("DEBUG")]
        private void DebugDelay()
        {
            if (IncubatorOptions.DebugProgressBar)
            {
                Thread.Sleep(750);
            }
        }

        private void progressTracker_TrackingEnd(object sender, EventArgs e)
        {
            // TrackingEnded is always queued with BeginInvoke, even on the UI thread, so it runs
            // after the current message finishes.
            BeginInvoke((MethodInvoker)(() => TrackingEnded()));
        }

        /// <summary>
        /// Applies a popup show change and a title change independently, each in its own guarded
        /// Invoke, and only while a popup form exists.
        /// </summary>
        private void progressTracker_PropertyChanged(object sender, ProgressPropertyChangedEventArgs e)
        {
            if (progressForm != null)
            {
                if (e.ShowPopup.HasValue)
                {
                    // The user's popup setting can still override a request to show.
                    bool show = UserSettings.Default.ShowProgressPopup && e.ShowPopup.Value;
                    try
                    {
                        progressForm.Invoke((MethodInvoker)(() =>
                        {
                            progressForm.IsEnabled = show;
                        }));
                    }
                    catch (Exception)
                    {
                        // Swallow any exceptions that happen now - which can happen if the ProgressForm has already closed due to a threading issue
                    }
                }

                if (e.Title != null)
                {
                    try
                    {
                        progressForm.Invoke((MethodInvoker)(() =>
                        {
                            progressForm.Title = e.Title;
                        }));
                    }
                    catch (Exception)
                    {
                        // Swallow any exceptions that happen now - which can happen if the ProgressForm has already closed due to a threading issue
                    }
                }
            }
        }

        /// <summary>
        /// Returns immediately when the new status bar option is on. Otherwise it shows the bar,
        /// sets its range and value, and writes the message, with layout suspended throughout.
        /// </summary>
        private void UpdateProgressDisplay(int stepNumber, int stepCount, string message)
        {
            if (CommandLine.Instance.NewStatusBar)
            {
                return;
            }

            statusBar.SuspendLayout();
            if (!ProgressBar.Visible)
            {
                ProgressBar.Visible = true;
            }
            // Maximum is set before Value, so a step beyond the old maximum fits the new range.
            if (stepCount != ProgressBar.Maximum)
            {
                ProgressBar.Maximum = stepCount;
            }
            ProgressBar.Value = stepNumber;
            ProgressBar.Refresh();
            SetStatusText(message, true);
            statusBar.Refresh();
            statusBar.ResumeLayout(false);
        }
        #endregion
    }

}
