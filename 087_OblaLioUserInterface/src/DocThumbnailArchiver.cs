/*
 * Stores a document thumbnail image as a package part on normal saves; loading ignores the part.
 * HasContentsToSave fetches and caches the image, and Save writes that cached image. Save
 * therefore depends on HasContentsToSave having run first and returned true.
 */
using System.Drawing;
using System.IO;

namespace OblaLio.UserInterface
{
    class DocThumbnailArchiver : PackagePartArchiver
    {
        public DocThumbnailArchiver(PackagePartArchiverManager manager)
            : base(manager, DocPackagePartId.DocThumbnail)
        { }

        Image thumbnail;

        public override bool HasContentsToSave
        {
            get
            {
                // Autosaves never write a thumbnail.
                if (Autosave.Instance.IsAutosave(null, this.Manager.Document, AutosaveDirection.Saving))
                    return false;

                if (thumbnail == null)
                    thumbnail = ApplicationHelper.Instance.IMainForm.GetDocThumbnail(this.Manager.Document);

                return thumbnail != null;
            }
        }

        public override void Save(IDocPackagePart part)
        {
            using (Stream stream = OpenForWrite(part))
            {
                if (stream != null)
                    thumbnail.Save(stream, UserSettings.Default.ThumbnailStorageFormat);
            }
        }
        public override void Load(IDocPackagePart part)
        { }
    }
}
