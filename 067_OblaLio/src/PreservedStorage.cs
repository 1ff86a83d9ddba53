using System;
using System.Linq;
using System.IO;

namespace OblaLio
{
    /// <summary>
    /// Holds a copy of a document package storage in a temporary file, so that its contents
    /// can later be replicated into a part of another package. The temporary file is deleted on dispose.
    /// </summary>
    internal class PreservedStorage : Disposable
    {
        readonly IDocPackageStorageData data;

        string path;

        PreservedStorage(IDocPackageStorageData data, string path)
        {
            this.data = data;
            this.path = path;
        }

        public static PreservedStorage Create(DocPackageStorage storage)
        {
            
            // A null storage yields null rather than an exception, so callers must check the
            // result before replicating.
            if(storage == null)
            {
                return null;
            }

            string newPath = null;
            try
            {
                // GetTempFileName creates an empty file, which is why the copy opens it with
                // FileMode.Open instead of creating it.
                newPath = Path.GetTempFileName();
                using (Stream input = storage.Open(FileMode.Open, FileAccess.Read))
                {
                    using (Stream output = new FileStream(newPath, FileMode.Open, FileAccess.Write))
                    {
                        StreamHelper.Copy(input, output);
                    }
                }

                // Only the storage data is kept, not the storage itself; the copy in the temporary
                // file is what gets replicated later.
                return new PreservedStorage(storage.Data, newPath);
            }
            catch (Exception)
            {
                if (newPath != null)
                {
                    try { File.Delete(newPath); } catch { }
                }
                return null;
            }
        }

        /// <summary>
        /// Copies the stream from the underlying tempfile into the storage of the given part.
        /// </summary>
        public void Replicate(IDocPackagePart part)
        {
            // A failed copy is passed on to the caller, since the target part may be left empty
            // or partly written.
            try
            {
                using (Stream input = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    // FileMode.Create truncates any content already in the target storage before
                    // the temporary copy is written.
                    using (Stream output = data.CreateDocPackageStorage(part).Open(FileMode.Create, FileAccess.Write))
                    {
                        StreamHelper.Copy(input, output);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // An empty path means the file was already removed, so a second Dispose does nothing.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            if (File.Exists(path))
            {
                try
                {
                    File.Delete(path);
                }
                catch { }
                finally
                {
                    // The path is cleared even if the delete threw, so deletion is attempted at
                    // most once.
                    path = string.Empty;
                }
            }

            base.Dispose(disposing);
        }
    }
}
