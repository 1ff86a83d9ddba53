/*
 * Ribbon module that links the active design to the external KeyShot renderer, built only when the
 * license includes KeyShot. A static dictionary maps each document to its live link. Create and
 * Open add entries. The Update handlers of the Update and Bring-to-Front commands drop entries
 * whose KeyShot is no longer running, and the entry is also removed when a document's last
 * graphics window closes. Create and Open are enabled only while a document has no entry; Update
 * and Bring-to-Front only while it has one. Without live-link support, Create saves a .bip file to
 * KeyShot's scenes folder and opens that file instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.TranslatorUtilities;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class KeyShotModule : BaseModule
    {
        /// <summary>
        /// Returns null when the license lacks KeyShot, so no module exists. Otherwise the main
        /// form's KeyShot support is set up before the module is built.
        /// </summary>
        public static KeyShotModule TryCreate(MainForm mainForm, DesignManager designManager, CoreCommandContainer commandContainer)
        {
            if (!License.Instance.IsKeyShotIncluded)
                return null;

            mainForm.InitializeKeyShot(true);
            return new KeyShotModule(designManager, commandContainer);
        }

        /// <summary>
        /// Static and keyed by document, so one link per document is shared by every instance.
        /// Dictionary.Add throws on a duplicate key, which is why Create and Open stay disabled for
        /// documents already present.
        /// </summary>
        private static readonly Dictionary<IDocument, KeyShotLiveLink> liveLinkDictionary = new Dictionary<IDocument, KeyShotLiveLink>();

        private KeyShotModule(DesignManager designManager, CoreCommandContainer commandContainer) : base(designManager, commandContainer)
        {
            AddUICommandHandlers();
        }

        public override string RibbonXml => Resources.KeyShotRibbon;

        public override void OnRibbonLoaded()
        {
            MainForm.StartUpdateKeyShot3Ribbon();
        }

        private void AddUICommandHandlers()
        {
            UICommandHelper.SetCommandHandlers(CommandContainer.keyShotCreateCommand, CreateKeyShot_Execute, CreateKeyShot_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.keyShotOpenCommand, OpenKeyShot_Execute, OpenKeyShot_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.keyShotUpdateCommand, UpdateKeyShot_Execute, UpdateKeyShot_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.keyShotGroupByColorCommand, GroupByColor_Execute, GroupByColor_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.keyShotBringToFrontCommand, BringToFront_Execute, BringToFront_Update, true);

            // Group-by-color starts unchecked; its state is read each time data is sent to KeyShot
            // in Create and Update.
            CommandContainer.keyShotGroupByColorCommand.Checked = false;

            // Static event, fired when a document's last graphics window goes away; used to forget
            // that document's link.
            GraphicsWindow.AfterLastWindowRemoved += GraphicsWindow_AfterLastWindowRemoved;
        }

        private void GraphicsWindow_AfterLastWindowRemoved(object sender, SubjectEventArgs<GraphicsWindow> e)
        {
            IDocument document = e.Subject.Document;
            
            // Dropping the entry makes Create and Open available again for that document.
            if (liveLinkDictionary.TryGetValue(document, out KeyShotLiveLink link))
                liveLinkDictionary.Remove(document);
        }

        private void CreateKeyShot_Update(object sender, EventArgs e)
        {
            do
            {
                // The sender is the command being updated, so its Enabled state is set directly.
                UICommand uiCommand = (UICommand)sender;
                bool enabled = false;
                if (MainFormHelper.IsKeyShotInstalled())
                {
                    IInteractionWindow window = InteractionWindow.ActiveWindow;
                    // Drawing sheets are excluded, and a document that already has a link cannot
                    // create another.
                    if (DrawingWindowHelper.TryGetSheet(window) == null && window != null && !liveLinkDictionary.ContainsKey(window.Document))
                    {
                        // Enabled only if the design has at least one visible body or visible
                        // mesh; Any stops at the first match.
                        IPart rootPart = Design.GetDesign(DocManager.Instance.GetContext(window.Document)).RootPart;
                        enabled = rootPart.WalkAllBodies.Any(body => AppearanceHelper.IsVisible(body) ) ||
                                  rootPart.WalkChildren<IMesh>().Any(mesh => AppearanceHelper.IsVisible(mesh));
                    }
                }
                uiCommand.Enabled = enabled;
            } while (false  );
        }

        private void CreateKeyShot_Execute(object sender, UICommandEventArgs e)
        {
            do
            {
                // With live-link support, data goes straight to a new KeyShot session and the
                // file-saving path below is skipped.
                if (KeyShotLiveLink.LiveLinkSupported)
                {
                    bool success;
                    KeyShotLiveLink link = KeyShotLiveLink.StartNew(out success);
                    // If KeyShot could not be started, nothing is recorded and the command ends.
                    if (!success)
                        return;
                    DesignWindow window = (DesignWindow)InteractionWindow.ActiveWindow;
                    // The link is stored before sending, so the document keeps it even when
                    // SendData reports failure.
                    liveLinkDictionary.Add(window.Document, link);
                    // front is true when the document's top view points toward the screen; it is
                    // sent along with the camera and the group-by-color state.
                    bool front = DocumentSettings.GetDocumentSettings(window.EvalContext).TopViewDirection ==
                                 TopViewDirection.ToScreen;
                    var camera = UserSettings.Default.HyperShotCamera;
                    bool isOkay = link.SendData(window.ActiveView, window.ActiveView, front, camera,
                        CommandContainer.keyShotGroupByColorCommand.Checked);
                    // A failed send becomes a status warning, not an exception.
                    if (!isOkay)
                        Session.Current.StatusQueue.ReportStatus(Resources.KeyShotCreateError, StatusMessageType.Warning);

                    return;
                }

                // Fallback path: save the design as a .bip file in the KeyShot scenes folder, then
                // open that file.
                string directory = GetKeyShotFolder();

                // The save-dialog filter setting is switched to .bip for this save and restored in
                // finally, even if saving throws or the user cancels.
                string origFilter = UserSettings.Default.FileSaveDialogFilter;
                try
                {
                    using (new SetWaitCursor())
                    {
                        string documentName = TryGetFileName(directory);
                        // An empty name means the user cancelled; break leaves the do-while and
                        // finally still restores the filter.
                        if (String.IsNullOrEmpty(documentName))
                            break;

                        var window = InteractionWindow.ActiveWindow;
                        SaveDesignOptions options = SaveDesignOptions.CreateSaveOptions(window, documentName);
                        options.Tag = UserSettings.Default.HyperShotCamera;
                        UserSettings.Default.FileSaveDialogFilter = FileFilters.Bip;
                        SaveDesignCommand.Execute(window, options);
                        // The file is opened only if the save actually produced it. The returned
                        // link is not stored, so this path adds no dictionary entry.
                        if (File.Exists(documentName))
                        {
                            KeyShotLiveLink.Open(documentName, out bool live, false);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception from naming, saving or opening is reported as a warning.
                    Session.Current.StatusQueue.ReportStatus(Resources.KeyShotCreateError, StatusMessageType.Warning);
                }
                finally
                {
                    UserSettings.Default.FileSaveDialogFilter = origFilter;
                }
            } while (false  );
        }

        private void OpenKeyShot_Update(object sender, EventArgs e)
        {
            do
            {
                UICommand uiCommand = (UICommand)sender;
                bool enabled = false;
                if (KeyShotLiveLink.LiveLinkSupported)
                {
                    var window = InteractionWindow.ActiveWindow;
                    if (window != null && DrawingWindowHelper.TryGetSheet(window) == null && !liveLinkDictionary.ContainsKey(window.Document))
                    {
                        IPart rootPart = Design.GetDesign(DocManager.Instance.GetContext(window.Document)).RootPart;
                        enabled = rootPart.WalkAllBodies.Any(body => AppearanceHelper.IsVisible(body)) ||
                                  rootPart.WalkChildren<IMesh>().Any(mesh => AppearanceHelper.IsVisible(mesh));
                    }
                }
                uiCommand.Enabled = enabled;
            } while (false  );
        }

        private void OpenKeyShot_Execute(object sender, UICommandEventArgs e)
        {
            do
            {
                // The dialog opens in the KeyShot scenes folder, shows only .bip files, and allows
                // a single file.
                OpenFileDialogEx dialog = new OpenFileDialogEx();
                dialog.DefaultExt = ".bip";
                dialog.InitialDirectory = GetKeyShotFolder();
                dialog.Filter = "KeyShot files (*.bip)|*.bip";
                dialog.FilterIndex = 0;
                dialog.Multiselect = false;
                dialog.Title = Resources.KeyShotOpenDialogTitle;
                // Only Cancel returns early; any other result goes on to open the chosen file.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    return;
                bool success;
                // If opening fails, nothing is recorded; on success the link is stored under the
                // active document.
                var link = KeyShotLiveLink.Open(dialog.FileName, out success, false);
                if (!success)
                    return;
                DesignWindow window = (DesignWindow)InteractionWindow.ActiveWindow;
                liveLinkDictionary.Add(window.Document, link);

            } while (false  );
        }

        private string GetKeyShotFolder()
        {
            do
            {
                string directory;
                // Reads the KeyShotVersion value under HKLM\Software\Luxion. If that value is text
                // T, the result is Documents\T\Scenes.
                Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                RegistryKey luxionKey = null;
                try
                {
                    luxionKey = localMachine.OpenSubKey("Software\\Luxion");
                    if (luxionKey == null)
                        throw new Exception();
                    object keyshotKey = luxionKey.GetValue("KeyShotVersion");
                    if (keyshotKey is string text)
                        directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), text,
                            "Scenes");
                    else
                        throw new Exception();
                }
                catch (Exception)
                {
                    directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                finally
                {
                    // Both keys are closed whichever path was taken.
                    if (luxionKey != null)
                        luxionKey.Close();
                    localMachine?.Close();
                } 
                return directory;
            } while (false  );
        }

        /// <summary>
        /// Reuses OblaLio.bip by deleting it first. If that fails, it tries a name with the user
        /// name appended. If both deletes fail, i ends at 2 and the user chooses a path, which may
        /// come back empty on cancel.
        /// </summary>
        private string TryGetFileName(string path)
        {
            do
            {
                // The name is fixed, so each Create overwrites the previous file in the folder.
                string filePath = Path.Combine(path, "OblaLio.bip");
                int i = 0;
                for (; i < 2; ++i)
                {
                    try
                    {
                        // A missing file counts as success: nothing is deleted and the name is
                        // kept.
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }
                        break;
                    }
                    catch
                    {
                        filePath = Path.Combine(path, $"OblaLio ({Environment.UserName}).bip");
                    }
                }
                if (i == 2)
                {
                    // dir is taken from the last name tried, which lies in the given folder, so
                    // the dialog opens there.
                    string dir = Path.GetDirectoryName(filePath);
                    // The dialog starts with an empty name and accepts only .bip, with bip as the
                    // default extension.
                    filePath = FileHelper.InvokeSaveFileDialog<SaveFileDialogEx>(string.Empty, dialog =>
                    {
                        FileDialogHelper.SetInitialDirectory(dialog, dir);
                        dialog.Filter = FileFilters.Bip;
                        dialog.DefaultExt = "bip";
                    }, true, out string _, FileHelper.FileSaveType.Normal);
                }
                // An empty result is treated as cancel by CreateKeyShot_Execute.
                return filePath;
            } while (false  );
        }

        private void UpdateKeyShot_Update(object sender, EventArgs e)
        {
            do
            {
                UICommand uiCommand = (UICommand)sender;
                bool enabled = false;
                // Enabled only for a non-drawing window whose document has a link to a KeyShot
                // that is still running.
                if (InteractionWindow.ActiveWindow != null
                    && DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow) == null
                    && liveLinkDictionary.TryGetValue(InteractionWindow.ActiveWindow.Document, out var liveLink))
                {
                    enabled = liveLink.IsKeyShotRunning;
                    // A stale link is dropped during the update, which also re-enables Create and
                    // Open for that document.
                    if (!enabled)
                        liveLinkDictionary.Remove(InteractionWindow.ActiveWindow.Document);
                }

                uiCommand.Enabled = enabled;
            } while (false  );
        }

        private void UpdateKeyShot_Execute(object sender, UICommandEventArgs e)
        {
            do
            {
                DesignWindow window = (DesignWindow)InteractionWindow.ActiveWindow;
                bool front = DocumentSettings.GetDocumentSettings(window.EvalContext).TopViewDirection ==
                             TopViewDirection.ToScreen;
                // With no link the command does nothing; front is computed before this check but
                // is then unused.
                if (!liveLinkDictionary.TryGetValue(window.Document, out var link))
                    return;
 
                var camera = UserSettings.Default.HyperShotCamera;
                // Resends the active view over the existing link, with the current camera and
                // group-by-color state.
                bool isOkay = link.SendData(window.ActiveView, window.ActiveView, front, camera,
                    CommandContainer.keyShotGroupByColorCommand.Checked);
                if (!isOkay)
                    Session.Current.StatusQueue.ReportStatus(Resources.KeyShotCreateError, StatusMessageType.Warning);
            } while (false  );
        }

        private void GroupByColor_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            // Always enabled; the toggle does not depend on a window or a link.
            uiCommand.Enabled = true;
        }

        private void GroupByColor_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            // Only flips the checked state, which is read at the next send.
            uiCommand.Checked = !uiCommand.Checked;
        }

        private void BringToFront_Update(object sender, EventArgs e)
        {
            do
            {
                UICommand uiCommand = (UICommand)sender;
                bool enabled = false;
                // Unlike the Update command, drawing windows are not excluded here.
                if (InteractionWindow.ActiveWindow != null 
                            && liveLinkDictionary.TryGetValue(InteractionWindow.ActiveWindow.Document, out var liveLink))
                {
                    enabled = liveLink.IsKeyShotRunning;
                    // Stale links are pruned the same way as in UpdateKeyShot_Update.
                    if (!enabled)
                        liveLinkDictionary.Remove(InteractionWindow.ActiveWindow.Document);
                }

                uiCommand.Enabled = enabled;
            } while (false  );
        }

        private void BringToFront_Execute(object sender, UICommandEventArgs e)
        {
            // With no link for the active document there is nothing to bring forward.
            if (!liveLinkDictionary.TryGetValue(InteractionWindow.ActiveWindow.Document, out var link))
                return;
            link.BringKeyShotToFront();
        }
    }
}
