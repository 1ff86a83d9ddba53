/*
 * Holds either a document or a package path, together with a thumbnail image that is loaded on
 * first use. Refresh tries to swap the path for a loaded document and drops the cached image so it
 * is rebuilt from that document. The Image getter creates the thumbnail on demand, and the setter
 * disposes the image it replaces.
 */
using System;
using System.Drawing;

namespace OblaLio
{
    class DocImageHolder
    {
        #region DocumentPath and Document

        readonly string packagePath;
        private IDocument doc;

        // Only have doc if updated this session, otherwise we load more in.
        public IDocument Document
        {
            get { return doc; }
        }

        public DocImageHolder(IDocument doc)
        {
            Argument.IsNotNull("doc", doc);
            this.doc = doc;
        }

        public DocImageHolder(string packagePath)
        {
            StringArgument.IsNotEmpty("packagePath", packagePath);
            this.packagePath = packagePath;
        }

        /// <summary>
        /// Does nothing once a document is held. Otherwise, if the manager now returns a document
        /// for the path, the cached thumbnail is cleared.
        /// </summary>
        public void Refresh()
        {
            if(null == doc)
            {
                doc = DocManager.Instance.GetDocument(packagePath);
                if(null != doc)
                {
                    Image = null;
                }
            }
        }

        public string DocumentPath
        {
            get
            {
                if(null != doc)
                    return DocManager.Instance.GetDocumentPath(doc);
                return packagePath;
            }
        }
        #endregion

        #region Thumnail Image

        private Image image;

        protected System.Converter<IDocument, Image> getImage;

        /// <summary>
        /// A path-only holder reads the thumbnail from the package file. A document holder needs
        /// the getImage delegate and yields null without it.
        /// </summary>
        private Image DemandImage()
        {
            if (null == doc)
                return DocFile.GetThumbnail(packagePath);
            else if (getImage != null)
                return getImage(doc);
            
            return null;
        }

        public Image Image
        {
            get
            {
                if(image == null)
                    image = DemandImage();
                return image;
            }
            set
            {
                if (image == value)
                    return;

                // The using block disposes the old image after the field is switched, and a null
                // old image is allowed. Setting the same image returns early above, so that image
                // is never disposed while still in use.
                using (image)
                {
                    image = value;
                }
            }
        }
        #endregion

        public bool Equals(DocImageHolder other)
        {
            if (other == null) 
                return false;
            if (ReferenceEquals(this, other)) 
                return true;
            if (doc != null && doc == other.Document)
                return true;
            string path = DocumentPath;
            if (!string.IsNullOrEmpty(path) && path == other.DocumentPath)
                return true;
            return false;
        }
    }
}
