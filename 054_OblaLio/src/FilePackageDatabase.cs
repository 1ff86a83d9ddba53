using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;

namespace OblaLio
{
    /// <summary>
    /// This class provides mechanisms to support package data persistence as packaged in a conforming ZIP file.
    /// </summary>
    public class FilePackageDatabase : IDocPackageDatabase
    {
        /// <summary>
        /// The constructor is private so that the only instance comes through Instance.
        /// </summary>
        FilePackageDatabase()
        {
        }

        /// <summary>
        /// Gets the singleton instance of this database.
        /// </summary>
        public static FilePackageDatabase Instance
        {
            get { return Singleton<FilePackageDatabase>.Instance; }
        }

        /// <summary>
        /// Save the package. This should only be used for write access.
        /// </summary>
        /// <param name="package">The open package to save.</param>
        public static void CompletePackage(IDocPackage package)
        {
            var fileDocPackage = package as FilePackage;
            // Non-file packages and read-only packages are ignored, so calling this after a read
            // is harmless.
            if (fileDocPackage == null || !fileDocPackage.IsWritable)
                return;
            // Writes go to a temporary file, so the target path only changes here, when the
            // package is committed.
            fileDocPackage.CommitStorage();
        }

        /// <summary>
        /// Determine if an open package is valid.
        /// </summary>
        /// <returns>Whether the package is valid.</returns>
        public static bool ValidatePackage(IDocPackage package)
        {
            // Only a FilePackage carries checksums; any other implementation counts as invalid
            // rather than throwing.
            var fileDocPackage = package as FilePackage;
            if (fileDocPackage == null)
                return false;
            return fileDocPackage.ValidateChecksums();
        }

        internal static FilePackage OpenPackage(string path,
                                                string originalPath, FileMode mode, FileAccess access)
        {
            // A missing file under FileMode.Open yields null instead of an exception, which lets
            // callers such as FindPackages skip files deleted between listing and opening.
            if (mode == FileMode.Open && !File.Exists(path))
                return null;

            try
            {
                // The file share follows the access mode, so a writer holds the file exclusively
                // while readers can share it.
                return new FilePackage(
                           Package.Open(path, mode, access, GetFileShare(access)), path, originalPath);
            }
            catch (Exception ex)
            {
                // wrap any failure as a save or load exception depending on the requested access
                throw IsWriteAccess(access)
                ? SaveLoadException.CreateSaveException(originalPath, ex)
                : SaveLoadException.CreateLoadException(originalPath, ex);
            }
        }

        /// <summary>
        /// Open a singleton document package for read or write access.
        /// </summary>
        /// <remarks>A package opened with write access is guaranteed to be opened exclusively.</remarks>
        /// <param name="path">The path of the package to open.</param>
        /// <param name="mode">How the package should be handled.</param>
        /// <param name="access">The ways in which to access the package.</param>
        /// <returns>The opened package.</returns>
        public IDocPackage OpenPackage(string path, FileMode mode, FileAccess access)
        {
            // open packages with write access and only commit them upon completion
            var originalPath = path;
            // Only write access is redirected to a random file in the same folder; reads open the
            // real path directly.
            if (IsWriteAccess(access))
            {
                path = GetSaveTempFileName(originalPath);
                // An existing package is edited through a copy, so the temporary file starts with its content.
                if ((mode == FileMode.Open || mode == FileMode.OpenOrCreate) && File.Exists(originalPath))
                    File.Copy(originalPath, path);
            }
            // originalPath is kept so that the commit and any error message refer to the user's
            // file, not the temporary one.
            return OpenPackage(path, originalPath, mode, access);
        }

        /// <summary>
        /// The temporary file stays in the target's directory so the commit writes to the same
        /// volume as the target.
        /// </summary>
        static string GetSaveTempFileName(string packagePath)
        {
            return Path.Combine(Path.GetDirectoryName(packagePath), Path.GetRandomFileName());
        }

        /// <summary>
        /// Find all accessible packages that satisfy an inclusion prediate.
        /// </summary>
        /// <param name="scope">Scope for search.</param>
        /// <param name="include">Query to filter out the found packages.</param>
        /// <returns>Collection of found packages.</returns>
        public ICollection<IDocPackage> FindPackages(SearchScope scope,
                                                     Predicate<IDocPackage> include)
        {
            // A missing folder gives an empty collection instead of an exception.
            if (!Directory.Exists(scope.SearchFolder))
                return Collections.EmptyCollection<IDocPackage>.Default;

            var found = new Collections.LazyList<IDocPackage>();
            var info = new DirectoryInfo(scope.SearchFolder);
            foreach (var subfile in info.GetFiles(scope.SearchPattern, scope.SearchOption))
            {
                try
                {
                    // Every match is disposed when the using block ends, so callers get closed
                    // packages and must reopen one to read its parts.
                    using (var document = OpenPackage(subfile.FullName, FileMode.Open, FileAccess.Read))
                    {
                        if (document == null)
                            continue; // The file may have been deleted before we open it.

                        // check this package with the include predicate
                        if (include == null || include(document))
                            found.Add(document);
                    }
                }
                catch (FileFormatException)
                {
                }
            }
            return found.List;
        }

        /// <summary>
        /// Find packages with the specified document ID.
        /// </summary>
        /// <param name="scope">Specifies how the packages are searched for.</param>
        /// <param name="docId">The document ID to look for.</param>
        /// <returns>Collection of packages with specified document ID.</returns>
        public ICollection<IDocPackage> FindPackages(SearchScope scope, Guid docId)
        {
            return FindPackages(scope, package => (package.DocumentId == docId));
        }

        /// <summary>
        /// Find dependents packages which have an external relationship with a specified target.
        /// </summary>
        /// <param name="scope">Specifies how the packages are searched for.</param>
        /// <param name="targetPath">What the package relationship must point to.</param>
        /// <param name="relationshipType">What the relationship should be.</param>
        /// <returns>Collection of packages targeting source path.</returns>
        public ICollection<IDocPackage> FindDependents(SearchScope scope, string targetPath, string relationshipType)
        {
            StringArgument.IsNotEmpty("targetPath", targetPath);
            StringArgument.IsNotEmpty("relationshipType", relationshipType);

            return DoFindDependents(scope, targetPath, relationshipType);
        }

        /// <summary>
        /// Find dependents packages which have an external relationship with a specified target.
        /// </summary>
        /// <param name="scope">Specifies how the packages are searched for.</param>
        /// <param name="targetPath">What the package relationship must point to.</param>
        /// <returns>Collection of packages targeting source path.</returns>
        public ICollection<IDocPackage> FindDependents(SearchScope scope, string targetPath)
        {
            StringArgument.IsNotEmpty("targetPath", targetPath);

            return DoFindDependents(scope, targetPath, null);
        }

        ICollection<IDocPackage> DoFindDependents(SearchScope scope, string targetPath, string relationshipType)
        {
            return FindPackages(scope, package =>
            {
                // With a type given, the package's own lookup decides; without one, any
                // relationship whose absolute target equals targetPath counts, compared
                // case-sensitively.
                if (relationshipType != null)
                {
                    if (package.GetRelationship(targetPath, relationshipType) != null)
                        return true;
                }
                else
                {
                    foreach (var relationship in package.Relationships)
                    {
                        if (relationship.TargetAbsolutePath == targetPath)
                            return true;
                    }
                }
                return false;
            });
        }

        /// <summary>
        /// Creates a new version path that doesn't collide with any existing versions.
        /// </summary>
        /// <param name="packagePath">Path to create new version of.</param>
        /// <param name="createdVersions">Optionally, a list of already-created versions that aren't on disk yet.</param>
        /// <returns>New version of the path.</returns>
        public string CreateVersion(string packagePath, List<string> createdVersions)
        {
            var directory = Path.GetDirectoryName(packagePath);
            var file = Path.GetFileNameWithoutExtension(packagePath);
            var extension = Path.GetExtension(packagePath);

            // see if we're already in a version schema (1.0.8.scdoc for example)
            var iVersionIndex = file.LastIndexOf('.');
            // A trailing segment counts as a version only if it parses to a positive integer. For
            // "Part.1.0.8", 8 is taken, giving base "Part.1.0"; "Part.draft" keeps the whole name
            // as its base.
            if (iVersionIndex >= 0 && GetVersion(file.Substring(iVersionIndex + 1)) <= 0)
                iVersionIndex = -1;

            // find base name and check version number on all other existing versions
            var baseName = (iVersionIndex < 0) ? file : file.Substring(0, iVersionIndex);
            // The pattern also matches non-numeric siblings such as "Part.old.scdoc"; GetVersion
            // gives them -1, so they never raise the maximum.
            var searchPattern = String.Format("{0}.*{1}", baseName, extension);

            // Starting at 1 makes the first new version 2 even when no numbered sibling exists.
            // For "Part.scdoc" with "Part.3.scdoc" present, the result is "Part.4.scdoc".
            var maxVersion = 1;
            var existingVersions = Directory.GetFiles(directory, searchPattern, SearchOption.TopDirectoryOnly);
            foreach (var existingVersion in existingVersions)
            {
                var version = GetVersion(Path.GetFileNameWithoutExtension(existingVersion).Substring(baseName.Length + 1));
                if (version > maxVersion)
                    maxVersion = version;
            }

            // create new version
            file = String.Format("{0}.{1}{2}", baseName, maxVersion + 1, extension);

            // also ensure that the new version we're checking is not in the list of already-created versions
            if (createdVersions != null)
            {
                // This is the index of the dot before the version number in the newly built name,
                // reused to parse the matching created entry.
                var indexOfVersion = Path.GetFileNameWithoutExtension(file).LastIndexOf('.');

                bool collided;
                do
                {
                    collided = false;
                    foreach (var createdVersion in createdVersions)
                    {
                        // Entries are compared by their file name only, so both bare names and
                        // full paths match the name just built.
                        if (Path.GetFileName(createdVersion) != file)
                            continue;

                        var version = GetVersion(Path.GetFileNameWithoutExtension(createdVersion).Substring(indexOfVersion + 1));
                        // Only an exact match with the candidate name can raise maxVersion, and then
                        // by parsing that same name, so the name is moved to the next number.
                        if (version <= maxVersion)
                            break;

                        maxVersion = version;
                        collided = true;
                        break;
                    }

                    file = String.Format("{0}.{1}{2}", baseName, maxVersion + 1, extension);
                } while (collided);
            }

            return Path.Combine(directory, file);
        }

        static int GetVersion(string versionString)
        {
            int iVersion;
            // Any non-numeric, empty or out-of-range text gives -1, which the callers treat as no
            // version.
            return Int32.TryParse(versionString, out iVersion)
                    ? iVersion : -1;
        }

#region Misc Helper Functions

        internal static FileShare GetFileShare(FileAccess access)
        {
            // exclusive access when writing
            return IsWriteAccess(access) ? FileShare.None : FileShare.Read;
        }

        internal static bool IsWriteAccess(FileAccess access)
        {
            // ReadWrite includes the Write flag, so it counts as write access too.
            return (access & FileAccess.Write) == FileAccess.Write;
        }
#endregion
    }
}
