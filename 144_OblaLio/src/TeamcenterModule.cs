using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MELMEDEX.CAD.Teamcenter;
using MELMEDEX.CAD.Teamcenter.Configuration;
using MELMEDEX.CAD.Teamcenter.DataStructure;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.Modules;
using OblaLio.Modules.Teamcenter;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// This module manages opening and saving documents in Teamcenter.
    /// WARNING!!! 
    /// This module uses a strict set of Datasets and Named References 
    /// to connect with Teamcenter. 
    /// After you deliver OblaLio to the customer's Teamcenter Administrator, 
    ///     You MUST NOT CHANGE the Datasets and Named References that 
    ///     we expect to be in Teamcenter without 
    /// 
    /// =>  a) discussing the impact with the customer, and 
    /// =>  b) we MUST MUST see you provide updated documentation 
    ///                to the customer's Teamcenter Administrator 
    ///                 and 
    /// =>  c) we MUST MUST test the results with them before
    ///                 shipping your software with the new 
    ///                 changes.
    /// 
    /// The customer's Teamcenter Administrator relies on this so much 
    /// that it is included in their internal Teamcenter documentation.
    /// 
    /// %ENV variables should not be used in the file names.
    /// </summary>
    internal class TeamcenterModule : BaseModule
    {

        public static TeamcenterModule TryCreate
        (
            Core.DesignManager designManager,
            CoreCommandContainer commandContainer
        )
        {
            // Returns null when the Teamcenter incubator option is off, so callers must handle a
            // missing module.
            return !IncubatorOptions.Teamcenter ? null : new TeamcenterModule(designManager, commandContainer);
        }

        private TeamcenterModule
        (
            Core.DesignManager designManager,
            CoreCommandContainer commandContainer
        )
            : base(designManager, commandContainer)
        {
            AddUICommands();
        }


        private void AddUICommands()
        {
        }

        /// <summary>
        /// Keeps the command hidden when the option is off, disabled while the connection is busy,
        /// and otherwise labels it as either save or login depending on the login state.
        /// </summary>
        public static void SaveToTeamcenterCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            command.Visible = IncubatorOptions.Teamcenter;
            if (!command.Visible)
                return;
            command.Enabled = !Connection.IsBusy;
            if (!command.Enabled)
                return;

            if (Connection.IsLoggedIn)
            {
                command.Text = Resources.TeamcenterSaveText;
                command.Hint = Resources.TeamcenterSaveHint;
            }
            else
            {
                command.Text = Resources.TeamcenterLoginText;
                command.Hint = Resources.TeamcenterLoginHint;
            }
        }

        /// <summary>
        /// Triggers the save to Teamcenter action or a login to Teamcenter if you
        /// are not logged in yet.
        /// </summary>
        public static void SaveToTeamcenterCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Does nothing at all unless the license reports IsMelmedex, even if the command is
            // visible.
            if (!License.Instance.IsMelmedex)
                return;
            if (!Connection.IsLoggedIn)
            {
                // Login always returns false after starting the login command, so a first click
                // only logs in and the user must click again to save.
                if (!Login())
                    return;
            }
            Save();
        }

        /// <summary>
        /// Performs the save to Teamcenter action triggered by the user.
        /// It will generate a SaveToTeamcenterCommand with the needed
        /// parameters for the Teamcenter Connection.
        /// </summary>
        private static void Save()
        {
            IDocument document = InteractionWindow.ActiveWindow.Document;
            // The design must already be saved to a local path with no pending changes, because
            // the items are built from document paths on disk.
            if (string.IsNullOrEmpty(OblaLio.DocManager.Instance.GetDocumentPath(document)) ||
                document.IsModified)
            {
                Session.Current.StatusQueue.ReportStatus(Resources.TeamcenterSaveDesign, StatusMessageType.warning);
                return;
            }
            var connection = Connection.Instance;
            var items = ItemsFromDocuments();
            using (var form = new TeamcenterSaveAssemblyForm(items))
            {
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.Cancel)
                    return;
                // Abort from the save form means the user asked to log out; nothing is saved in
                // that case.
                if (result == DialogResult.Abort)
                {
                    if (connection.Logout() != 0)
                    {
                        string error = connection.GetErrorMessage();
                        Session.Current.StatusQueue.ReportStatus(error, StatusMessageType.error);
                    }
                    else
                    {
                        Session.Current.StatusQueue.ReportStatus(Resources.TeamcenterLogoutSuccess,
                                                                 StatusMessageType.information);
                    }
                    return;
                }
                // The form may have edited the items, so the previews are attached to the returned
                // set, not the original one.
                items = form.Items;
                GeneratePreviews(items);
                if (form.SaveJT)
                    GenerateJTPreview(InteractionWindow.ActiveWindow.Document, items);
            }
            // Runs after the form is disposed; items now carry the thumbnail and optional JT named
            // references.
            var command = new SaveToTeamcenterCommand(InteractionWindow.ActiveWindow, items, connection);
            Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// builds a list of Tc.Item object, based in the documents
        /// we have referenced in the current session.
        /// </summary>
        /// <remarks>
        /// This must be done here because it creates the connection
        /// to Teamcenter and it creates the Items. I would rather
        /// have had this method somewhere in the IO or Modeler DataStructure
        /// namespace. But this would have moved the dependency of the Tc
        /// object model to the IO.dll or Modeler.dll. Creating objects
        /// conceptual dependencies.
        /// </remarks>
        private static Dictionary<string, Item> ItemsFromDocuments()
        {
            var items = new Dictionary<string, Item>();
            // A part master can occur many times in the assembly tree; the set keeps one item per
            // document path, so items.Add never meets a duplicate key.
            var addedDocuments = new SortedSet<string>();
            foreach (IPart activeHyperPart in CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow).WalkPartMasters)
            {
                string path = DocManager.Instance.GetDocumentPath(activeHyperPart.Context.Document);
                if (addedDocuments.Add(path))
                {
                    // The document path itself serves as the dataset's file reference and as the
                    // dictionary key.
                    string documentGuid = path;
                    // Item id is the file name without extension, e.g. "C:\\d\\Bracket.scdoc"
                    // gives "Bracket"; two documents with the same name in different folders get
                    // the same item id.
                    string itemId = System.IO.Path.GetFileNameWithoutExtension(path);
                    // Every item is saved as revision "A".
                    const string revisionId = "A";
                    const string description = "";
                    var namedReference = new NamedReference(documentGuid, "ANS3OblaLioFile", false, false);
                    var dataset = new Dataset(itemId, description, namedReference);
                    var revision = new ItemRevision(revisionId, "", null, dataset);
                    var item = new Item(itemId, "", revision);
                    // The parent link is set after construction because the item is created from
                    // the revision.
                    revision.Parent = item;
                    items.Add(path, item);
                }
            }
            return items;
        }

        /// <summary>
        /// Saves the JT preview needed for Teamcenter views.
        /// </summary>
        /// <param name="document"> The document to save.</param>
        /// <param name="items"> Dictionary of Items.</param>
        private static void GenerateJTPreview(IDocument document, Dictionary<string, Item> items)
        {
            string path = DocManager.Instance.GetDocumentPath(document);
            // Throws if the active document is not among the items; it always should be, since the
            // root part is walked first.
            var item = items[path];
            // Written to the temp folder under the design's file name, so an earlier JT for a
            // same-named design is overwritten.
            string jtPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileNameWithoutExtension(path)) + ".jt";
            var options = SaveDesignOptions.CreateSaveOptions(document, jtPath, false);
            options.FileType = FileTypes.JT;
            options.FilePath = jtPath;
            var command = new SaveDesignCommand(InteractionWindow.ActiveWindow, options);
            Session.Current.ExecuteCommand(command);
            // Named references are attached to the first dataset only; ItemsFromDocuments creates
            // exactly one per revision.
            item.Revision.Datasets[0].NamedReferences.Add(new NamedReference(jtPath, "ANS3JTPreview", false, true));
        }

        /// <summary>
        /// Generates thumbnails and saves them to a temporal location.
        /// They will be part of the Teamcenter Items in the next save operation.
        /// </summary>
        /// <param name="items"> Dictionary of Teamcenter items.</param>
        private static void GeneratePreviews(Dictionary<string, Item> items)
        {
            foreach (KeyValuePair<string, Item> kvp in items)
            {
                string path = kvp.Key;
                // Each thumbnail gets its own folder under temp and follows the naming rule of the
                // JT preview, with a .png extension.
                string thumbnailFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                System.IO.Directory.CreateDirectory(thumbnailFolder);
                string thumbnailPath = System.IO.Path.Combine(thumbnailFolder, System.IO.Path.GetFileNameWithoutExtension(path)) + ".png";
                // Uses the thumbnail stored in the file when there is one and renders a new one
                // from the loaded document otherwise.
                Image image = DocFile.GetThumbnail(path);
                if (image == null)
                {
                    IDocument document = DocManager.Instance.GetDocument(path);
                    image = Thumbnails.CreateThumbnail(document);
                }
                if (image != null)
                    image.Save(thumbnailPath);
                // Items without any thumbnail are still saved, just without a preview reference.
                if (image != null)
                    kvp.Value.Revision.Datasets[0].NamedReferences.Add(new NamedReference(thumbnailPath, "ANS3SCPreview", false, true));
                if (image != null)
                    image.Dispose();
            }
        }

        /// <summary>
        /// Performs the login opperation with Teamcenter.
        /// </summary>
        private static bool Login()
        {
            if (Connection.IsLoggedIn)
                return true;
            Installation installation;
            try
            {
                // The install directory must be set before Installation.Instance is read; any
                // failure there is reported as a missing installation.
                Installation.InstallDirectory = UserSettings.Default.FileSettings.TeamcenterFile.InstallLocation;
                installation = Installation.Instance;
            }
            catch (Exception)
            {
                Session.Current.StatusQueue.ReportStatus(Resources.TeamcenterInstallatioNotFound, StatusMessageType.error);
                return false;
            }

            using (var form = new TeamcenterLoginForm(installation.Servers))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                // The environment is always empty; environment variables are not to be used in
                // file names.
                string env = string.Empty;
                Connection connection = null;
                try
                {
                    connection = Connection.Get(form.SelectedServer, env);
                }
                catch (Exception)
                {
                    Session.Current.StatusQueue.ReportStatus(Resources.TeamcenterInstallatioNotFound, StatusMessageType.error);
                    return false;
                }
                var userInfo = form.User;
                // The discriminator comes from user settings, not from the login form.
                userInfo.Discriminator = UserSettings.Default.FileSettings.TeamcenterFile.Discriminator;
                var command = new LoginToTeamcenterCommand(InteractionWindow.ActiveWindow, userInfo, connection);
                Session.Current.ExecuteCommand(command);
            }

            return false;
        }

        public override string RibbonXml
        {
            get
            {
                // The module adds no ribbon controls.
                return @"<?xml version=""1.0"" ?><customUI />";
            }
        }
    }
}
