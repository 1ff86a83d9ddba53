/*
 * The image folder as seen through a transform instance, wrapping the folder it was built from.
 * Original and Master are the base members recast to the folder type. Images maps the original
 * folder's image list into occurrences in this instance's context, so the images follow the same
 * transform as the folder.
 */
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    public class ImageFolderOcc : TransformOcc, IImageFolderOcc
    {
        public ImageFolderOcc(ITransformInstance instance, IImageFolder eval)
            : base(instance, eval)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Nesting wraps this occurrence itself, not the underlying folder, so chains of
            // instances build on each other.
            return new ImageFolderOcc((ITransformInstance)instance, this);
        }

        public new IImageFolder Original
        {
            get { return (IImageFolder)base.Original; }
        }

        public new IImageFolder Master
        {
            get { return (IImageFolder)base.Master; }
        }

        #region IImageFolder Implementation
        public IMoniker<IImageFolder> Moniker
        {
            get { return GetMoniker<IImageFolder>(Context); }
        }

        public IMoniker<IImageFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IImageFolder>(sourceContext);
        }

        public new IEvaluation Parent
        {
            get { return base.Parent;}
            // The parent comes from the wrapped folder, and setting it throws.
            set { throw new System.NotSupportedException(); }
        }

        public ICollection<IRefImage> Images
        {
            // The list is rebuilt from the original's images on each access.
            get { return GetOccurrences<IRefImage>(Original.Images); }
        }
        #endregion
    }
}
