/*
 * Presents a curve folder evaluation as an occurrence under a transform instance, so its curves
 * and sources are seen in that instance's context. Typed properties cast the base class's untyped
 * Original, Master and Parent, while the collection members map items taken from the original
 * through GetOccurrences.
 */
namespace OblaLio.Sketch
{
    using OblaLio;
    using OblaLio.Geometry;
    using System.Collections.Generic;

    public class CurveFolderOcc : TransformOcc, OblaLio.Sketch.ICurveFolderOcc, OblaLio.Sketch.ICurveFolder, OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>, OblaLio.IHasMoniker<OblaLio.Sketch.ICurveFolder>, OblaLio.IOccurrence<OblaLio.Sketch.ICurveFolder>, OblaLio.IOccurrence, OblaLio.IHasMoniker<OblaLio.IOccurrence>, OblaLio.IEvaluationOcc, OblaLio.IOccurrence<OblaLio.IEvaluation>
    {
        public CurveFolderOcc(ITransformInstance instance, ICurveFolder eval) : base(instance, eval)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passes this occurrence, not its original, as the wrapped folder, so the new
            // occurrence wraps this one.
            return new CurveFolderOcc((ITransformInstance)instance, this);
        }

        public ICurveFolder Original
        {
            get
            {
                // A null passes the cast unchanged; a non-folder value throws
                // InvalidCastException.
                return (ICurveFolder)base.Original;
            }
        }

        public ICurveFolder Master
        {
            get
            {
                return (ICurveFolder)base.Master;
            }
        }

        public IMoniker<ICurveFolder> Moniker
        {
            get
            {
                // Uses this occurrence's own Context, whereas GetTargetMoniker below builds the
                // moniker for a caller-supplied source context.
                return base.GetMoniker<ICurveFolder>(base.Context);
            }
        }

        public IMoniker<ICurveFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<ICurveFolder>(sourceContext);
        }

        public IEvalSpace Parent
        {
            get
            {
                return (IEvalSpace)base.Parent;
            }
        }

        public ICollection<IEvaluation> GetCurves()
        {
            // Reads curves from Original rather than Master, then maps them to occurrences for
            // this instance.
            return GetOccurrences<IEvaluation>(this.Original.GetCurves());
        }

        public ICollection<ISketchCurveContainer> Sources => 
            GetOccurrences<ISketchCurveContainer>(this.Original.Sources);
    }
}
