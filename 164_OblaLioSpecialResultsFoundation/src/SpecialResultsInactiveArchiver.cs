/*
 * Keeps the special results database of a document in memory, keyed by document ID, and writes it
 * back on save. Load reads the package part's database.rh (preferred) or database.db storage into
 * a byte array, stores it in the shared dictionary and sets SrInactiveArchiverLoad. Save writes
 * those bytes back as database.rh through a temporary file. SpecialResultsArchiver.Save reads the
 * same dictionary, and entries are removed when their document is removed. Unlike
 * SpecialResultsArchiver, errors are rethrown to the caller.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.IO;
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation
{
    public class SpecialResultsInactiveArchiver : PackagePartArchiver
    {
        /// <summary>
        /// Shared by all instances and by SpecialResultsArchiver. Entries are added or replaced by
        /// Load and removed by DocManager_DocumentRemoved.
        /// </summary>
        internal static IDictionary<Guid, byte[]> DocumentToInactivePackage = new Dictionary<Guid, byte[]>();
        /// <summary>
        /// Set to true at the start of this archiver's load and to false by
        /// SpecialResultsArchiver's load.
        /// </summary>
        public static bool SrInactiveArchiverLoad { get; internal set; }

        /// <summary>
        /// The static constructor runs once, before the type is first used, so the removal handler
        /// is subscribed only once.
        /// </summary>
        static SpecialResultsInactiveArchiver()
        {
            DocManager.DocumentRemoved += DocManager_DocumentRemoved;
        }

        private static void DocManager_DocumentRemoved(object? sender, SubjectEventArgs<IDocument> e)
        {
            DocumentToInactivePackage.Remove(e.Subject.Id);
        }
        
        public SpecialResultsInactiveArchiver(PackagePartArchiverManager manager) : base(manager, DocPackagePartId.SpecialResults)
        {
        }

        public override void Save(IDocPackagePart part)
        {
            var tempDirectory = string.Empty;
            try
            {
                tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(tempDirectory);
                var tempPath = Path.Combine(tempDirectory, "database.rh");

                // A document with no cached bytes returns here without requesting storage. The
                // finally block still deletes the temporary directory made above.
                if (!DocumentToInactivePackage.TryGetValue(part.Package.DocumentId, out var bytes))
                {
                    return;
                }

                // The cached bytes are staged as a file and then copied into the package storage
                // the same way SpecialResultsArchiver does.
                File.WriteAllBytes(tempPath, bytes);

                part.GetStorage("database.rh", true).IfObject(storage =>
                {
                    using (var srDatabaseReadStream = new FileStream(tempPath, FileMode.Open, FileAccess.Read))
                    using (Stream oblaLioPackageStream = new BufferedStream(storage.Open(FileMode.Create, FileAccess.Write)))
                    {
                        // Copy the database file into the document package
                        srDatabaseReadStream.CopyTo(oblaLioPackageStream);
                    }
                });
            }
            catch (Exception)
            {
                // Report a warning that saving failed
                Session.Current.StatusQueue.ReportStatus(Resources.SrArchiverSaveFailed);
                // The failure is reported to the status queue and then rethrown to the caller.
                throw;
            }
            finally
            {
                // Delete temp
                try
                {
                    if (!string.IsNullOrEmpty(tempDirectory) && Directory.Exists(tempDirectory))
                    {
                        Directory.Delete(tempDirectory, true /* recursive*/);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public override void Load(IDocPackagePart part)
        {
            LoadSpecialResultsPart(part);
        }

        private void LoadSpecialResultsPart(IDocPackagePart part)
        {
            // Set before the storage check, so it is true even when the part holds no database.
            SrInactiveArchiverLoad = true;
            var dbStorage = part.GetStorage("database.db", false);
            var rhStorage = part.GetStorage("database.rh", false);

            if (dbStorage == null && rhStorage == null)
            {
                return;
            }

            var storage = rhStorage ?? dbStorage;

            var tempDirectory = string.Empty;
            try
            {
                tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(tempDirectory);
                var fileName = rhStorage != null ? "database.rh" : "database.db";
                var archiveCopyPath = Path.Combine(tempDirectory, fileName);

                // Keep an in-memory copy of the embedded database for this document
                using (Stream zipStream = new BufferedStream(storage.Open(FileMode.Open, FileAccess.Read)))
                {
                    // Length needs a seekable stream; if it throws, the error is passed on to the
                    // caller and nothing is kept.
                    var inactiveDatabase = new byte[zipStream.Length];
                    // Read may return fewer bytes than asked, so the loop keeps reading until the
                    // array is full or the stream ends. Example: a Length of 10 read as 6 and then
                    // 4 ends with offset 10.
                    var offset = 0;
                    while (offset < inactiveDatabase.Length)
                    {
                        var read = zipStream.Read(inactiveDatabase, offset, inactiveDatabase.Length - offset);
                        if (read <= 0)
                        {
                            break;
                        }
                        offset += read;
                    }
                    var documentId = part.Package.DocumentId;
                    // Loading the same document again replaces its earlier copy instead of failing
                    // on a duplicate key.
                    if (!DocumentToInactivePackage.TryGetValue(documentId, out var bytes))
                    {
                        DocumentToInactivePackage.Add(documentId, inactiveDatabase);
                    }
                    else
                    {
                        DocumentToInactivePackage[documentId] = inactiveDatabase;
                    }
                }

                return;
            }
            catch (Exception)
            {
                // Load errors reach the caller, and the dictionary keeps whatever it held before.
                throw;
            }
            finally
            {
                // Delete temp
                try
                {
                    if (!string.IsNullOrEmpty(tempDirectory) && Directory.Exists(tempDirectory))
                    {
                        Directory.Delete(tempDirectory, true /* recursive*/);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Always reports content, and Save itself returns early when no bytes are cached for the
        /// document.
        /// </summary>
        public override bool HasContentsToSave =>true;
    }
}
