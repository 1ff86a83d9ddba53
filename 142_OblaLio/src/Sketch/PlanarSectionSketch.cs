/*
 * Represents a section of a body by a fixed plane. The body is the parent, and both Plane and
 * SlicerPlane return the plane given at construction. Instances are shared through a static weak
 * registry keyed by body: DemandMasterSketch reuses a sketch on that body whose plane coincides
 * with the requested one, and otherwise builds a new one. The constructor is protected, so
 * sketches are created through that method or by subclasses. A sketch is deleted exactly when its
 * body is.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    public class PlanarSectionSketch : SectionSketch, IPlanarSectionSketch
    {
        private readonly IPlane plane;
        protected PlanarSectionSketch(INominalBody body, IPlane plane) : base(body) { this.plane = plane; }

        /// <summary>
        /// The body is the parent itself, so no separate body field is kept.
        /// </summary>
        public override INominalBody Body => this.Parent;

        public override ISectionCurve GetSectionCurve(FaceAndIndex index)
        {
            return new PlanarSectionCurve(this, index);
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new PlanarSectionSketchMoniker<TEvaluation>(Body.GetTargetMoniker(sourceContext), this);
        }

        public override IList<TChild> GetChildren<TChild>()
        {
            // TChild values that IPlanarSectionCurve can be assigned to, including object, get
            // every section curve; any other type goes to the base class.
            if (typeof(TChild).IsAssignableFrom(typeof(IPlanarSectionCurve)))
                return this.GetAllSectionCurves<TChild>();
            return base.GetChildren<TChild>();
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Only transform instances are accepted; other instance kinds throw on the cast.
            return new PlanarSectionSketchOcc((ITransformInstance)instance, this);
        }

        public INominalBody Parent
        {
            get { return (INominalBody)base.Parent; }
        }
        public bool IsDeleted
        {
            get { return this.Parent.IsDeleted; }
        }
        public override IPlane Plane
        {
            get  { return plane; }
        }

        public override IPlane SlicerPlane
        {
            get { return plane; }
        }

        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat sc = base.StringFormat;
                // Exceptions while adding properties are swallowed, so the base format is still
                // returned.
                try
                {
                    sc.AddProperty("Parent", Parent);
                    sc.AddProperty("Plane", Plane);
                }
                catch (Exception)
                {
                }
                return sc;
            }
        }

        public IMoniker<IPlanarSectionSketch> Moniker => this.GetMoniker<IPlanarSectionSketch>(this.Context);

        public IMoniker<IPlanarSectionSketch> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarSectionSketch>(sourceContext);
        }

        #region Master Sketch Helper Methods
        protected static readonly WeakMultiValueDictionary<INominalBody, PlanarSectionSketch> masterPlanarSketches = new
            WeakMultiValueDictionary<INominalBody, PlanarSectionSketch>(EqualSketches, () => false);

        /// <summary>
        /// Bodies are compared by reference and planes by coincidence, so a plane with a different
        /// origin in the same position matches.
        /// </summary>
        private static bool EqualSketches(PlanarSectionSketch a, PlanarSectionSketch b) => a.Body == b.Body && OblaLio.Geometry.Plane.Coincident(a.Plane, b.Plane);
        public static void CompactMasterSketches()
        {
            masterPlanarSketches.Compact();
        }
        public static IPlanarSectionSketch DemandMasterSketch(INominalBody body, IPlane plane)
        {
            // Looks among the sketches registered for this body for one whose plane coincides with
            // the requested plane; the factory lambda ignores its argument and builds a sketch for
            // the given body and plane.
            return masterPlanarSketches.DemandValue(body, (p => OblaLio.Geometry.Plane.Coincident(p.Plane, plane)), b => new PlanarSectionSketch(body, plane));
        }
        #endregion
    }
}
