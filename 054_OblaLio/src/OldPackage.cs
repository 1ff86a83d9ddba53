using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Reflection;
using System;
using OblaLio.Collections;
using Res = OblaLio.Properties.Resources;

namespace OblaLio
{
    /// <summary>This is method wrapper used to open and manage Package objects</summary>
    public class OldPackage : Disposable
    {
        private Package zip;
        private List<Pair<string,Stream>> directory = null;
        /// <summary>
        /// Reaches the instance fields of System.IO.Packaging types, private ones included. Used
        /// only by FixXceedFile.
        /// </summary>
        private static readonly BindingFlags FieldBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>publicly accessible Package object</summary>
        public Package ZipPackage
        {
            get { return zip; }
            protected set { zip = value; }
        }

        // the wrapper object is created from only 1 path
        private OldPackage(Package zip)
        {
            ZipPackage = zip;
        }

        private bool HasParts
        {
            get
            {
                // Stops at the first part, so the package's parts are never counted in full.
                foreach (var part in ZipPackage.GetParts())
                    return true;
                return false;
            }
        }

        /// <summary>False if and only if there are parts in the package</summary>
        public bool IsEmpty
        {
            // A null package also counts as empty, so this is safe to call after Dispose.
            get { return ZipPackage == null || !HasParts; }
        }

        /// <summary>Constructor for a Package Wrapper object</summary>
        /// <param name="stream">stream that is used in construction of Package or package like object</param>
        /// <param name="mode">File Mode that shuts down or enables the processing capabilities of stream</param>
        /// <param name="access">Defines how to read and write from a Stream</param>
        /// <returns>returns a Package or Package Wrapper Object</returns>
        public static OldPackage Create(Stream stream, FileMode mode, FileAccess access)
        {
            Package zip = null;
            try
            {
                // Any failure to open gives null and the exception is dropped, so callers must
                // check for null.
                zip = Package.Open(stream, mode, access);
            }
            catch (Exception)
            {
                return null;
            }

            return new OldPackage(zip);
        }

        private static Uri GetPartUri(string name)
        {
            // A relative URI; Package expects part URIs to begin with "/".
            return new Uri(name, UriKind.Relative);
        }

        /// <summary>Determines whether or not a specified part exists within this package</summary>
        /// <param name="name">Name of part</param>
        public bool ItemExists(string name)
        {
            if (ZipPackage == null)
                return false;
            return ZipPackage.PartExists(GetPartUri(name));
        }

        /// <summary>returns a stream that is the requested part</summary>
        /// <param name="name">Name of part</param>
        /// <returns>Stream representing the part</returns>
        public Stream OpenItemInput(string name)
        {
            if (ZipPackage == null)
                return null;
            var uri = GetPartUri(name);
            // GetPart throws for a part that does not exist, so existence is checked first. The
            // result is null for a missing part.
            var part = ZipPackage.PartExists(uri) ? ZipPackage.GetPart(uri) : null;
            return part == null ? null : part.GetStream(FileMode.Open);
        }

        /// <summary>Tells if directory is unused or empty</summary>
        protected bool IsDirectoryEmpty
        {
            get { return directory == null || directory.Count == 0; }
        }

        /// <summary>Walker to iterate over collection of '(Name, Stream)' added by calls to 'Add'</summary>
        /// <param name="pred">used for filtering by name</param>
        protected IEnumerable<Pair<string,Stream>>  WalkEntries(Predicate<Pair<string, Stream>> pred)
        {
            // Yields nothing before the first Add.
            if (IsDirectoryEmpty) yield break;
            foreach (var entry in directory) {
                if (pred == null || pred(entry))
                    yield return entry;
            }
        }

        /// <summary>Property returns all Entries in the directory, unchecked for duplicate names</summary>
        protected IEnumerable<Pair<string, Stream>> Entries
        {
            get { return WalkEntries(null); }
        }

        /// <summary>Add part to package</summary>
        /// <param name="name">Name of part to be added</param>
        /// <param name="stream">Stream of part</param>
        public void Add( string name, Stream stream)
        {
            if (directory == null)
                directory = new List<Pair<string, Stream>>();

            // A duplicate name is rejected here, before Save would try to create the same part
            // twice. Only names added through Add are checked, not parts already in the package.
            if(directory.Exists(entry => entry.First == name))
                throw new ArgumentException(Res.DuplicateEntryException, "file");

            directory.Add(new Pair<string, Stream>(name, stream));
        }

        // we just copy the entire contents of one stream to another in blocks.
        // these isn't any seeking, no compression or even looking at the contents
        // of this stream the caller is expected to know what this is.
        private static void CopyStream(Stream source, Stream target)
        {
            var bytearr = new byte[4096];
            var bytes = 0;
            // Copies from the stream's current position to its end in 4096-byte blocks. The source
            // is neither rewound nor disposed, so the caller still owns it.
            while ((bytes = source.Read(bytearr, 0, 4096)) > 0)
                target.Write(bytearr, 0, bytes);
        }

        /// <summary>Save out the added entries as parts of the package. Once the save is done, 
        /// the package is in a closed state and can't be used again</summary>
        public void Save()
        {
            foreach (var entry in Entries)
            {
                var name = entry.First;
                var stream = entry.Second;
                // Each part gets an empty content type and normal compression. Only the
                // destination stream is disposed here.
                using (var destination = ZipPackage.CreatePart(GetPartUri(name), string.Empty, CompressionOption.Normal).GetStream())
                    CopyStream(stream, destination);
            }

            // we're done, so all parts are in the destination
            Close();
        }

        /// <summary>Closes the package</summary>
        public void Close()
        {
            if (ZipPackage != null)
                ZipPackage.Close();
        }

        /// <summary>Can be overridden by derived classes to implement their own displose logic</summary>
        /// <param name="disposing">Determines whether or not obect is calling the Dispose method</param>
        protected override void Dispose(bool disposing)
        {
            try {
                // The package is released only on an explicit Dispose. The reference is cleared
                // either way, so a second Dispose does nothing.
                if (disposing && ZipPackage != null)
                    Disposable.Dispose(ZipPackage);
                ZipPackage = null;
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // it appears that the Xceed method for building packages does not close them properly
        // and as a result we will see a failure to open the package.  If we dig into the data
        // structures under the hood we can remove some duplicate entries that are also in
        // a different state.  That is, the same entry object is listed twice, once in an included
        // state and once in an ignored state.  If we clear out these references to those
        // objects then the document is openable.  Returning false does not necessarily
        // mean that we failed to fix the document, we return false if and only if we get an
        // exception while patching the document.  The caller will have to either try to open
        // the document file and determine whether this was a successful patch or not, or
        // we will use a checksum like structure on a field of the document for the callers
        // determination of whether or not the document fix worked.
        public static bool FixXceedFile( string filename)
        {
            var ret = false;
            var excString = string.Empty;
            try
            {
                using (var zipPackage = Package.Open(filename, FileMode.Open, FileAccess.ReadWrite))
                {
                    // ignoredItemHelper keeps tables
                    var ignoredItemhelper = zipPackage.GetType().GetField("_ignoredItemHelper", FieldBindingFlags).GetValue(zipPackage);
                    var ihtype = ignoredItemhelper.GetType();

                    var extTableField = ihtype.GetField("_extensionDictionary", FieldBindingFlags);
                    var extensionDictionary = extTableField.GetValue(ignoredItemhelper);
                    var ignoredItemField = ihtype.GetField("_ignoredItemDictionary", FieldBindingFlags);
                    var extensionDictionary2 = ignoredItemField.GetValue(ignoredItemhelper);

                    ((System.Collections.IDictionary)extensionDictionary).Clear();
                    ((System.Collections.IDictionary)extensionDictionary2).Clear();
                    // force this document to be "dirty"
                    var attachmentUri = GetPartUri("/sc/_.xml");
                    // Creating and then deleting a throwaway part marks the package as changed, so
                    // Close rewrites it.
                    zipPackage.CreatePart(attachmentUri, "application/xml");
                    zipPackage.DeletePart(attachmentUri);
                    // this is not as good a validation as opening a
                    // new package with this file and validating that you can work with the objects
                    // in that file.
                    zipPackage.Close();
                    // This is set only after Close completes without throwing.
                    ret = true;
                }
            }
            catch (Exception exc)
            {
                excString = exc.Message;
            }
            finally
            {
                // Written on success and on failure, along with the exception message when there
                // is one.
                System.Diagnostics.Trace.WriteLine(string.Format("Package upgrade {0} for {1}", ret ? "succeded" : "failed", filename));
                if(!string.IsNullOrEmpty(excString))
                    System.Diagnostics.Trace.WriteLine(excString, "Reason");
            }
            return ret;
        }
    }
}
