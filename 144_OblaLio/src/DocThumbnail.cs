/*
 * Document image holder whose image is rendered on demand by Thumbnails.CreateThumbnail from the
 * holder's own Document.
 */
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class DocThumbnail : DocImageHolder
    {
        void Initialize()
        {
            // The argument is ignored; the holder's Document is rendered instead.
            this.getImage = (IDocument a) =>
            {
                return Thumbnails.CreateThumbnail(this.Document);
            };
        }
        public DocThumbnail(IDocument doc) : base(doc)
        {
            Initialize();
        }
        public DocThumbnail(string packagePath) : base(packagePath)
        {
            Initialize();
        }
    }
}
