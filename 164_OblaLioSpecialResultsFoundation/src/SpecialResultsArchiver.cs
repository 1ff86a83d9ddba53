/*
 * Saves and loads the special results database as the database.rh storage of a document package
 * part. Save first checks for bytes that SpecialResultsInactiveArchiver holds for this document
 * and otherwise asks ApolloInputManager to write a fresh database. The file is staged in a private
 * temporary directory and then copied into the package. Load copies the stored database out to a
 * temporary file and loads it from there. Failures in either direction are traced and reported
 * rather than thrown, and the temporary directory is removed in every case.
 */
#nullable enable

using System;
using System.Diagnostics;
using System.IO;
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation
{
    public class SpecialResultsArchiver : PackagePartArchiver
    {
        public SpecialResultsArchiver(PackagePartArchiverManager manager) : base(manager, DocPackagePartId.SpecialResults)
        {
        }

        /// <summary>
        /// Writes nothing unless special results are present and connected, which is the same
        /// condition HasContentsToSave reports.
        /// </summary>
        public override void Save(IDocPackagePart part)
        {
            // Save the database if we are actively part of Discovery Live
            if (!SpecialResultsUtilities.SpecialResultsPresentAndConnected())
            {
                return;
            }

            var tempDirectory = string.Empty;
            try
            {
                // A random directory name under the temp path keeps each save's staging file
                // separate. The finally block deletes the directory.
                tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(tempDirectory);
                var tempPath = Path.Combine(tempDirectory, "database.rh");

                // Bytes kept by the inactive archiver for this document take precedence over
                // saving the live database.
                if (SpecialResultsInactiveArchiver.DocumentToInactivePackage.TryGetValue(part.Package.DocumentId, out var bytes))
                {
                    File.WriteAllBytes(tempPath, bytes);
                }
                else
                {
                    // Write the database.rh file to a temp folder
                    ApolloInputManager.Instance.SaveDatabase(tempPath);
                }

                // Storage is requested with true here, while the load paths pass false. The staged
                // file is then copied through a buffered stream.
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
            catch (Exception ex)
            {
                // Report a warning that saving failed
                Session.Current.StatusQueue.ReportStatus(Resources.SrArchiverSaveFailed);
                // Save errors are reported and traced but not rethrown, unlike in
                // SpecialResultsInactiveArchiver.Save.
                Trace.WriteLine("Discovery Live Save: SaveDatabase failed");
                Trace.WriteLine(ex.Message);

            }
            finally
            {
                // Delete temp
                try
                {
                    // tempDirectory is still empty if the failure came before it was assigned. A
                    // failed delete is only traced.
                    if (!string.IsNullOrEmpty(tempDirectory) && Directory.Exists(tempDirectory))
                    {
                        Directory.Delete(tempDirectory, true /* recursive*/);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Discovery Live Save: Delete temporary directory failed");
                    Trace.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Nothing is loaded when special results are not present.
        /// </summary>
        public override void Load(IDocPackagePart part)
        {
            if (SpecialResultsUtilities.SpecialResultsPresent())
            {
                LoadSpecialResultsPart(part);
            }
        }

        private void LoadSpecialResultsPart(IDocPackagePart part)
        {
            // Cleared here and set to true by the inactive archiver's load, so it shows which of
            // the two archivers loaded last.
            SpecialResultsInactiveArchiver.SrInactiveArchiverLoad = false;
            var dbStorage = part.GetStorage("database.db", false);
            var rhStorage = part.GetStorage("database.rh", false);

            if (dbStorage == null && rhStorage == null)
            {
                return;
            }

            // When both storages exist, database.rh is used, and the temporary file name follows
            // the storage chosen.
            var storage = rhStorage ?? dbStorage;

            var tempDirectory = string.Empty;
            try
            {
                tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(tempDirectory);
                var fileName = rhStorage != null ? "database.rh" : "database.db";
                var archiveCopyPath = Path.Combine(tempDirectory, fileName);

                // Relocate a copy of the embedded database, as the ZipStream doesn't support seek which is required to load apollo database
                using (Stream zipStream = new BufferedStream(storage.Open(FileMode.Open, FileAccess.Read)))
                using (var archiveCopyStream = new FileStream(archiveCopyPath, FileMode.CreateNew, FileAccess.Write))
                {
                    zipStream.CopyTo(archiveCopyStream);
                }

                // The finally block deletes the temporary copy only after LoadDatabase has
                // returned, even though the method returns from inside the try.
                ApolloInputManager.Instance.LoadDatabase(archiveCopyPath);

                return;
            }
            catch (Exception ex)
            {
                // Load errors are traced and swallowed, so the caller sees a normal return.
                Trace.WriteLine("Discovery Live Load: Load database failed");
                Trace.WriteLine(ex.Message);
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

        public override bool HasContentsToSave => SpecialResultsUtilities.SpecialResultsPresentAndConnected();
    }
}
