/*
 * The datum curve folder as seen through a transform instance, wrapping the folder it was built
 * from. Original and Master are the base members recast to the folder type. Curves maps the
 * original folder's sketch curves into occurrences in this instance, so the curves follow the same
 * transform as the folder.
 */
using System.Collections.Generic;
using OblaLio.Sketch;

namespace OblaLio.Annotations
{
    public class DatumCurveFolderOcc : TransformOcc, IDatumCurveFolderOcc
    {
        public DatumCurveFolderOcc(ITransformInstance instance, IDatumCurveFolder eval)
            : base(instance, eval)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Nesting wraps this occurrence itself, not the underlying folder, so chains of
            // instances build on each other.
            return new DatumCurveFolderOcc((ITransformInstance)instance, this);
        }

        public new IDatumCurveFolder Original
        {
            get { return (IDatumCurveFolder)base.Original; }
        }

        public new IDatumCurveFolder Master
        {
            get { return (IDatumCurveFolder)base.Master; }
        }

        #region IDatumCurveFolder Implementation
        public IMoniker<IDatumCurveFolder> Moniker
        {
            get { return GetMoniker<IDatumCurveFolder>(Context); }
        }

        public IMoniker<IDatumCurveFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumCurveFolder>(sourceContext);
        }

        public new IDatum Parent
        {
            // The cast assumes the wrapped folder's parent is a datum, as it is for folders built
            // through DatumCurveFolder.Create.
            get { return (IDatum)base.Parent; }
        }

        public ICollection<ISketchCurve> Curves
        {
            // The list is built from the original's curves on each access. It is empty when the
            // original datum has no sketch.
            get { return GetOccurrences<ISketchCurve>(Original.Curves); }
        }
        #endregion
    }
}
