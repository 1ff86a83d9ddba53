/*
 * Decides which open documents need autosaving, names their autosave files in the user's autosave
 * folder, records which autosave file belongs to which original document in XML metadata files,
 * and reads those records back for restoring. Edits and saves stamp each document in a
 * lock-guarded map that NeedsSaving compares. AddAutosaveInfo queues one metadata row per saved
 * document, WriteAutosaveInfo writes the queue to this session's XML file, and
 * LoadAutosaveFileInfo scans the folder and rebuilds the autosave-to-original lookup from every
 * XML file. Every file name carries the session signature, which IsAutosave and SignatureMatches
 * read back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;


namespace OblaLio
{
    public class Autosave
    {
        /// <summary>
        /// Static, so every instance locks on the same object while changing UpdateMap.
        /// </summary>
        private static readonly object access = new object();

        /// <summary>
        /// Maps each autosave file path (row column 0) to the original document path (column 1),
        /// rebuilt by LoadAutosaveFileInfo.
        /// </summary>
        private Dictionary<string, string> autoSaveInfoMap;
        /// <summary>
        /// Per-document save and modification stamps; a document with no entry is treated as
        /// needing a save.
        /// </summary>
        private Dictionary<IDocument, UpdateInformation> UpdateMap;
        /// <summary>
        /// Scratch table for reading metadata files; AutosaveFileInfo instead holds the rows this
        /// session writes.
        /// </summary>
        private DataTable AutosaveFileRestoreInfo;
        private DataTable AutosaveFileInfo;

        private bool autoSaveInfoCreated;
        private bool autosaveEnabled;
        private FileInfo[] AutoSaveFiles;
        private string ProcessID;
        /// <summary>
        /// Set in Initialize from Random.Next(1000), so it is a number from 0 to 999.
        /// </summary>
        private string RandomString;
        private string signature; // appended to the end of autosave file names

        /// <summary>
        /// Initialize pushes a null sentinel, so Peek returns null rather than throwing when
        /// nothing is being restored.
        /// </summary>
        private Stack<AutosaveItem> currentRestoringItems;

        private bool isJournalRunning;
        private bool autoSaving = false;
        private Random r = new Random();

        private IBeamCache _beamCache;

        /// <summary>
        /// Getting peeks the top item; setting pushes a non-null value and pops on null, so each
        /// assignment must be paired with a later assignment of null.
        /// </summary>
        public AutosaveItem CurrentRestoringItem
        {
            get { return currentRestoringItems.Peek(); }
            set
            {
                if (value == null)
                    currentRestoringItems.Pop();
                else
                    currentRestoringItems.Push(value);
            }
        }

        public bool AutosaveEnabled
        {
            get { return autosaveEnabled; }
            set { autosaveEnabled = value; }
        }

        public void AddRestoringItem(AutosaveItem asi)
        {
            currentRestoringItems.Push(asi);
        }

        public AutosaveItem RemoveRestoringItem()
        {
            return currentRestoringItems.Pop();
        }

        public bool IsJournalRunning
        {
            get { return isJournalRunning; }
            set { isJournalRunning = value; }
        }

        public bool Autosaving
        {
            get { return autoSaving; }
            set { autoSaving = value; }
        }

        public string Signature
        {
            get { return signature; }
            set { signature = value; }
        }

        public static Autosave Instance
        {
            get { return Singleton<Autosave>.Instance; }
        }

        /// <summary>
        /// Builds the signature, for example ProcessID "4321" and random 57 give "4321-57", then
        /// loads existing metadata, hooks document removal and pushes the restoring-stack sentinel;
        /// other members rely on the signature and the sentinel being in place.
        /// </summary>
        void Initialize()
        {
            while (true)
            {
                RandomString = r.Next(1000).ToString();
                signature = ProcessID + "-" + RandomString;
                LoadAutosaveFileInfo();
                DocManager.DocumentRemoved += Document_Removed;
                currentRestoringItems.Push(null);
                UpdateLocalAutosaveFlag();
                return;
            }
        }

        public void UpdateLocalAutosaveFlag()
        {
            autosaveEnabled = UserSettings.Default.Autosave;
        }

        /// <summary>
        /// Leaves the map and file list untouched when autosave is off, has no folder or a zero
        /// interval, or when the folder is missing.
        /// </summary>
        public void LoadAutosaveFileInfo()
        {
            while (true)
            {
                if ((!UserSettings.Default.Autosave) ||
                    (string.IsNullOrEmpty(UserSettings.Default.AutosaveLocation)) ||
                    (UserSettings.Default.AutosaveInterval == 0))
                    return;

                if (!Directory.Exists(UserSettings.Default.AutosaveLocation))
                    return;

                autoSaveInfoMap.Clear();
                var info = new DirectoryInfo(UserSettings.Default.AutosaveLocation);
                // The file list is kept even when no metadata file exists, so
                // NumberOfAutosaveFiles can be non-zero while the map is empty.
                AutoSaveFiles = info.GetFiles(License.Instance.IsTorbeFen ? "*_autosave_*.rsdocx" : "*_autosave_*" + FileName.OblaLioFileExtension);
                var metaDataFiles = info.GetFiles("*autosave*.xml");
                if (metaDataFiles.GetLength(0) == 0)
                    return;

                if (AutosaveFileRestoreInfo == null)
                    AutosaveFileRestoreInfo = CreateAutosaveTable();

                // Cleared once before the loop, so rows from earlier files stay in the table and
                // are walked again for each later file; the indexer assignment makes repeats
                // overwrite, and a later file wins for the same autosave path.
                AutosaveFileRestoreInfo.Clear();

                foreach (FileInfo file in metaDataFiles)
                {
                    try
                    {
                        AutosaveFileRestoreInfo.ReadXml(file.FullName);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine("Error reading autosave info file " + file.FullName + ": " + e.Message);
                        // An unreadable metadata file is skipped and the remaining files are still
                        // read.
                        continue;
                    }

                    foreach (DataRow row in AutosaveFileRestoreInfo.Rows)
                    {
                        var autosaveFilename = (string)row[0];
                        var originalFilename = (string)row[1];
                        var id = (string)row[2];
                        autoSaveInfoMap[autosaveFilename] = originalFilename;
                    } // foreach row in metadata file
                } // foreach file in directory

                return;
            }
        }

        /// <summary>
        /// Checks the stored settings rather than autosaveEnabled, so deletion still happens if the
        /// local flag is stale.
        /// </summary>
        void Document_Removed(object sender, SubjectEventArgs<IDocument> e)
        {
            if (!UserSettings.Default.Autosave || UserSettings.Default.AutosaveInterval == 0)
                return;

            IDocument doc = e.Subject;
            RemoveAssociatedAutosave(doc);
        }

        public void RemoveAssociatedAutosave(IDocument doc)
        {
            while (true)
            {
                try
                {
                    // The name lookup and the delete share one try, so if either throws the
                    // Closing update is skipped and the document keeps its UpdateMap entry.
                    RemoveAssociatedAutosave(DocManager.Instance.GetDocumentName(doc));
                    UpdateAutosaveChangeState(doc, AutosaveChangeState.Closing);
                }
                catch (Exception e)
                {
                    Trace.WriteLine("Error removing autosave file: " + e.Message);
                }
                return;
            }
        }

        public void RemoveAssociatedAutosave(string docName)
        {
            // When OverrideAutosaveFilePath is set, GetAutosavePath returns it for every name, so
            // the override file is the one deleted.
            try
            {
                var autoSaveFileName = GetAutosavePath(docName);
                if (File.Exists(autoSaveFileName))
                    File.Delete(autoSaveFileName);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error removing autosave file: " + e.Message);
            }
        }

        /// <summary>
        /// Deletes each metadata file in which no row is still relevant; a file with no rows is
        /// also deleted.
        /// </summary>
        public void PurgeAutosaveXML()
        {
            while (true)
            {
                if (string.IsNullOrEmpty(UserSettings.Default.AutosaveLocation) ||
                    !Directory.Exists(UserSettings.Default.AutosaveLocation))
                    return;

                var info = new DirectoryInfo(UserSettings.Default.AutosaveLocation);
                var metaDataFiles = info.GetFiles("*autosave*.xml");
                if (metaDataFiles.GetLength(0) == 0)
                    return;

                var dataTable = CreateAutosaveTable();
                // The try wraps the whole loop, so an exception on one file ends the pass and
                // later files stay unchecked.
                try
                {
                    foreach (FileInfo file in metaDataFiles)
                    {
                        var foundOne = false;
                        dataTable.Clear();
                        dataTable.ReadXml(file.FullName);
                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (IsEntryStillRelevant((string)row[0], (string)row[1]))
                            {
                                foundOne = true;
                                break;
                            }
                        }

                        if (foundOne == false)
                        {
                            File.Delete(file.FullName);
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine("Error purging Autosave XML: " + e.Message);
                }
                return;
            }
        }

        /// <summary>
        /// An entry is stale when its autosave file is gone, or when it names an original that no
        /// longer exists; an empty original path, as for a never-saved document, keeps the entry
        /// alive while its autosave file exists.
        /// </summary>
        bool IsEntryStillRelevant(string SavedFile, string OriginalFile)
        {
            if ((!File.Exists(SavedFile) || (!File.Exists(OriginalFile) && !string.IsNullOrEmpty(OriginalFile))))
                return false;
            return true;
        }

        /// <summary>
        /// Derived documents never need saving; untracked documents always do.
        /// </summary>
        public bool NeedsSaving(IDocument doc, bool checkChildDocuments)
        {
            while (true)
            {
                if (doc is DerivedDocument)
                    return false;

                if (UpdateMap.TryGetValue(doc, out UpdateInformation info))
                {
                    // Equal stamps count as modified; for example, saved at 10:00 and modified at
                    // 10:05 gives true, while a save at 10:06 with no later edit falls through to
                    // the child check.
                    if (info.LastModification >= info.LastSave)
                    {
                        return true;
                    }
                    else
                    {
                        return checkChildDocuments && DocChildNeedsSaving(doc);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Recurses through the singleton with child checking on, so descendants at any depth are
        /// searched; relationships with a null target are skipped.
        /// </summary>
        private bool DocChildNeedsSaving(IDocument doc)
        {
            while (true)
            {
                foreach (var child in doc.Relationships)
                {
                    var document = child.Target;
                    if (document != null)
                    {
                        if (Autosave.Instance.NeedsSaving(document, true))
                            return true;
                    }
                }

                return false;
            }
        }

        public IBeamCache BeamCache
        {
            get { return _beamCache; }
            set { _beamCache = value; }
        }

        public void UpdateAutosaveChangeState(IDocument doc, AutosaveChangeState AutosaveChangeState)
        {
            while (true)
            {
                // When disabled no stamps are recorded, so NeedsSaving keeps reporting untracked
                // documents as needing a save.
                if (!autosaveEnabled)
                    return;

                // The guard's mode is chosen before the lock is taken: Modifying and Closing
                // open the beam cache for writing (Closing clears it), Saving for lookups only,
                // and it is released on every return.
                using (new BeamCacheModeGuard(AutosaveChangeState == AutosaveChangeState.Modifying || AutosaveChangeState == AutosaveChangeState.Closing ? BeamCacheMode.ReadAndWrite : BeamCacheMode.ReadOnly))
                {
                    lock (access)
                    {
                        if (AutosaveChangeState == AutosaveChangeState.Saving)
                        {
                            // The new entry takes the current time as the save stamp and copies
                            // the previous modification stamp, so an earlier edit is not lost.
                            var newInfo = new UpdateInformation(DateTime.UtcNow, DateTime.MinValue);
                            if (UpdateMap.TryGetValue(doc, out UpdateInformation info))
                            {
                                newInfo.LastModification = info.LastModification;
                                UpdateMap.Remove(doc);
                            }

                            UpdateMap[doc] = newInfo;
                            return;
                        }

                        if (AutosaveChangeState == AutosaveChangeState.Modifying)
                        {
                            // Mirror of the Saving case: the current time becomes the modification
                            // stamp and the previous save stamp is kept.
                            var newInfo = new UpdateInformation(DateTime.MinValue, DateTime.UtcNow);
                            if (UpdateMap.TryGetValue(doc, out UpdateInformation info))
                            {
                                newInfo.LastSave = info.LastSave;
                                UpdateMap.Remove(doc);
                            }

                            UpdateMap[doc] = newInfo;
                            return;
                        }

                        if (AutosaveChangeState == AutosaveChangeState.Closing)
                        {
                            if (UpdateMap.TryGetValue(doc, out UpdateInformation info))
                            {
                                UpdateMap.Remove(doc);
                            }

                            if (BeamCache != null)
                            {
                                // Clears the whole beam cache, not only entries for the closing
                                // document.
                                _beamCache.Clear();
                            }

                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Column order matches the indexes used elsewhere: 0 autosave path, 1 original path, 2
        /// document ID; columns added by name are string-typed.
        /// </summary>
        public DataTable CreateAutosaveTable()
        {
            while (true)
            {
                return new DataTable("Autosave")
                {
                    Columns =
                    {
                        "Filename",
                        "Path",
                        "ID"
                    }
                };
            }
        }

        /// <summary>
        /// Stamps the document as saved, then appends its metadata row; the table is created once
        /// on first use, calling twice for one document adds two rows, and the return value is the
        /// row count after the add.
        /// </summary>
        public int AddAutosaveInfo(IDocument doc)
        {
            while (true)
            {
                UpdateAutosaveChangeState(doc, AutosaveChangeState.Saving);

                if (!autoSaveInfoCreated)
                {
                    AutosaveFileInfo = CreateAutosaveTable();
                    autoSaveInfoCreated = true;
                }

                DataRow row = AutosaveFileInfo.NewRow();
                row[0] = GetAutosavePath(doc);
                row[1] = DocManager.Instance.GetDocumentPath(doc);
                row[2] = doc.Id;
                AutosaveFileInfo.Rows.Add(row);

                return AutosaveFileInfo.Rows.Count;
            }
        }

        /// <summary>
        /// Writes this session's rows to autosave_&lt;signature&gt;.xml, replacing that file each
        /// time; returns false only when an exception occurs, and true also when nothing was
        /// written.
        /// </summary>
        public bool WriteAutosaveInfo(bool clear)
        {
            while (true)
            {
                try
                {
                    if (autoSaveInfoCreated && (AutosaveFileInfo.Rows.Count > 0))
                    {
                        AutosaveFileInfo.WriteXml(UserSettings.Default.AutosaveLocation + Path.DirectorySeparatorChar +
                                                  @"autosave_" + signature + ".xml", false);
                        // Clearing empties the queued rows and reloads the map so it includes the
                        // file just written.
                        if (clear)
                        {
                            AutosaveFileInfo.Clear();
                            LoadAutosaveFileInfo();
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine("Error writing autosave XML: " + e.Message);
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Keys are full autosave paths as built by GetAutosavePath; on a miss TryGetValue sets
        /// retVal to null, so null is returned, not an empty string.
        /// </summary>
        public string GetOriginalFilename(string fileName)
        {
            var retVal = string.Empty;
            autoSaveInfoMap.TryGetValue(fileName, out retVal);
            return retVal;
        }

        public string DecodeFilename(string Filename)
        {
            while (true)
            {
                try
                {
                    // Example: "Plan_autosave_1234-57.rsdocx" becomes "Plan_1234-57.rsdocx", the
                    // last underscore sits before the signature, and the result is "Plan" plus
                    // ".rsdocx"; underscores inside the document name survive because only the
                    // last one is cut.
                    if (Filename.Contains("_autosave"))
                    {
                        Filename = Filename.Replace("_autosave", string.Empty);

                        // Chop off the last underscore segment to get the original filename.
                        int lastUnderscorePos = Filename.LastIndexOf('_');
                        // With no underscore left, the -1 index makes IndexOf throw, and with no
                        // dot after it Substring throws; both are caught and yield an empty
                        // string.
                        int dotPos = Filename.IndexOf('.', lastUnderscorePos);

                        var restoredFilename = Filename.Substring(0, lastUnderscorePos) + Filename.Substring(dotPos);
                        return restoredFilename;
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine("Malformed file name in DecodeFilename(): " + e.Message);
                }

                return string.Empty;
            }
        }

        public string GetAutosavePath(IDocument doc)
        {
            return GetAutosavePath(DocManager.Instance.GetDocumentName(doc));
        }

        /// <summary>
        /// Example: folder "C:\Saves", name "Plan" and signature "4321-57" give
        /// "C:\Saves\Plan_autosave_4321-57" plus ".rsdocx" when IsTorbeFen is set, otherwise the
        /// OblaLio extension.
        /// </summary>
        public string GetAutosavePath(string docName)
        {
            while (true)
            {
                if(string.IsNullOrEmpty(OverrideAutosaveFilePath) == false)
                {
                    return OverrideAutosaveFilePath;
                }

                return UserSettings.Default.AutosaveLocation + Path.DirectorySeparatorChar +
                       docName + @"_autosave_" + signature +
                       (License.Instance.IsTorbeFen ? ".rsdocx" : FileName.OblaLioFileExtension);
            }
        }

        public string OverrideAutosaveFilePath { get; set; }

        public string GetSignatureFromFilename(string Filename)
        {
            while (true)
            {
                try
                {
                    // Example: in "Plan_autosave_4321-57.rsdocx" the last underscore is at 13 and
                    // the dot at 21, so Substring(14, 7) returns "4321-57".
                    if (Filename.Contains("_autosave_"))
                    {
                        var seperator = Filename.LastIndexOf('_');
                        int dotPos = Filename.IndexOf('.', seperator);
                        var formatedFilename = Filename.Substring(seperator + 1, dotPos - seperator - 1);
                        return formatedFilename;
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine("Malformed file name in GetProcessIDFromFilename(): " + e.Message);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Only file.Name is parsed, so directory parts of the path cannot affect the match.
        /// </summary>
        public bool SignatureMatches(FileInfo file)
        {
            return (signature == GetSignatureFromFilename(file.Name));
        }

        public bool IsAutosave(string filename, IDocument doc, AutosaveDirection direction)
        {
            while (true)
            {
                // With no file name, restoring is never an autosave, while saving reports whether
                // an autosave is in progress.
                if (string.IsNullOrEmpty(filename))
                {
                    if (direction == AutosaveDirection.Restoring)
                        return false;
                    else
                        return autoSaving;
                }

                if (direction == AutosaveDirection.Restoring)
                {
                    // Restoring accepts any session's autosave file that yields a signature, and
                    // ignores the override path.
                    if (filename.Contains("_autosave_") && GetSignatureFromFilename(filename) != string.Empty)
                    {
                        return true;
                    }
                    return false;
                }


                if (UserSettings.Default.Autosave && ((doc == null) || doc.IsComplete))
                {
                    // Saving matches on ProcessID rather than the full signature, so the random
                    // part is not compared.
                    if (filename.Contains("_autosave_") && filename.Contains(ProcessID))
                    {
                        return true;
                    }
                }

                // A set override marks every saving call as an autosave, even when autosave is
                // disabled or the document is incomplete.
                if (string.IsNullOrEmpty(OverrideAutosaveFilePath) == false)
                {
                    return true;
                }

                return false;
            }
        }

        public int NumberOfAutosaveFiles
        {
            // Reflects the file list from the last successful folder scan in LoadAutosaveFileInfo;
            // 0 before any scan.
            get { return AutoSaveFiles == null ? 0 : AutoSaveFiles.Count(); }
        }

        public IEnumerable<FileInfo> AutosaveFiles
        {
            // The field is read when enumeration starts, so an enumerator created before a rescan
            // still yields the newer list.
            get
            {
                if (AutoSaveFiles == null)
                    yield break;
                foreach (var file in AutoSaveFiles)
                    yield return file;
            }
        }
    }
}
