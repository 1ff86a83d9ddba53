/*
 * Identifies a planar section sketch by its body's moniker and its plane. Resolution resolves the
 * body in the given context and then calls PlanarSectionSketch.DemandMasterSketch with the stored
 * plane, so a registered sketch with a coincident plane is reused. ResolveSurvivors does this once
 * for each surviving body.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    [Serializable, AllowInStoredSelection(false)]
    internal class PlanarSectionSketchMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        private readonly IMoniker<INominalBody> bodyMoniker;
        private readonly IPlane plane;

        /// <summary>
        /// Leaves the body moniker and plane null.
        /// </summary>
        protected PlanarSectionSketchMoniker() { }
        public PlanarSectionSketchMoniker(IMoniker<INominalBody> bodyMoniker, PlanarSectionSketch sketch)
        {
            this.bodyMoniker = bodyMoniker;
            // A null sketch leaves the plane null.
            if (sketch != null)
                this.plane = sketch.Plane;
        }
        /// <summary>
        /// Takes the plane directly, which lets ConvertToTypedMoniker copy a moniker without
        /// needing a sketch.
        /// </summary>
        protected PlanarSectionSketchMoniker(IMoniker<INominalBody> bodyMoniker, IPlane plane)
        {
            this.bodyMoniker = bodyMoniker;
            this.plane = plane;
        }

        public override String ToString()
        {
            // Only the body moniker and plane appear in the text.
            return "ImplicitPlaneMoniker: partMoniker {" + this.bodyMoniker + "}, plane:" + this.plane +"}";
        }

        public override bool Equals(object obj)
        {
            var other = obj as PlanarSectionSketchMoniker<TEvaluation>;
            if (other == null)
                return false;
            // Planes are matched by coincidence, not exact equality, so two coincident planes with
            // different origins on the plane can be equal; the hash therefore uses only the body
            // moniker.
            return (other.bodyMoniker?.Equals(this.bodyMoniker) ?? false) &&
               SectionHelper.PlanesCoincident(other.plane, this.plane);
        }
        public override int GetHashCode()
        {
            return this.bodyMoniker.GetHashCode();
        }
        public override IEvaluation Resolve(IEvalContext context)
        {
            INominalBody body = bodyMoniker.Resolve(context);
            // An unresolved body yields null rather than a sketch.
            if (body == null)
                return null;
            return PlanarSectionSketch.DemandMasterSketch(body, this.plane);
        }
        public override bool ResolvesTo(IEvaluation eval)
        {
            var planarSectionSketch = eval as PlanarSectionSketch;
            if (planarSectionSketch == null)
                return false;
            // The (object) casts make the body moniker check a reference comparison, so it passes
            // only when the sketch's body returns this very moniker instance, not an equal copy.
            return SectionHelper.PlanesCoincident(planarSectionSketch.Plane, this.plane) && ((object)planarSectionSketch.Body.Moniker == (object)this.bodyMoniker);
        }
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Each surviving body is mapped to its master sketch for the stored plane, giving one
            // sketch per body.
            return bodyMoniker.ResolveSurvivors(context).ConvertAll(body => (IEvaluation)PlanarSectionSketch.DemandMasterSketch(body, this.plane));
        }
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Only the body matters here, because the plane is stored in the moniker itself.
            return bodyMoniker.IsResolvable(doc, def);
        }
        protected override bool HasInterDocRelationshipCore
        {
            get { return this.bodyMoniker != null && this.bodyMoniker.HasInterDocRelationship; }
        }
        public override InterDocRelationship InterDocRelationship
        {
            get { return this.bodyMoniker.InterDocRelationship; }
        }
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // The body moniker and plane are reused as they are for the new evaluation type.
            return new PlanarSectionSketchMoniker<TOtherEvaluation>(this.bodyMoniker, this.plane);
        }
    }
}
