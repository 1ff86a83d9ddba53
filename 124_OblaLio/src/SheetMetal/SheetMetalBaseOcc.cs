/*
 * Presents a sheet-metal base body as seen through a transform instance, wrapping an original and
 * deferring to it. Nested instances work by wrapping one occurrence inside another.
 */
using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio.SheetMetal
{
    public class SheetMetalBaseOcc : TransformOcc, ISheetMetalBaseOcc, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IOccurrence<ISheetMetalBase>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        public SheetMetalBaseOcc(ITransformInstance instance, ISheetMetalBase original)
            : base(instance, original)
        {
        }

        public ISheetMetalBase Original => (ISheetMetalBase)base.Original;

        public ISheetMetalBase Master => (ISheetMetalBase)base.Master;

        /// <summary>
        /// Nothing is cached: each read hands the original's current faces to the inherited
        /// GetOccurrences.
        /// </summary>
        public virtual ICollection<INominalFace> Faces => GetOccurrences(Original.Faces);

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passes this occurrence as the original, not Master, so the chain of nested instances
            // is kept.
            return new SheetMetalBaseOcc((ITransformInstance)instance, this);
        }
    }
}
