/*
 * The barcode folder as seen through a transform instance, wrapping the folder it was built from.
 * Original and Master are the base members recast to the folder type. BarCodes maps the original
 * folder's label list into occurrences in this instance's context, so the labels follow the same
 * transform as the folder.
 */
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    public class BarCodeFolderOcc : TransformOcc, IBarCodeFolderOcc
    {
        public BarCodeFolderOcc(ITransformInstance instance, IBarCodeFolder eval)
            : base(instance, eval)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Nesting wraps this occurrence itself, not the underlying folder, so chains of
            // instances build on each other.
            return new BarCodeFolderOcc((ITransformInstance)instance, this);
        }

        public new IBarCodeFolder Original
        {
            get { return (IBarCodeFolder)base.Original; }
        }

        public new IBarCodeFolder Master
        {
            get { return (IBarCodeFolder)base.Master; }
        }

        #region IBarCodeFolder Implementation
        public IMoniker<IBarCodeFolder> Moniker
        {
            get { return GetMoniker<IBarCodeFolder>(Context); }
        }

        public IMoniker<IBarCodeFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBarCodeFolder>(sourceContext);
        }

        public new IEvaluation Parent
        {
            get { return base.Parent;}
            // The parent comes from the wrapped folder, and setting it throws.
            set { throw new System.NotSupportedException(); }
        }

        public ICollection<IBarcodeLabel> BarCodes
        {
            // The list is built from the original's labels on each access, rather than from labels
            // stored on this occurrence.
            get { return GetOccurrences<IBarcodeLabel>(Original.BarCodes); }
        }
        #endregion
    }
}
