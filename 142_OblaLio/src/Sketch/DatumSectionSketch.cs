/*
 * Represents a section sketch whose parent is a datum and which also holds the body being
 * sectioned and the chain of instances that lies below the datum. Sketches are shared through a
 * static weak multi-value registry keyed by datum. DemandMasterSketch finds or creates the sketch
 * for a body and instance path, and ReplaceImplicitSketches moves sketches from an implicit datum
 * onto an explicit one. A sketch that is no longer registered under its datum reports itself
 * deleted. Plane is the datum plane as given, SlicerPlane maps it back through the instance path,
 * and layer properties are forwarded to the body when it has a layer.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Sketch
{
    public class DatumSectionSketch : SectionSketch, IDatumSectionSketch
    {
        private readonly INominalBody body;
        /// <summary>
        /// Compared element by element by reference, with == on interface types, when sketches are
        /// matched, so an equal but distinct instance object counts as a different path.
        /// </summary>
        private readonly IList<IInstance> pathBelowDatum;
        private DatumSectionSketch(INominalBody body, IDatum datum, IList<IInstance> pathBelowDatum) : base(datum)
        {
            this.body = body;
            this.pathBelowDatum = pathBelowDatum;
        }

        public IDatum Datum { get => (IDatum)base.Parent; }
        public override INominalBody Body => body;
        public IList<IInstance> PathBelowDatum { get => pathBelowDatum; }

        public override ISectionCurve GetSectionCurve(FaceAndIndex index)
        {
            return new DatumSectionCurve(this, index);
        }

        #region IHasLoayer

        /// <summary>
        /// Layer state comes from the body only when the body implements IHasLayer; otherwise the
        /// sketch reads as not read-only with no layer, and setting a layer does nothing.
        /// </summary>
        public bool IsLayerReadOnly { get => (Body as IHasLayer)?.IsLayerReadOnly ?? false; }
        ILayer IHasLayer.Layer
        {
            get => (Body as IHasLayer)?.Layer;
            set
            {
                var layered = Body as IHasLayer;
                if (layered != null)
                    layered.Layer = value;
            }
        }
        /// <summary>
        /// These three properties are fixed: the getters return constants and the setters discard
        /// the value.
        /// </summary>
        bool IHasLayer.IsLocked { get => false; set { } }
        ILineStyle IHasLayer.LineStyle { get => null; set { } }
        LineWeight IHasLayer.LineWeight { get => LineWeight.None; set { } }

        #endregion

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new DatumSectionSketchMoniker<TEvaluation>(Body.GetTargetMoniker(sourceContext), this);
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Only transform instances are accepted; any other instance kind fails the cast with
            // an InvalidCastException.
            return new DatumSectionSketchOcc((ITransformInstance)instance, this);
        }

        public IUpdateState UpdateState => Context.GetUpdateState(this);
        public void RecordUpdateState(IUpdateState state)
        {
            // Both the body and the datum are recorded, so a change to either marks the sketch
            // for update.
            state.AddState(Body.UpdateState);
            state.AddState(Datum.UpdateState);
        }

        public bool IsDeleted
        {
            // Besides its own datum, body or path instances being deleted, a sketch counts as
            // deleted once its current datum is no longer a key of the master registry.
            get => Datum.IsDeleted || body.IsDeleted || pathBelowDatum.Any(p => p.IsDeleted) || !masterDatumSketches.ContainsKey(Datum);
        }

        public override IPlane SlicerPlane
        {
            get
            {
                // The combined transform of the instance path is inverted and applied to the datum
                // plane, which expresses that plane in the coordinates at the bottom of the path;
                // an empty path gives whatever transform GetInstancePathTransform yields for no
                // instances.
                var m = TransformInstance.GetInstancePathTransform(pathBelowDatum);
                return Datum.Plane.CreateTransformedCopy(m.Inverse);
            }
        }
        public override IPlane Plane { get => Datum.Plane; }


        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat sc = base.StringFormat;
                // Failures while adding properties are swallowed, so formatting still returns the
                // base string with whatever was added before the exception.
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

        public override IList<TChild> GetChildren<TChild>()
        {
            // The test passes when TChild is IDatumSectionCurve or any type it can be assigned to,
            // such as object, so those requests get every section curve instead of the base
            // children.
            if (typeof(TChild).IsAssignableFrom(typeof(IDatumSectionCurve)))
                return this.GetAllSectionCurves<TChild>();
            return base.GetChildren<TChild>();
        }


        public IMoniker<IDatumSectionSketch> Moniker { get => this.GetMoniker<IDatumSectionSketch>(this.Context); }
        public IMoniker<IDatumSectionSketch> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumSectionSketch>(sourceContext);
        }

        protected static readonly WeakMultiValueDictionary<IDatum, DatumSectionSketch> masterDatumSketches = new
            WeakMultiValueDictionary<IDatum, DatumSectionSketch>(EqualSketches, () => false);

        /// <summary>
        /// The datum is not compared because this is only used on sketches already found under the
        /// requested datum key.
        /// </summary>
        private static bool PotentiallyEqualSketches(DatumSectionSketch ds, INominalBody b, IList<IInstance> pathBelowDatum) => ds.Body.Equals(b) && pathBelowDatum.Count == ds.pathBelowDatum.Count && pathBelowDatum.Select((p, i) => p == ds.pathBelowDatum[i]).All(same => same);
        private static bool EqualSketches(DatumSectionSketch a, DatumSectionSketch b)
        {
            if (!a.Body.Equals(b.Body)) return false;
            if (!a.Datum.Equals(b.Datum)) return false;
            if (a.PathBelowDatum.Count != b.PathBelowDatum.Count) return false;
            return a.PathBelowDatum.Select((p, i) => p == b.pathBelowDatum[i]).All(same => same);
        }
        public static void CompactMasterSketches()
        {
            masterDatumSketches.Compact();
        }
        public static void ReplaceImplicitSketches(ImplicitSectionDatum implicitDatum, IDatum explicitDatum)
        {
            // The sketch list is read and every sketch is reparented before the implicit key is
            // removed; the same list is then registered under the explicit datum, so the sketches
            // keep reporting as not deleted.
            if (masterDatumSketches.ContainsKey(implicitDatum))
            {
                var sketches = masterDatumSketches.GetValues(implicitDatum);
                foreach (var sketch in sketches)
                    sketch.SetParent(explicitDatum);
                masterDatumSketches.RemoveKey(implicitDatum);
                masterDatumSketches.AddRange(explicitDatum, sketches);
            }
        }
        /// <summary>
        /// Returns a master sketch for the specified datum.
        /// </summary>
        public static IDatumSectionSketch DemandMasterSketch(INominalBody body, IDatum datum, IList<IInstance> pathBelowDatum)
        {
            // The predicate matches an existing sketch under this datum with the same body and
            // instance path, and the factory lambda, which ignores its argument, builds a new
            // sketch for that datum, body and path.
            return masterDatumSketches.DemandValue(datum, (p => PotentiallyEqualSketches(p, body, pathBelowDatum)), b => new DatumSectionSketch(body, datum, pathBelowDatum));
        }
        public static bool TryFindMasterSketchForBody(INominalBody body, IPlane plane, out IDatumSectionSketch match)
        {
            match = null;
            // Every registered datum whose plane coincides with the given plane is checked, and
            // the first sketch with an equal body is returned; instance paths are not compared, so
            // the registry's enumeration order decides among several paths.
            foreach (var kvp in masterDatumSketches)
                if (OblaLio.Geometry.Plane.Coincident(kvp.Key.Plane, plane))
                    foreach (var v in kvp.Value)
                        if (v.Body.Equals(body))
                        {
                            match = v;
                            return true;
                        }
            return false;
        }
        ICollection<IDatumSectionCurve> IDatumSectionSketch.GetSectionCurves(INominalFace face)
        {
            // Section curves that are not IDatumSectionCurve are dropped, and the result is a new
            // list.
            return this.GetSectionCurves(face).Where(p => p is IDatumSectionCurve).Select(q => q as IDatumSectionCurve).ToList();
        }
    }
}
