/*
 * Identifies one curve of a planar section sketch by four things: the sketch moniker, the face
 * moniker, a segment index and a fragment index. This lets the curve be found again in another
 * evaluation context. Resolution resolves the sketch first, then resolves the face in the sketch's
 * own context rather than the caller's, and asks the sketch for the curve of that face and
 * indices. ResolveSurvivors repeats this for every surviving sketch and every surviving face.
 * Equality and hashing use all four fields.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    [Serializable, AllowInStoredSelection(false)]
    internal class PlanarSectionCurveMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        private readonly IMoniker<IPlanarSectionSketch> sketchMoniker;
        private readonly IMoniker<INominalFace> faceMoniker;
        private readonly int segmentIndex;
        private readonly int fragmentIndex;
        /// <summary>
        /// Leaves every field at its default value.
        /// </summary>
        protected PlanarSectionCurveMoniker() { }
        public PlanarSectionCurveMoniker(IMoniker<IPlanarSectionSketch> sketchMoniker, FaceAndIndex index)
        {
            this.sketchMoniker = sketchMoniker;
            // The segment index is taken from the Track of the given FaceAndIndex.
            this.segmentIndex = index.Track;
            this.fragmentIndex = index.Fragment;
            this.faceMoniker = index.Face.Moniker;
        }
        protected PlanarSectionCurveMoniker(IMoniker<IPlanarSectionSketch> sketchMoniker, IMoniker<INominalFace> faceMoniker, int segmentIndex, int fragmentIndex)
        {
            this.sketchMoniker = sketchMoniker;
            this.faceMoniker = faceMoniker;
            this.segmentIndex = segmentIndex;
            this.fragmentIndex = fragmentIndex;
        }

        public override String ToString()
        {
            return "SectionCurveMoniker: sketchMoniker {" + this.sketchMoniker + "}, faceMoniker {" + this.faceMoniker + "}";
        }

        public override bool Equals(object obj)
        {
            var other = obj as PlanarSectionCurveMoniker<TEvaluation>;
            if (other == null)
                return false;
            // Both monikers must be equal and both indices identical; a different evaluation type
            // argument makes the cast fail, so the result is false.
            return other.sketchMoniker.Equals(this.sketchMoniker) && other.faceMoniker.Equals(this.faceMoniker) && this.fragmentIndex == other.fragmentIndex && this.segmentIndex == other.segmentIndex;
        }
        public override int GetHashCode()
        {
            return this.sketchMoniker.GetHashCode() ^ this.faceMoniker.GetHashCode() ^ this.fragmentIndex ^ this.segmentIndex;
        }
        public override IEvaluation Resolve(IEvalContext context)
        {
            // Null is returned when the sketch does not resolve or does not resolve to a
            // PlanarSectionSketch.
            PlanarSectionSketch sketch = this.sketchMoniker.Resolve(context) as PlanarSectionSketch;
            if (sketch == null)
                return null;
            IEvalContext sketchContext = sketch.Context;
            INominalFace face = this.faceMoniker.Resolve(sketchContext);
            if (face == null)
                return null;
            return sketch.GetSectionCurveForFace(new FaceAndIndex(face, this.segmentIndex, this.fragmentIndex));
        }
        public override bool ResolvesTo(IEvaluation eval)
        {
            // Matches when this moniker equals the moniker the evaluation reports for itself.
            return this.Equals(((IHasMoniker<IEvaluation>)eval).Moniker);
        }
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            var objList = new List<IEvaluation>();
            // Survivors that are not PlanarSectionSketch are filtered out, and each remaining
            // sketch adds one curve for each face that survives in that sketch's context.
            foreach (PlanarSectionSketch sketch in this.sketchMoniker.ResolveSurvivors(context).Filter<PlanarSectionSketch>())
            {
                IEvalContext sketchContext = sketch.Context;
                foreach (INominalFace face in faceMoniker.ResolveSurvivors(sketchContext))
                    objList.Add(sketch.GetSectionCurveForFace(new FaceAndIndex(face, this.segmentIndex, this.fragmentIndex)));
            }
            return objList;
        }
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Both the sketch and the face must be resolvable for the curve to count as directly
            // resolvable.
            return this.sketchMoniker.IsResolvable(doc, def) && this.faceMoniker.IsResolvable(doc, def);
        }
        protected sealed override bool HasInterDocRelationshipCore
        {
            get { return this.sketchMoniker != null && this.sketchMoniker.HasInterDocRelationship; }
        }
        public sealed override InterDocRelationship InterDocRelationship
        {
            // Inter-document relations come from the sketch moniker alone; the face moniker is not
            // consulted.
            get { return this.sketchMoniker.InterDocRelationship; }
        }
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // The same four fields are copied, so the new moniker identifies the same curve under
            // another evaluation type.
            return new PlanarSectionCurveMoniker<TOtherEvaluation>(this.sketchMoniker, this.faceMoniker, this.segmentIndex, this.fragmentIndex);
        }
    }
}
