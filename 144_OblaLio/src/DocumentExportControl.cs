/*
 * A Windows Forms panel for a file dialog, with a save-as-copy checkbox and buttons for references
 * and options. It keeps one static map from documents to target file paths, shared by every
 * instance. Complete and the references click fill that map with default paths when it is empty.
 * The click also adds related documents and lets the user edit the map in
 * SaveRelatedDocumentsForm. OK keeps the edited paths, while Cancel discards entries that the same
 * click created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Core.Design;

namespace OblaLio
{
    [ToolboxItem(false)]
    internal class DocumentExportControl : BaseFileDialogPanelControl
    {
        readonly IDocument doc;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button referencesButton;
        private System.Windows.Forms.CheckBox saveAsCopyCheckbox;
        private System.Windows.Forms.Button optionsButton;

        public DocumentExportControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static, so entries outlive any one panel. An empty map is the marker for "not populated
        /// yet".
        /// </summary>
        private static IDictionary<IDocument, string> documentToFilePath = new Dictionary<IDocument, string>();

        /// <summary>
        /// Returns whichever dictionary is current. After an OK in the references dialog, this is a
        /// different instance from the one returned earlier.
        /// </summary>
        public static IDictionary<IDocument, string> DocumentFilePaths
        {
            get { return DocumentExportControl.documentToFilePath; }
        }

        public void EnableSaveAsCopy(bool enable)
        {
            this.saveAsCopyCheckbox.Enabled = enable;
        }

        private static bool DocumentHasReferences(IDocument doc)
        {
            return doc.Relationships.Count > 0;
        }
        public void Complete()
        {
            // Defaults are generated only for documents with relationships and only when the map
            // is empty, so paths already chosen in the references dialog are not overwritten.
            if (DocumentHasReferences(doc) && documentToFilePath.Count == 0)
            {
                // This information will be populated in the save a copy option
                // Generating the default paths and documents when export is selected
                ImportHelper.GeneratePathsForImportedDocs(doc, Environment.CurrentDirectory, documentToFilePath);
            }
        }

        private void buttonReferences_Click(object sender, EventArgs e)
        {
            // Records whether this click created the entries, so that a cancel can remove exactly
            // those defaults.
            bool generatedEntries = documentToFilePath.Count == 0;
            if (generatedEntries)
            {
                // This information will be populated in the save a copy option
                // Generating the default paths and documents when export is selected
                ImportHelper.GeneratePathsForImportedDocs(doc, Environment.CurrentDirectory, documentToFilePath);
                FindRelatedDocuments(doc);
            }
            using (SaveRelatedDocumentsForm dialog = new SaveRelatedDocumentsForm(documentToFilePath, UserSettings.Default.FileSettings.DocumentSaveAsCopy))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Replaces the shared map with the dialog's result, not merging into the old
                    // one.
                    documentToFilePath = dialog.DocumentFilePaths;
                }
                else if (generatedEntries)
                {
                    // Clear the dictionary when no files are associated yet from a 'Save'
                    documentToFilePath.Clear();
                }
            }
        }

        private static void FindRelatedDocuments(IDocument doc)
        {
            ICollection<IDocument> relatedDocs = DocManager.GetRelatedDocumentGroup(doc);
            // A group of one holds only doc itself, so there is nothing to add.
            if (relatedDocs.Count - 1 == 0)
            {
                return;
            }
            
            foreach(IDocument document in relatedDocs)
            {
                if (ReferenceEquals(document, doc))
                {
                    continue;
                }

                // Existing entries win, so paths from ImportHelper or from an earlier dialog are
                // kept.
                if (!documentToFilePath.ContainsKey(document))
                {
                    string path = DocManager.Instance.GetDocumentPath(document);
                    // Unsaved documents have no path. One is built from the initial save folder,
                    // or else the current directory, plus the document name. For example, folder
                    // "C:\Designs" and name "Part1" give "C:\Designs\Part1", with no extension
                    // added.
                    if (String.IsNullOrEmpty(path))
                    {
                        string name = DocManager.Instance.GetDocumentName(document);
                        string folder = UserSettings.Default.FileSaveDialogInitialDirectory;
                        if (string.IsNullOrEmpty(folder))
                        {
                            folder = Environment.CurrentDirectory;
                        }
                        path = System.IO.Path.Combine(folder, name);
                    }
                    documentToFilePath[document] = path;
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "disposing"),
                                    SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentExportControl));
			this.panel1 = new System.Windows.Forms.Panel();
			this.saveAsCopyCheckbox = new System.Windows.Forms.CheckBox();
			this.referencesButton = new System.Windows.Forms.Button();
			this.optionsButton = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.optionsButton);
			this.panel1.Controls.Add(this.saveAsCopyCheckbox);
			this.panel1.Controls.Add(this.referencesButton);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// saveAsCopyCheckbox
			// 
			resources.ApplyResources(this.saveAsCopyCheckbox, "saveAsCopyCheckbox");
			this.saveAsCopyCheckbox.Name = "saveAsCopyCheckbox";
			this.saveAsCopyCheckbox.UseVisualStyleBackColor = true;
			// 
			// referencesButton
			// 
			resources.ApplyResources(this.referencesButton, "referencesButton");
			this.referencesButton.Name = "referencesButton";
			this.referencesButton.UseVisualStyleBackColor = true;
			// 
			// optionsButton
			// 
			resources.ApplyResources(this.optionsButton, "optionsButton");
			this.optionsButton.Name = "optionsButton";
			this.optionsButton.Tag = "shorttext";
			this.optionsButton.UseVisualStyleBackColor = true;
			// 
			// DocumentExportControl
			// 
			this.Controls.Add(this.panel1);
			this.MinimumSize = new System.Drawing.Size(318, 36);
			this.Name = "DocumentExportControl";
			resources.ApplyResources(this, "$this");
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
    }
}
