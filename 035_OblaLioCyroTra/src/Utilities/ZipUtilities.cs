/*
 * Wraps System.IO.Compression to create and extract zip archives under an overwrite policy.
 * CreateFromDirectory builds a new archive directly when none exists and otherwise updates the
 * existing one file by file. ExtractToDirectory opens an archive read-only and passes each entry
 * to ExtractToFile, which resolves the target path, creates folders and applies the policy to that
 * entry.
 */
using System;
using System.Linq;
using System.IO.Compression;
using System.Diagnostics;
using System.IO;

namespace OblaLio.CyroTra.Utilities
{
    /// <summary>
    /// A utility class for zip operations
    /// </summary>
    internal static class ZipUtilities
    {
        /// <summary>
        /// Creates a zip archive from the source directory
        /// </summary>
        /// <param name="sourceDirectoryName">The source directory name</param>
        /// <param name="destinationZipFileName">The destination zip file name</param>
        /// <param name="overwritePolicy">How to handle overwrites</param>
        internal static void CreateFromDirectory(string sourceDirectoryName, string destinationZipFileName, OverwriteOptions overwritePolicy = OverwriteOptions.IfNewer)
        {
            // Building this ourselves allows the system to have an overwrite policy (and is honestly just more flexible than calling ZipFile.CreateFromDirectory)
            if (!File.Exists(destinationZipFileName))
            {
                // A missing archive is created in one call, so the overwrite policy has no effect
                // in this case, and ZipFile.CreateFromDirectory takes subdirectories as well.
                ZipFile.CreateFromDirectory(sourceDirectoryName, destinationZipFileName);
            }
            else
            {
                if (overwritePolicy == OverwriteOptions.Never)
                {
                    Trace.WriteLine("Archive already exists and Overwrite policy set to Never Overwrite");
                    return;
                }

                var existingArchiveMode = ZipArchiveMode.Update;
                using (ZipArchive archive = ZipFile.Open(destinationZipFileName, existingArchiveMode))
                {
                    // Updating walks only the top-level files of the source directory and matches
                    // the first archive entry with the same file name, whatever folder that entry
                    // is in.
                    DirectoryInfo directoryInfo = new DirectoryInfo(sourceDirectoryName);
                    FileInfo[] filesToCreate = directoryInfo.GetFiles();
                    foreach (FileInfo file in filesToCreate)
                    {
                        ZipArchiveEntry existingEntry = archive.Entries.Where(f => f.Name == (Path.GetFileName(file.Name))).FirstOrDefault();
                        // A policy other than Always or IfNewer adds nothing here, and Never has
                        // already returned above.
                        switch (overwritePolicy)
                        {
                            case OverwriteOptions.Always:
                                if (existingEntry != null)
                                {
                                    existingEntry.Delete();
                                }
                                archive.CreateEntryFromFile(file.FullName, file.Name);
                                break;
                            case OverwriteOptions.IfNewer:
                                if (existingEntry != null)
                                {
                                    // The entry is replaced only when the file on disk was written
                                    // after the entry's stored time; an equal or later entry time
                                    // keeps the entry.
                                    if (existingEntry.LastWriteTime < File.GetLastWriteTime(file.FullName))
                                    {
                                        existingEntry.Delete();
                                        archive.CreateEntryFromFile(file.FullName, file.Name);
                                    }
                                }
                                else
                                {
                                    archive.CreateEntryFromFile(file.FullName, file.Name);
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to Always, unlike the IfNewer default of CreateFromDirectory. The archive stays
        /// open read-only until all entries are written.
        /// </summary>
        internal static void ExtractToDirectory(string sourceZipFileName, string destinationDirectoryName,  OverwriteOptions overwritePolicy = OverwriteOptions.Always)
        {
            using (ZipArchive archive = ZipFile.OpenRead(sourceZipFileName))
            {
                foreach (ZipArchiveEntry file in archive.Entries)
                {
                    ExtractToFile(file, destinationDirectoryName, overwritePolicy);
                }
            }
        }

        internal static void ExtractToFile(ZipArchiveEntry file, string destinationPath, OverwriteOptions overwritePolicy)
        {
            // A null or empty destination means the current directory. A trailing separator is
            // added so that the prefix test below cannot match a sibling folder whose name only
            // starts with the destination name, such as out against output.
            string destinationFullPath = Path.GetFullPath(string.IsNullOrEmpty(destinationPath) ? "." : destinationPath);
            if (!destinationFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                destinationFullPath += Path.DirectorySeparatorChar;
            }

            string completeFileName = Path.GetFullPath(Path.Combine(destinationFullPath, file.FullName));
            // An entry whose combined path resolves outside the destination, through .. segments
            // or a rooted name, raises IOException before anything is written; the comparison
            // ignores case.
            if (!completeFileName.StartsWith(destinationFullPath, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Extracting the entry '" + file.FullName + "' would place it outside the destination directory.");
            }

            string directory = Path.GetDirectoryName(completeFileName);

            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            // An entry with an empty Name is a folder entry, and its directory has just been
            // created, so there is no file to write.
            if (string.IsNullOrEmpty(file.Name))
            {
                return;
            }
            switch (overwritePolicy)
            {
                case OverwriteOptions.Always:
                    file.ExtractToFile(completeFileName, true);
                    break;
                case OverwriteOptions.IfNewer:
                    // IfNewer writes when the file is missing or older than the entry, overwriting
                    // it.
                    if (!File.Exists(completeFileName) || File.GetLastWriteTime(completeFileName) < file.LastWriteTime)
                    {
                        file.ExtractToFile(completeFileName, true);
                    }
                    break;
                // Never writes only when the file is missing, and calls ExtractToFile without the
                // overwrite flag.
                case OverwriteOptions.Never:
                    if (!File.Exists(completeFileName))
                    {
                        file.ExtractToFile(completeFileName);
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
