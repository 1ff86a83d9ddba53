#pragma warning disable CS1591
using System;
using System.IO;

namespace OblaLio
{
    /// <summary>
    /// Defines an archiver for one package part, which can save or load a part from a document.
    /// </summary>
    /// <remarks>
    /// If a part archiver is registered for a specific <see cref="DocPackagePartId"/>, 
    /// it will be used to archive the corresponding part by default. If no archiver 
    /// is registered for a certain part, then that part will be archived as an opaque
    /// stream by default.</remarks>
    public abstract class PackagePartArchiver
    {
        #region General methods

        private readonly DocPackagePartId partId;
        private readonly PackagePartArchiverManager manager;
        private static readonly DocPackagePartId[] requiredParts = new DocPackagePartId[]
        {
            DocPackagePartId.VersionHistory,
            DocPackagePartId.MainDocument,
            DocPackagePartId.BodyGeometry,
            DocPackagePartId.PartBodyGeometry,
            DocPackagePartId.ThreadBodyGeometry,
            DocPackagePartId.LightweightBodyGeometry,
            DocPackagePartId.SubDBodyGeometry,
            DocPackagePartId.PartThreadBodyGeometry,
            DocPackagePartId.Schema,
        };
        /// <summary>
        /// A null name makes the named OpenForRead and OpenForWrite overloads ask GetStorage for
        /// the part's default storage, so the parameterless overloads and the named ones share one
        /// code path.
        /// </summary>
        private const string defaultName = null;

        static PackagePartArchiver()
        {
            // The handler is attached once per process from the static constructor, so it is in
            // place before the first archiver is built, and it stays attached for the life of the
            // process.
            Xml.Serialization.XmlSerializationDebugHelper.TypeConverted += XmlSerializationDebugHelper_TypeConverted;
        }

        private static string DebugPrefix
        {
            get
            {
                // The current file name comes back as an object and is cast to string, so a value
                // of any other type would throw here.
                string currentDebugSeriailzationFile = (string)Xml.Serialization.XmlSerializationDebugHelper.CurrentDebugSerializationFileName;
                // With no current file the prefix is empty, so messages built with it read the
                // same as unprefixed ones.
                if (!string.IsNullOrEmpty(currentDebugSeriailzationFile))
                {
                    return $"Doc {currentDebugSeriailzationFile}: ";
                }
                return string.Empty;
            }
        }

        private static void XmlSerializationDebugHelper_TypeConverted(object sender,  Xml.Serialization.OnTypeConvertedEventArgs e)
        {
        }

        /// <summary>
        /// Constructs a <see cref="PackagePartArchiver"/> instance from a <see cref="OblaLio.PackagePartArchiverManager"/>
        /// </summary>
        /// <param name="manager">The <see cref="OblaLio.PackagePartArchiverManager"/> instance to use</param>
        /// <param name="partId">The id of the package part</param>
        public PackagePartArchiver(PackagePartArchiverManager manager, DocPackagePartId partId)
        {
            // The manager is stored without a null check; a null manager only shows up later
            // through the Manager property.
            this.manager = manager;
            this.partId = partId;
        }

        /// <summary>
        /// Retrieves the <see cref="OblaLio.PackagePartArchiverManager"/> instance that corresponds to this <see cref="PackagePartArchiver"/>
        /// </summary>
        public PackagePartArchiverManager Manager
        {
            get { return manager; }
        }

        /// <summary>
        /// Returns the part id
        /// </summary>
        public DocPackagePartId Id { get { return partId; } }

        /// <summary>
        /// Membership is a linear scan of requiredParts, so a part id listed there is required for
        /// every archiver of that id, whatever subclass handles it.
        /// </summary>
        internal bool IsRequired { get { return Array.IndexOf(requiredParts, partId) >= 0; } }

        #endregion General methods

        #region Save methods

        /// <summary>
        /// Saves the package part by converting it to a stream and writing it to the document package
        /// </summary>
        /// <param name="part">The <see cref="IDocPackagePart"/> to save</param>
        /// <remarks>
        /// In your implementation of the <see cref="Save"/> method,
        /// you typically want to perform the following actions:
        /// <para>
        ///   (1) Save the package part to a <see cref="Stream"/>.
        /// </para><para>
        ///   (2) Add a new internal <see cref="IDocPackageStorage"/> instance to the <see cref="IDocPackagePart"/>
        ///   through a call to <see cref="IDocPackagePart.AddStorage(string description, Stream stream)"/>.
        /// </para><para>
        ///   (3) Call <see cref="IDocPackagePart.SetRelationship"/> if necessary, to associate information about the
        ///   new storage with this <see cref="IDocPackagePart"/>.
        /// </para><para>
        ///   (4) Dispose the <see cref="Stream"/> instance used to save the package part.
        /// </para>
        /// Note that the <see cref="Save"/> method <b>must</b> call IDocPackagePart.AddStorage
        /// in order to save information about the <see cref="IDocPackagePart"/> being saved out.</remarks>
        /// <seealso cref="Load(IDocPackagePart)"/>
        public abstract void Save(IDocPackagePart part);

        /// <summary>
        /// Returns whether the part has contents to save; by default only required parts do
        /// </summary>
        public virtual bool HasContentsToSave { get { return IsRequired; }}

        /// <summary>
        /// Background handling is decided from the part id alone, so every archiver for the same id
        /// gets the same answer regardless of its subclass.
        /// </summary>
        internal bool IsBackground
        {
            get
            {
                // Only the ids in the first group are handled in the background; every other id,
                // including any added to the enum later, falls to false through the default
                // branch.
                switch (partId)
                {
                    case DocPackagePartId.LockBox:
                    case DocPackagePartId.Foreign:
                    case DocPackagePartId.MainDocument:
                    case DocPackagePartId.BodyGeometry:
                    case DocPackagePartId.LightweightBodyGeometry:
                    case DocPackagePartId.SubDBodyGeometry:
                    case DocPackagePartId.ThreadBodyGeometry:
                    case DocPackagePartId.ThreadShellGeometry:
                    case DocPackagePartId.PartBodyGeometry:
                    case DocPackagePartId.PartThreadBodyGeometry:
                    case DocPackagePartId.DocumentCompletionPlaceholder:
                    case DocPackagePartId.CoreProperties:
                    case DocPackagePartId.CustomProperties:
                    case DocPackagePartId.RefImage:
                    case DocPackagePartId.CustomImage:
                        return true;
                    // These ids return the same value as the default branch; they are listed so
                    // the set of ids kept in the foreground stays visible next to the background
                    // set.
                    case DocPackagePartId.Schema:
                    case DocPackagePartId.VersionHistory:
                    case DocPackagePartId.LightweightDocument:
                    case DocPackagePartId.AppProperties:
                    case DocPackagePartId.BodyFacets:
                    case DocPackagePartId.HiddenLines:
                    case DocPackagePartId.RenderLists:
                    case DocPackagePartId.Blockings:
                    case DocPackagePartId.SpecialResults:
                    case DocPackagePartId.MelmedexMeshingIntegration:
                    case DocPackagePartId.MelmedexModelingIntegration:
                    case DocPackagePartId.DocThumbnail:
                    case DocPackagePartId.SheetThumbnail:
                    case DocPackagePartId.Windows:
                        return false;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Opens a stream for writing, which will be saved in the default storage
        /// </summary>
        /// <param name="part">The <see cref="IDocPackagePart"/> for which to open the write stream</param>
        /// <returns>A writable <see cref="Stream"/> instance</returns>
        public static Stream OpenForWrite(IDocPackagePart part)
        {
            return OpenForWrite(defaultName, part);
        }

        /// <summary>
        /// Opens a stream for read, which will be read from default storage
        /// </summary>
        /// <param name="part">The <see cref="IDocPackagePart"/> for which to open the read stream</param>
        /// <returns>A readable <see cref="Stream"/> instance</returns>
        public static Stream OpenForRead(IDocPackagePart part)
        {
            return OpenForRead(defaultName, part);
        }

        /// <summary>
        /// Opens a stream for writing, which will be saved into the named storage
        /// </summary>
        /// <param name="name">The name of the part storage</param>
        /// <param name="part">The <see cref="IDocPackagePart"/> for which to open the write stream</param>
        /// <returns>A writable <see cref="Stream"/> instance</returns>
        public static Stream OpenForWrite(string name, IDocPackagePart part)
        {
            Argument.IsNotNull("part", part);
            // The second argument is true here and false in OpenForRead, so a write may get a
            // storage that did not exist yet, while a read only finds one already present.
            var storage = part.GetStorage(name, true);
            // When no storage comes back the caller gets null rather than an exception, so callers
            // must check the returned stream before writing.
            if (storage != null)
                return storage.Open(FileMode.Create, FileAccess.Write);
            return null;
        }

        /// <summary>
        /// Opens a stream for read, which will be read from the named storage
        /// </summary>
        /// <param name="name">The name of the part storage</param>
        /// <param name="part">The <see cref="IDocPackagePart"/> for which to open the read stream</param>
        /// <returns>A readable <see cref="Stream"/> instance</returns>
        public static Stream OpenForRead(string name, IDocPackagePart part)
        {
            // The part is checked but the name is not, because a null name is the valid way to
            // select the default storage.
            Argument.IsNotNull("part", part);
            DocPackageStorage storage = part.GetStorage(name, false);
            // A missing storage yields null instead of throwing, which lets a loader tell an
            // absent optional storage apart from a read failure by testing the result.
            if (storage != null)
                return storage.Open(FileMode.Open, FileAccess.Read);
            return null;
        }
        #endregion Save methods

        #region Load methods

        /// <summary>
        /// Loads the package part from a stream
        /// </summary>
        /// <param name="part">The <see cref="IDocPackagePart"/> from which to load the object graph</param>
        /// <remarks>
        /// To implement the <see cref="Load"/> method, 
        /// read the object graph from the package part.
        /// </remarks>
        /// <seealso cref="Save(IDocPackagePart)"/>
        public abstract void Load(IDocPackagePart part);

        #endregion Load methods
    }

    /// <summary>
    /// Pairs a target document with the persistent id used for the link; both are fixed when the
    /// relationship is created and never change afterwards.
    /// </summary>
    public class InterDocRelationship
    {
        private readonly IDocument targetDoc;
        private readonly PersistentId persistentId;

        /// <summary>
        /// Neither argument is checked, so a relationship may carry a null target document.
        /// </summary>
        public InterDocRelationship(IDocument targetDoc, PersistentId persistentId)
        {
            this.targetDoc = targetDoc;
            this.persistentId = persistentId;
        }

        public IDocument TargetDocument => targetDoc;

        public PersistentId PersistentId => persistentId;
    }
}
