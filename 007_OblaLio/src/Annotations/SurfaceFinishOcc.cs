/*
 * Wraps a surface finish as seen through a transform instance. Template, fields, allowance, the
 * all-around flag and font size read and write straight through to the master, while notes and
 * symbol curves come from the original and are mapped into this occurrence. Monikers are built
 * against this occurrence's Context or a caller-supplied evaluation context.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public class SurfaceFinishOcc : AnnotationOcc, ISurfaceFinishOcc
    {
        public SurfaceFinishOcc(ITransformInstance instance, ISurfaceFinish original) : base(instance, original)
        { }

        public new ISurfaceFinish Original => (ISurfaceFinish) base.Original;
        public new ISurfaceFinish Master => (ISurfaceFinish) base.Master;
        public new IMoniker<ISurfaceFinish> Moniker => GetMoniker<ISurfaceFinish>(Context);

        IMoniker<ISurfaceFinish> ISurfaceFinish.Moniker => GetMoniker<ISurfaceFinish>(Context);

        IMoniker<ISurfaceFinish> ISurfaceFinish.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISurfaceFinish>(sourceContext);
        }

        /// <summary>
        /// Unlike Moniker, which uses this occurrence's own Context, this resolves the moniker in
        /// the given source context.
        /// </summary>
        public IMoniker<ISurfaceFinish> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISurfaceFinish>(sourceContext);
        }

        public ISurfaceFinishTemplate Template
        {
            get => Master.Template;
            set => Master.Template = value;
        }

        public IDictionary<string, IText> Fields => Master.Fields;

        public SurfaceFinishMaterialRemovalAllowance MaterialRemovalAllowance
        {
            get => Master.MaterialRemovalAllowance;
            set => Master.MaterialRemovalAllowance = value;
        }

        public bool AllAroundSymbol
        {
            get => Master.AllAroundSymbol;
            set => Master.AllAroundSymbol = value;
        }

        public double FontSize
        {
            get => Master.FontSize;
            set => Master.FontSize = value;
        }

        public ISurfaceFinishNote GetNote(string fieldType)
        {
            // Returns null when the original has no note for this field type; otherwise it returns
            // the original note's occurrence under this occurrence.
            var note=  Original.GetNote(fieldType);
            if (note == null) return null;
            return GetOccurrence<ISurfaceFinishNote>(note);
        }

        public ICollection<ITrimmedCurve> SymbolCurves
        {
            get
            {
                // Builds a new collection on each call, mapping every original curve through the
                // inverse of the root instance transform.
                return Collections.CollectionHelper.ConvertAll(Original.SymbolCurves,
                                                               t => TrimmedCurve.Create(t,
                                                                                        RootInstance.Transform.Inverse));
            }
        }

        /// <summary>
        /// Occurrences expose no definition through the interface.
        /// </summary>
        ISurfaceFinishDef ISurfaceFinish.Definition => null;

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SurfaceFinishOcc((ITransformInstance) instance, this);
        }
    }
}
