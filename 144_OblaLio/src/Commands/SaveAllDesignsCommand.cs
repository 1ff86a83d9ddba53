using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Xml.Serialization;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    /// <summary>
    /// A structure encapsulating all info used to save an individual file within Save All
    /// </summary>
    /// <remarks>
    /// <para>
    /// This object is part of the public API for <see cref="SaveAllDesignsCommand" />, and may appear in journals.  
    /// Do not remove properties unless a breaking change is appropriate.
    /// </para>
    /// </remarks>
    [Serializable]
    public class SaveAllInfoItem
    {
        string filename;
        JournalSaveDesignOptions options;

        /// <summary>
        /// Creates the item
        /// </summary>
        public SaveAllInfoItem()
        {
        }

        /// <summary>
        /// The filename of the item
        /// </summary>
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        /// <summary>
        /// The save options used for the item
        /// </summary>
        public JournalSaveDesignOptions Options
        {
            get { return options; }
            set { options = value; }
        }
    }

    /// <summary>
    /// A structure encapsulating all info used to save save all info 
    /// </summary>
    /// <remarks>
    /// <para>
    /// This object is part of the public API for <see cref="SaveAllDesignsCommand" />, and may appear in journals.  
    /// Do not remove properties unless a breaking change is appropriate.
    /// </para>
    /// </remarks>
    [Serializable]
    public class SaveAllInfo
    {
        SaveAllInfoItem[] items;
        bool force;

        /// <summary>
        /// The items within the save all info
        /// </summary>
        [XmlArrayItem(ElementName = "Item", Type = typeof(SaveAllInfoItem))]
        public SaveAllInfoItem[] Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// The Force the boolean specifies whether to never show a dialog never read 
        /// </summary>
        public bool Force
        {
            get { return force; }
            set { force = value; }
        }

        /// <summary>
        /// Creates the info
        /// </summary>
        public SaveAllInfo()
        {
        }

        /// <summary>
        /// Converts the info to an Xml string
        /// </summary>
        /// <returns>The XML string</returns>
        public string ToXmlString()
        {
            try
            {
                // Each item's flags must be refreshed before serializing, or stale Specified
                // values would decide which options get written. Items and each item's Options
                // must be non-null here, because only XmlException is caught below.
                foreach (var item in Items)
                {
                    item.Options.SetSpecifiedData();
                }
                return XmlNoNamespaceWriter.ToXmlString(this);
            }
            catch (System.Xml.XmlException e)
            {
                Trace.WriteLine(e.Message);
            }

            // Reached only after an XmlException has been traced. The caller gets null instead of
            // an exception.
            return null;
        }

        /// <summary>
        /// Converts the specified string to save all info
        /// </summary>
        /// <param name="xml">The Xml string</param>
        /// <returns>The info</returns>
        public static SaveAllInfo FromXmlString(string xml)
        {
            try
            {
                return XmlNoNamespaceWriter.FromXmlString<SaveAllInfo>(xml);
            }
            catch (System.Xml.XmlException e)
            {
                Trace.WriteLine(e.Message);
            }

            // Malformed XML gives null after tracing, so callers must check for null before using
            // the result.
            return null;
        }
    }
}

namespace OblaLio
{
    /// <summary>
    /// JournalSaveDesignOptions specifies detailed information for a specific file save operation
    /// </summary>
    /// <remarks>
    /// <para>
    /// This object is part of the public API for <see cref="SaveAllDesignsCommand" />, and may appear in journals.  
    /// Do not remove properties unless a breaking change is appropriate.
    /// </para>
    /// </remarks>
    [XmlType("Opt")]
    public class JournalSaveDesignOptions
    {
        /// <summary>
        /// The XML element and attribute names on these properties ("Copy", "AutoCAD", "BW",
        /// "NewDoc" and so on) are the journal format, so renaming one stops older journals from
        /// reading back that value. PathTranslations starts as an empty array, and its setter turns
        /// null into empty, so the property never returns null.
        /// </summary>
        private PathTranslation[] translations = Collections.EmptyArray<PathTranslation>.Default;
        private bool copy;
        private string version;
        private bool monochrome;
        private bool separate;
        private bool? checkBodiesStatus;
        private Size? imageSize;
        private bool? imageBackgroundTransparent;
        private FileTypes? fileType;
        private bool associateDimsOnExport;
        private bool scaleDWGOutput;
        private bool saveAsNewVersion;

        /// <summary>
        /// Creates the options
        /// </summary>
        public JournalSaveDesignOptions()
        {
        }

        /// <summary>
        /// These public fields follow the XmlSerializer "Specified" convention: when one is false,
        /// the matching property is left out of the output. They are XmlIgnore, so they are never
        /// written themselves. SetSpecifiedData fills them in before writing.
        /// </summary>
        [XmlIgnore]
        public bool SaveAsCopySpecified;
        [XmlIgnore]
        public bool VersionChoiceSpecified;
        [XmlIgnore]
        public bool SaveAsBlackAndWhiteSpecified;
        [XmlIgnore]
        public bool PathTranslationsSpecified;
        [XmlIgnore]
        public bool SeparatePartSpecified;
        [XmlIgnore]
        public bool AssociateDimsOnExportSpecified;
        [XmlIgnore]
        public bool ScaleDWGOutputSpecified;
        [XmlIgnore]
        public bool SaveAsNewVersionSpecified;

        /// <summary>
        /// Recomputes every Specified flag from the current values, so a false bool or an empty
        /// VersionChoice is omitted instead of written. The nullable properties are judged by null.
        /// Returns true if at least one value would appear in the XML.
        /// </summary>
        internal bool SetSpecifiedData()
        {
            SaveAsCopySpecified = copy;
            VersionChoiceSpecified = !String.IsNullOrEmpty(version);
            SaveAsBlackAndWhiteSpecified = monochrome;
            SeparatePartSpecified = separate;
            PathTranslationsSpecified = PathTranslations != null && PathTranslations.Length > 0;
            AssociateDimsOnExportSpecified = associateDimsOnExport;
            ScaleDWGOutputSpecified = scaleDWGOutput;
            SaveAsNewVersionSpecified = saveAsNewVersion;

            return SaveAsCopySpecified
                || VersionChoiceSpecified
                || SaveAsBlackAndWhiteSpecified
                || SeparatePartSpecified
                || PathTranslationsSpecified
                || CheckBodiesStatus != null
                || ImageSize != null
                || ImageBackgroundTransparent != null
                || FileType != null
                || AssociateDimsOnExportSpecified
                || ScaleDWGOutputSpecified
                || SaveAsNewVersionSpecified;
        }

        /// <summary>
        /// Converts the options to an Xml string
        /// </summary>
        /// <returns>The XML string</returns>
        public string ToXmlString()
        {
            // With nothing to write, the result is an empty string. A null result only comes from
            // an XmlException during writing, so callers can tell "all defaults" from a failure.
            if (!SetSpecifiedData())
            {
                return string.Empty;
            }
            try
            {
                return XmlNoNamespaceWriter.ToXmlString(this);
            }
            catch (System.Xml.XmlException e)
            {
                Trace.WriteLine(e.Message);
            }

            return null;
        }

        /// <summary>
        /// Converts the specified string to options
        /// </summary>
        /// <param name="xml">THe Xml string</param>
        /// <returns>The options</returns>
        public static JournalSaveDesignOptions FromXmlString(string xml)
        {
            try
            {
                return XmlNoNamespaceWriter.FromXmlString<JournalSaveDesignOptions>(xml);
            }
            catch (System.Xml.XmlException e)
            {
                Trace.WriteLine(e.Message);
            }

            return null;
        }

        /// <summary>
        /// A boolean that specifies whether to save as a copy.
        /// </summary>
        [XmlElement("Copy")]
        public bool SaveAsCopy
        {
            get { return copy; }
            set { copy = value; }
        }

        /// <summary>
        /// Gets the Version choice or null for none
        /// </summary>
        [XmlElement("AutoCAD")]
        public string VersionChoice
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Specifies whether to save as black and white
        /// </summary>
        [XmlElement("BW")]
        public bool SaveAsBlackAndWhite
        {
            get { return monochrome; }
            set { monochrome = value; }
        }

        /// <summary>
        /// A boolean that specifies whether to associate dimensions on export.
        /// </summary>
        [XmlElement("AD")]
        public bool AssociateDimsOnExport
        {
            get { return associateDimsOnExport; }
            set { associateDimsOnExport = value; }
        }

        /// <summary>
        /// A boolean that specifies whether to scale dim geometries on export for DWG.
        /// </summary>
        [XmlElement("SO")]
        public bool ScaleDWGOutput
        {
            get { return scaleDWGOutput; }
            set { scaleDWGOutput = value; }
        }

        /// <summary>
        /// Specifies whether to just save the part if multiple parts are selected
        /// </summary>
        [XmlAttribute("NewDoc")]
        public bool SeparatePart
        {
            get { return separate; }
            set { separate = value; }
        }

        /// <summary>
        /// CheckBodiesStatus specifies whether bodies should be checked or not.  Indeterminate indicates nondeterminate.
        /// </summary>
        [XmlIgnore]
        public bool CheckBodiesStatusSpecified
        {
            // Derived from CheckBodiesStatus being non-null. The setter ignores its value so that
            // a serializer setting the flag cannot disagree with the property.
            get { return CheckBodiesStatus != null; }
            set { }
        }

        /// <summary>
        /// CheckBodiesStatus specifies whether bodies should be checked or not.  Indeterminate indicates nondeterminate.
        /// </summary>
        [XmlElement("CheckBodiesStatus")]
        public bool? CheckBodiesStatus
        {
            get { return checkBodiesStatus; }
            set { checkBodiesStatus = value; }
        }

        /// <summary>
        /// Gets or sets all path translations
        /// </summary>
        [XmlElement("Path")]
        public PathTranslation[] PathTranslations
        {
            get { return translations; }
            // Null becomes the shared empty array, so readers can take Length without a null
            // check.
            set { translations = value ?? Collections.EmptyArray<PathTranslation>.Default; }
        }

        /// <summary>
        /// Specifies whether the image size is used or not, true than ImageSize must be specified
        /// </summary>
        [XmlIgnore]
        public bool ImageSizeSpecified
        {
            get { return ImageSize != null; }
            set { }
        }

        /// <summary>
        /// Specifies the size of the image when saving off an image.  This is ignored for non image formats.
        /// </summary>
        [XmlElement("ImageSize")]
        public Size? ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; }
        }

        /// <summary>
        /// Specifies whether the image background transparent is used or not, if true than ImageBackgroundTransparent must be specified
        /// </summary>
        [XmlIgnore]
        public bool ImageBackgroundTransparentSpecified
        {
            get { return ImageBackgroundTransparent != null; }
            set { }
        }

        /// <summary>
        /// Specifies whether the image's background whether it is transparent or not.  This is ignored for non image formats.
        /// </summary>
        [XmlElement("ImageBackgroundTransparent")]
        public bool? ImageBackgroundTransparent
        {
            get { return imageBackgroundTransparent; }
            set { imageBackgroundTransparent = value; }
        }

        /// <summary>
        /// Specifies whether the file type is used or not, true than FileType must be specified
        /// </summary>
        [XmlIgnore]
        public bool FileTypeSpecified
        {
            get { return FileType != null; }
            set { }
        }

        /// <summary>
        /// Gets the FileType
        /// </summary>
        [XmlElement("FileType")]
        public FileTypes? FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        /// <summary>
        /// Specifies whether to save as a new version of the document if supported
        /// </summary>
        [XmlElement("SaveAsNewVersion")]
        public bool SaveAsNewVersion
        {
            get { return saveAsNewVersion; }
            set { saveAsNewVersion = value; }
        }
    }
}

namespace OblaLio.Commands
{
    /// <summary>
    /// SaveAllDesignsCommand provides the ability to save one or more <see cref="IDocument">IDocuments</see>, prompting as appropriate.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This command is part of the public API, and may appear in journals.  Do
    /// not remove command options or change their behavior unless a breaking change is appropriate.
    /// </para>
    /// </remarks>
    public sealed class SaveAllDesignsCommand : WindowCommand, ICommand, ICommandBase, IJournalCommand, ICustomInterruptibleCommand
    {
        /// <summary>
        /// Both are kept by reference. Documents and saveAllInfo.Items are matched by index, and
        /// Items must hold at least documents.Count entries.
        /// </summary>
        readonly IList<IDocument> documents;
        readonly SaveAllInfo saveAllInfo;

        /// <summary>
        /// Saves the specified documents, and prompts for the necessary files if a design doesn't have a filename.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method is part of the public API, and may appear in journals.  Do
        /// not remove or change this method unless a breaking change is appropriate.
        /// </para>
        /// </remarks>
        /// <param name="window">The window that should display any save dialogs</param>
        /// <param name="documents">A list of documents to save</param>
        /// <param name="saveAllInfo">The save all info for the documents</param>
        /// <returns>True if the command executed</returns>
        public static bool Execute(OblaLio.UserInterface.IInteractionWindow window, IList<IDocument> documents, SaveAllInfo saveAllInfo)
        {
            // In a view-only session nothing is run and false is returned, so no save is attempted
            // and nothing is journaled.
            if (License.Instance.IsViewOnly)
                return false;

            return Session.Current.ExecuteCommand(new SaveAllDesignsCommand(window, documents, saveAllInfo));
        }

        SaveAllDesignsCommand(OblaLio.UserInterface.IInteractionWindow window, IList<IDocument> documents, SaveAllInfo saveAllInfo)
            : base(window)
        {
            this.documents = documents;
            this.saveAllInfo = saveAllInfo;
        }

        /// <summary>
        /// The command name.
        /// </summary>
        public string Name
        {
            get { return Properties.Resources.SaveAllDesignsCommandName; }
        }

        /// <summary>
        /// Prepare for the command
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Execute the command, saving each document with its save options.
        /// </summary>
        public void Apply()
        {
            bool anySaved = false;
            // One progress step per document. For three documents the tracker runs steps 0, 1 and
            // 2.
            using (var tracker = new ProgressTrackerTask(documents.Count, false))
            {
                for (int i = 0; i < documents.Count; i++)
                {
                    tracker.Step(i, Properties.Resources.ProgressSavingDesign);

                    IDocument doc = documents[i];
                    // Item i supplies the filename and options for document i. A shorter Items
                    // array throws partway through, after the earlier documents have already been
                    // saved.
                    var item = saveAllInfo.Items[i];
                    string filename = item.Filename;

                    SaveDesignOptions options = SaveDesignOptions.CreateSaveOptions(doc, filename, false);
                    // The recorded options replace whatever journal options CreateSaveOptions set
                    // up, so a replayed journal reproduces the same per-file settings.
                    options.JournalOptions = item.Options;

                    var cxt = DocManager.GetEvalContext(doc);
                    // A failed save does not stop the loop. The remaining documents are still
                    // attempted.
                    if (Session.Current.Save(cxt, options))
                    {
                        // Archive saves and files recognized as autosaves are kept out of the
                        // most-recently-used list.
                        if (!options.Archiving && !Autosave.Instance.IsAutosave(filename, doc, AutosaveDirection.Undo))
                            OblaLio.MainForm.MainFormManager.AddMruFile(filename, true);

                        anySaved = true;
                    }
                }
            }
            // The thumbnail cache and the saved-or-opened flag are only touched if at least one
            // document actually saved.
            if (anySaved)
            {
                Thumbnails.ClearGeneratedThumbnails();
                OblaLio.MainForm.AnyDocBeenSavedOrOpened = true;
            }
        }

        /// <summary>
        /// Complete the command
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// Clean up after the command
        /// </summary>
        /// <param name="succeeded">True if the command previously succeeded; false if the command or UI could not complete.</param>
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Gets the command's journal signature.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The signature for this command specifies any changes made with the command.  This variant specifies all saved files
        /// and their save options.
        /// </para>
        /// </remarks>
        public string Signature { get { return saveAllInfo.ToXmlString(); } }


        /// <summary>
        /// Gets whether the command is journaled before it is executed.
        /// </summary>
        public bool IsJournaledBeforeExecuted { get { return false; } }

        /// <summary>
        /// Gets whether the command can be interrupted.
        /// </summary>
        bool ICustomInterruptibleCommand.CanInterrupt { get { return false; } }
    }
}
