/*
 * Represents an edit-blend sketch placed through a transform instance. Curve geometry lives on
 * Master: reads map master curves into this occurrence with TransformFromMaster, and writes map
 * them back with its inverse before storing. Section removal goes to Master unchanged.
 * Sketch-curve lookups start from Original's curves and turn each into this occurrence's
 * counterpart through GetOccurrence.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    internal class EditBlendSketchOcc : SketchCurveContainerOccBase, IEditBlendSketchOcc, IEditBlendSketch, IHasMoniker<IEditBlendSketch>, ISketchCurveContainerOcc, ITransformOcc, IOccurrence<IEditBlendSketch>
    {
        public EditBlendSketchOcc(ITransformInstance instance, IEditBlendSketch original) : base(instance, original)
        {
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new EditBlendSketchOcc((ITransformInstance) instance, this);
        }

        public IMoniker<IEditBlendSketch> Moniker => this.GetMoniker<IEditBlendSketch>(Context);

        public IMoniker<IEditBlendSketch> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IEditBlendSketch>(sourceContext);
        }

        IEditBlendSketch IOccurrence<IEditBlendSketch>.Original => Original;
        public new IEditBlendSketch Master => (IEditBlendSketch) base.Master;
        public new IEditBlendSketch Original => (IEditBlendSketch) base.Original;

        IEditBlendSketch IOccurrence<IEditBlendSketch>.Master => Master;

        public new INominalBody Parent => (INominalBody) base.Parent;

        /// <summary>
        /// A null curve from the master stays null. Otherwise the curve is moved into this
        /// occurrence's space.
        /// </summary>
        public ITrimmedCurve GetCurve(int faceIndex, int sectionIndex)
        {
            var curve = Master.GetCurve(faceIndex, sectionIndex);
            return curve == null ? null : TrimmedCurve.Create(curve, TransformFromMaster);
        }

        public IEditBlendSketchCurve GetSketchCurve(int faceIndex, int sectionIndex)
        {
            // Looked up on Original, then mapped to the occurrence of that curve belonging to this
            // sketch.
            return GetOccurrence<IEditBlendSketchCurve>(Original.GetSketchCurve(faceIndex, sectionIndex));
        }

        /// <summary>
        /// The caller's curve is in occurrence space, so it is converted back to master space
        /// before storing. A later GetCurve then applies the forward transform again.
        /// </summary>
        public void SetCurve(int faceIndex, int sectionIndex, ITrimmedCurve curve)
        {
            Master.SetCurve(faceIndex, sectionIndex, TrimmedCurve.Create(curve, TransformFromMaster.Inverse));
        }

        /// <summary>
        /// Section indices mean the same thing here as on Master, so no mapping is needed.
        /// </summary>
        public void RemoveSection(int sectionIndex)
        {
            Master.RemoveSection(sectionIndex);
        }

        public void AddSection(int sectionIndex, IList<ITrimmedCurve> curves)
        {
            // Each curve is converted into a new array, so the caller's list is left as it was.
            ITrimmedCurve[] curves2 = new ITrimmedCurve[curves.Count];
            for (int i = 0; i < (curves.Count); i = (i + 1))
            {
                curves2[i] = TrimmedCurve.Create(curves[i], TransformFromMaster.Inverse);
            }
            Master.AddSection(sectionIndex, curves2);
        }

        public IList<ISketchCurve> GetSection(int sectionIndex)
        {
            // Each curve of Original's section is swapped for this occurrence's counterpart.
            return ListHelper.ConvertAll<ISketchCurve, ISketchCurve>(Original.GetSection(sectionIndex), c => GetOccurrence<ISketchCurve>(c));
        }
    }
}
