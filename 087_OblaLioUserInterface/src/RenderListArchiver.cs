/*
 * Adapts an injected render list serializer to the package part interface. The serializer decides
 * whether there is content and builds a writer or reader bound to the package and document.
 * Streams are opened only when a writer or reader exists.
 */
using System.IO;

namespace OblaLio.UserInterface
{
    class RenderListArchiver : PackagePartArchiver
    {
        public RenderListArchiver(PackagePartArchiverManager manager,
            IRenderListSerializer serializer)
            : base(manager, DocPackagePartId.RenderLists)
        {
            this.serializer = serializer;
        }

        readonly IRenderListSerializer serializer;
        IRenderListWriter writer;

        public override bool HasContentsToSave
        {
            get { return serializer.HasContentsToSave(Manager.Document); }
        }

        public override void Save(IDocPackagePart part)
        {
            // The writer is created once and reused for later saves, so it stays bound to the
            // package and document of the first save.
            if (writer == null)
                writer = serializer.CreateWriter(part.Package, Manager.Document);
            if (writer != null)
            {
                using (Stream stream = OpenForWrite(part))
                {
                    if (stream != null)
                        writer.Write(stream);
                }
            }
        }

        public override void Load(IDocPackagePart part)
        {
            // A new reader is created for every load.
            IRenderListReader reader
                = serializer.CreateReader(part.Package, Manager.Document);
            if (reader != null)
            {
                using (Stream stream = OpenForRead(part))
                {
                    if (stream != null)
                        reader.Read(stream);
                }
            }
        }
    }
}
