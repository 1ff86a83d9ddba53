/*
 * Writes a document's reference images into a package part and reads them back. Save writes each
 * distinct image byte array to its own storage and records image-to-relationship-id pairs in a
 * write extension attached to the package. Load reads every storage of the part and records
 * relationship-id-to-bytes pairs in a read extension. Both extensions are reused if present and
 * cleared first, so each save or load starts from an empty map.
 */
using System.IO;

namespace OblaLio.UserInterface
{
    class RefImageArchiver : PackagePartArchiver
    {
        public RefImageArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.RefImage)
        { }

        public override bool HasContentsToSave
        {
            get
            {
                // Returns true as soon as one non-deleted reference image exists; if every image
                // is deleted, nothing is saved.
                foreach (IRefImage refImage in GraphicsSceneContext.WalkRefImages(this.Manager.Document))
                {
                    if (!refImage.IsDeleted)
                        return true;
                }
                return false;
            }
        }

        public override void Save(IDocPackagePart part)
        {
            IDocPackage package = part.Package;
            var writeExtension = package.GetExtension<RefImageDocPackageWriteExtension>();

            if (writeExtension != null)
                writeExtension.Clear();
            else
            {
                writeExtension = new RefImageDocPackageWriteExtension();
                package.AddExtension(writeExtension);
            }

            int index = 0;
            foreach (IRefImage refImage in GraphicsSceneContext.WalkRefImages(this.Manager.Document))
            {
                // Images already in the map are skipped, so several reference images sharing one
                // byte array produce a single storage.
                if (!refImage.IsDeleted && !writeExtension.ImageToRelId.ContainsKey(refImage.Image))
                {
                    string extension = GraphicsSceneContext.GetImageFormatExtension(refImage.Image);
                    // The index counts only written images, so names stay contiguous: the first
                    // two written images become "image0" and "image1", each followed by its format
                    // extension.
                    string name = string.Format("image{0}{1}", index++, extension);
                    string relId = WriteImage(part, name, refImage.Image);
                    // An empty id means no storage could be obtained, and such images are left out
                    // of the map.
                    if (relId != string.Empty)
                        writeExtension.ImageToRelId[refImage.Image] = relId;
                }
            }
        }

        public override void Load(IDocPackagePart part)
        {
            // A part with no storages leaves any existing read extension untouched.
            if (part.StorageNames.Count > 0)
            {
                IDocPackage package = part.Package;
                var readExtension = package.GetExtension<RefImageDocPackageReadExtension>();

                if (readExtension != null)
                    readExtension.Clear();
                else
                {
                    readExtension = new RefImageDocPackageReadExtension();
                    package.AddExtension(readExtension);
                }

                foreach (string name in part.StorageNames)
                {
                    byte[] image;
                    string relId = ReadImage(part, name, out image);
                    // When two storages report the same id, the first one read wins.
                    if (relId != null && image != null && !readExtension.RelIdToImage.ContainsKey(relId))
                        readExtension.RelIdToImage[relId] = image;
                }
            }
        }

        static string WriteImage(IDocPackagePart part, string name, byte[] image)
        {
            string relId = string.Empty;
            // Returns an empty string rather than null when no storage is available, which is what
            // Save checks for.
            DocPackageStorage storage = part.GetStorage(name, true);
            if (storage != null)
            {
                using (Stream stream = storage.Open(FileMode.Create, FileAccess.Write))
                {
                    stream.Write(image, 0, image.Length);
                }
                relId = storage.RelId;
            }
            return relId;
        }

        static string ReadImage(IDocPackagePart part, string name, out byte[] image)
        {
            string relId = null;
            image = null;
            // A missing storage yields a null id and a null image, and Load skips both.
            DocPackageStorage storage = part.GetStorage(name, false);
            if (storage != null)
            {
                using (Stream stream = storage.Open(FileMode.Open, FileAccess.Read))
                {
                    if (stream != null)
                    {
                        int size = (int)stream.Length;
                        image = new byte[size];
                        int offset = 0;
                        // Reads loop because a single Read may return fewer bytes than asked. If
                        // the stream ends early, the rest of the buffer stays zero and the id is
                        // still returned.
                        while (offset < size)
                        {
                            int read = stream.Read(image, offset, size - offset);
                            if (read <= 0)
                                break;
                            offset += read;
                        }
                        relId = storage.RelId;
                    }
                }
            }
            return relId;
        }
    }
}
