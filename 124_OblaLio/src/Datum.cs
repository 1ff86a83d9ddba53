/*
 * Wraps a datum plane definition as an evaluated model object and exposes its plane, frame, type,
 * pin state, layer and monikers through many interfaces. The static CreateComplete path maps an
 * occurrence parent back to its master part and builds a DatumDef there. It evaluates that
 * definition in the part's context, optionally adds a caption and layer appearance, and returns
 * the matching occurrence. Most properties read or write through the DatumDef behind Definition,
 * so changes are stored on the definition rather than on the evaluation. Transform and Scale
 * change the definition first and, for Reference and Blend datums, pass the change on to child
 * evaluations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{

    /// <summary>
    /// Provides functionality to create a datum plane
    /// </summary>
    public class Datum : Evaluation, IDatum, IDatumPlanarBase, IDatumBase, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBounded, ITransformable, IScalable, IHasMoniker<IDatumPlanarBase>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, IPinnedDatum, IHasMoniker<IDatum>, IAnnotationHasDeterminants, IHasDCMProviderProxy, IHasLayer, IHasSuppressState, ICopyToNewParent<IPart>
    {
        /// <summary>
        /// Consulted by CheckUpdate, which GetBoundingBox calls before reading the plane.
        /// </summary>
        private CachedDataState cachedDataState;
        
        /// <summary>
        /// Typed self-reference so explicitly implemented IDatum members, such as
        /// IDatum.Definition, can be reached from inside the class.
        /// </summary>
        protected IDatum IDatum
        {
            get { return this; }
        }

        /// <summary>
        /// Create a datum plane
        /// </summary>
        /// <param name="parent">The part where the datum is created.</param>
        /// <param name="plane">The datum plane geometry</param>
        /// <param name="type">The type of datum plane</param>
        /// <returns></returns>
        public static IDatum Create(IPart parent, IPlane plane, DatumType type)
        {
            // Goes through the private overload with createRelated false and no name function or
            // layer, so the new datum gets no caption and no layer appearance.
            return CreateComplete(parent, plane, null, type, null, null, false);
        }

        /// <summary>
        /// Create a datum plane with a layer and a name
        /// </summary>
        /// <param name="parent">The part where the datum is to be created</param>
        /// <param name="plane">The datum plane geometry</param>
        /// <param name="type">The type of datum plane</param>
        /// <param name="layer">The layer of the datum plane</param>
        /// <param name="name">The name of the datum plane</param>
        /// <returns></returns>
        public static IDatum CreateComplete(IPart parent, IPlane plane, DatumType type, ILayer layer, string name)
        {
            // Wraps the fixed name in a name function and sets createRelated, so the private
            // overload adds the caption and layer appearance; a null or empty name yields no
            // caption.
            return CreateComplete(parent, plane, null, type, layer, (aDatum) => { return name; }, true);
        }

        /// <summary>
        /// Same as the overload above, but the given references are filtered in the private
        /// overload and the accepted ones are stored as pin reference monikers.
        /// </summary>
        public static IDatum CreateComplete(IPart parent, IPlane plane, ICollection<IEvaluation> references, DatumType type, ILayer layer, string name)
        {
            return CreateComplete(parent, plane, references, type, layer, (anndDatum) => { return name; }, true);
        }

        /// <summary>
        /// The name function receives the freshly evaluated datum, so a generated name can depend
        /// on it; it is not called for Blend datums.
        /// </summary>
        public static IDatum CreateComplete(IPart parent, IPlane plane, DatumType type, ILayer layer, GenerateName<IDatum> nameFunction)
        {
            return CreateComplete(parent, plane, null, type, layer, nameFunction, true);
        }

        /// <summary>
        /// Shared creation path: parent and plane must be non-null, while references, layer and
        /// nameFunction may be null. For an occurrence parent the caller gets the equivalent
        /// occurrence; otherwise it gets the master evaluation.
        /// </summary>
        private static IDatum CreateComplete(IPart parent, IPlane plane, ICollection<IEvaluation> references, DatumType type, ILayer layer, GenerateName<IDatum> nameFunction, bool createRelated)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("plane", plane);

            IPartOcc parentOcc = parent as IPartOcc;
            // The definition is stored on the master part, so the parent is swapped for its master
            // and the plane is mapped into master coordinates with the inverse of the occurrence
            // transform.
            if (parentOcc != null)
            {
                parent = parentOcc.Master;
                plane = plane.CreateTransformedCopy(parentOcc.TransformFromMaster.Inverse);
                // References are mapped to their masters as well, so the stored monikers point to
                // evaluations in the master's context.
                references = references != null ? Occurrence.GetMasters(references) : null;
            }

            // Cover curves start on only for Reference datums, and only when the legacy-behaviour
            // check returns false.
            bool coverCurves = type == DatumType.Reference && !LegacyBehavior.IsLegacy(1.32);
            IDatumDef def;
            if (references != null)
            {
                // References that fail DatumBaseHelper.IsValidDatumReference are dropped without
                // error. If all of them fail, the definition still takes the moniker constructor,
                // with an empty collection.
                ICollection<IMoniker<IEvaluation>> monikers
                    = CollectionHelper.ConvertAll(
                        CollectionHelper.Filter(references,
                            (reference) => DatumBaseHelper.IsValidDatumReference(parent, reference)),
                        (reference) => reference.Moniker);
                def = new DatumDef(parent.Definition, plane, monikers, type, coverCurves);
            }
            else
            {
                def = new DatumDef(parent.Definition, plane, type, coverCurves);
            }

            // Evaluating the definition in the parent's context yields the Datum built by
            // DatumDef.CreateEvaluation.
            IDatum datum = def.GetEvaluation(parent.Context);
            if (createRelated)
            {
                // Blend datums are never captioned, even when a name function is supplied.
                if (nameFunction != null && type != DatumType.Blend)
                {
                    string name = nameFunction(datum);
                    if (!string.IsNullOrEmpty(name))
                    {
                        Caption.Demand(parent.GetPresentation(), datum, name);
                    }
                }

                // A null layer leaves the datum without an appearance created here.
                if (layer != null)
                {
                    DatumBaseHelper.CreateAppearance(layer, datum);
                }
            }

            // Maps the master datum back into the occurrence, so a caller that passed an
            // occurrence gets an object in that occurrence's space.
            if (parentOcc != null)
                datum = parentOcc.GetEquivalentOccurrence(datum);
            return datum;
        }

        /// <summary>
        /// Get a plane from the specified geometric references
        /// </summary>
        /// <param name="references">A collection of geometric references.</param>
        /// <returns></returns>
        public static IPlane GetPlaneFromReferences(ICollection<IEvaluation> references)
        {
            // Returns whatever PlaneFactory builds from the references.
            // IsCoincidentWithPinReferences and DatumDef.Update both treat a null result as no
            // derivable plane.
            return PlaneFactory.CreatePlaneFromObjects(references);
        }

        /// <summary>
        /// GetChildren delegates to this cache for every child type.
        /// </summary>
        private CachedChildren cachedChildren = new CachedChildren(true);
        
        /// <summary>
        /// Reached from DatumDef.CreateEvaluation; members later cast Definition to IDatumDef, so
        /// the definition must implement it.
        /// </summary>
        protected internal Datum(IEvalContext context, IDatumDef def) : base(context, def)
        {
        }

        #region IDatumPlanarBase Members

        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Public moniker for the IDatum view. The explicit implementations below return the same
        /// datum's moniker, changing only the moniker's type parameter.
        /// </summary>
        public IMoniker<IDatum> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatum>(sourceContext);
        }

        /// <summary>
        /// Copies the datum to the new parent
        /// </summary>
        /// <param name="newParent">The part to copy the datum to.</param>
        /// <param name="sameName">If true, the datum copy retains its current name.</param>
        /// <param name="mapTable">Copy operation map table.</param>
        public void Copy(IPart newParent, bool sameName = false, ICopyMappingTable mapTable = null)
        {
            // The copy is built with the basic Create, so it carries this datum's plane and type
            // but no pin references or pinned flag. Layer, visibility, name and custom attributes
            // are copied onto it afterwards.
            IDatum newDatum = Create(newParent, Plane, Type);
            if (newDatum == null) return;

            // Records the source-to-copy pair so a larger copy operation can remap references to
            // this datum.
            if (mapTable != null) mapTable[this] = newDatum;

            // copy layer
            newDatum.Layer = Layer;

            // copy visibility
            newDatum.SetVisible(AppearanceHelper.GetOverrideVisualProperties(this).IsVisible);

            // copy name
            ICaption caption = CaptionHelper.GetCaption(this);
            if (caption != null)
            {
                // Without sameName, a new name is derived by Names.GetCopyName from the original
                // name and the captions already in this datum's presentation.
                string name = sameName ? caption.Name : Names.GetCopyName(this.GetPresentation().Captions, caption.Name);
                CaptionHelper.SetName(newDatum, name, false, true);
            }

            CustomAttribute.CopyAll(this, newDatum);
        }

        public IMoniker<IDatum> Moniker
        {
            get { return GetMoniker<IDatum>(Context); }
        }

        /// <summary>
        /// A single-element collection holding the datum itself.
        /// </summary>
        public ICollection<IEvaluation> Determinants
        {
            get { return CollectionHelper.Create<IEvaluation>(this); }
        }

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumPlanarBase>(sourceContext);
        }

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.Moniker
        {
            get { return GetMoniker<IDatumPlanarBase>(Context); }
        }

        public override void Delete()
        {
            // Mirror datums can be the Datum of mirror relationships in the parent, and these are
            // deleted before the datum. They are first collected into a Set, so the deletions do
            // not happen while the parent's children are being walked.
            if (IDatum.Type == DatumType.Mirror)
            {
                // delete or fix any mirror relationships referencing this datum
                foreach (IMirrorRelationship mirrorRelationship in
                    new Set<IMirrorRelationship>(Walk.Filter(
                        Parent.GetChildren<IMirrorRelationship>(),
                        (r) => r.Datum == this)))
                {
                    mirrorRelationship.Delete();
                }
            }

            // cascade delete
            base.Delete();
        }

        #endregion



        #region IDatumPlanar Members

        IDatumDef IDatum.Definition
        {
            get { return (IDatumDef)Definition; }
        }

        /// <summary>
        /// Gets whether the datum is immutable
        /// </summary>
        /// <returns>A boolean flag determining whether the datum shape is frozen and cannot be resized.</returns>
        public bool IsPlaneImmutable
        {
            // Always false, so callers may resize the datum plane.
            get { return false; }
        }

        /// <summary>
        /// Gets the datum plane
        /// </summary>
        /// <returns>A plane geometry object.</returns>
        public IPlane Plane
        {
            // Read straight from the definition, so it is the plane in the owning part's
            // coordinates.
            get { return IDatum.Definition.Plane; }
        }

        /// <summary>
        /// Gets the datum frame
        /// </summary>
        /// <returns>A frame object.</returns>
        public IFrame Frame
        {
            get
            {
                IPlane plane = Plane;
                // Builds a new frame on each call from the plane's origin and its X and Y
                // directions.
                return new Frame(plane.Origin, plane.DirX, plane.DirY);
            }
        }

        /// <summary>
        /// Gets/sets the datum type
        /// </summary>
        /// <returns>A datum type enum.</returns>
        /// <value>The type of datum.</value>
        public DatumType Type
        {
            get { return IDatum.Definition.Type; }
            // The definition ignores an assignment of the current type and records a backup before
            // a real change.
            set { IDatum.Definition.Type = value; }
        }

        public bool CoverCurves
        {
            get { return IDatum.Definition.CoverCurves; }
            set { IDatum.Definition.CoverCurves = value; }
        }

        /// <summary>
        /// Gets the list of IEvaluations that define the datum.
        /// </summary>
        /// <returns>An IEvaluation collection of datum</returns>
        public ICollection<IEvaluation> PinReferences
        {
            // Resolves every stored pin moniker in this datum's context on each read, so the
            // result follows the current model.
            get { return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, IDatum.Definition.PinReferences)); }
        }

        /// <summary>
        /// Gets/sets flag whether a datum is pinned
        /// </summary>
        /// <returns>A boolean flag determining whether the datum is pinned.</returns>
        public bool Pinned
        {
            get { return IDatum.Definition.Pinned; }
            set { IDatum.Definition.Pinned = value; }
        }

        /// <summary>
        /// Gets whether datum is coincident with the <see cref="PinReferences"/> 
        /// </summary>
        /// <returns>A boolean flag determining whether the datum shape is coincident with the pin references.</returns>
        public bool IsCoincidentWithPinReferences
        {
            get
            {
                // Returns false when the factory cannot build a plane from the resolved
                // references; otherwise the result is GeometryComparisonHelper's coincidence test
                // against the datum's plane.
                IPlane pinReferencePlane = GetPlaneFromReferences(PinReferences);
                if (pinReferencePlane == null) return false;

                return GeometryComparisonHelper.CoincidentForms(pinReferencePlane, Plane);
            }
        }

        /// <summary>
        /// The definition moves first. For Reference and Blend datums, each child evaluation that
        /// is ITransformable then gets the same matrix, so the children move with the plane; other
        /// types move alone.
        /// </summary>
        void ITransformable.Transform(Matrix trans)
        {
            IDatum.Definition.Transform(trans);

            if ((Type == DatumType.Reference) || (Type == DatumType.Blend))
            {
                foreach (ITransformable child in GetChildren<IEvaluation>().OfType<ITransformable>())
                    child.Transform(trans);
            }
        }

        /// <summary>
        /// Follows the same order as Transform. DatumDef.Scale throws when the scaled plane cannot
        /// be built, and then no child is scaled.
        /// </summary>
        public void Scale(NonUniformScale scale)
        {
            IDatum.Definition.Scale(scale);

            if ((Type == DatumType.Reference) || (Type == DatumType.Blend))
            {
                foreach (IScalable child in GetChildren<IEvaluation>().OfType<IScalable>())
                    child.Scale(scale);
            }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        /// <summary>
        /// The geometry is always the definition's plane, so this succeeds whenever the plane is
        /// non-null.
        /// </summary>
        bool IGeometric.TryGetGeometry(out IGeometry geometry)
        {
            geometry = this.Plane;
            return geometry != null;
        }

        /// <summary>
        /// Yields null when the plane is not of type TGeometry.
        /// </summary>
        TGeometry IGeometric.GetGeometry<TGeometry>()
        {
            return this.Plane as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Plane as TGeometry != null;
        }

        public bool IsReversed
        {
            // Always false; the datum's orientation is never reported as reversed.
            get { return false; }
        }

        #endregion

        #region IUpdateState Members

        /// <summary>
        /// Besides the base state, a pinned datum adds the update state of each resolved pin
        /// reference. A change in any of those references therefore changes this datum's recorded
        /// state; unpinned datums ignore their references.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            if (!Pinned)
                return;

            foreach (IEvaluation eval in PinReferences)
            {
                state.AddState(eval.UpdateState);
            }
        }

        #endregion 


        #region Evaluation overrides
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance; the cast throws for any other instance
            // type.
            return new DatumOcc((ITransformInstance)instance, this);
        }

        public override IList<TChild> GetChildren<TChild>()
        {
            return cachedChildren.GetChildren<TChild>(this);
        }

        public Box GetBoundingBox(Matrix matrix)
        {
            // Brings the cached data state up to date before the plane is read.
            this.CheckUpdate();
            IPlane plane = IDatum.Plane;
            var origin = plane.Origin;
            // The box is a fixed-size slab around the origin, offset by 1 along DirX and DirY and
            // by 0.02 along DirZ, and built from the two corner points. For origin (0,0,0) with
            // axis-aligned directions, min is (-1,-1,-0.02) and max is (1,1,0.02).
            var min = origin - plane.DirX * 1 - plane.DirY * 1 - plane.DirZ * 0.02;
            var max = origin + plane.DirX * 1 + plane.DirY * 1 + plane.DirZ * 0.02;
            return new Box(new[] { min, max });
        }
        #endregion

        #region IPlanarEvaluation

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get { return GetMoniker<IPlanarEvaluation>(Context); }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get { return GetMoniker<IPlanarEvaluation>(Context); }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }
        #endregion

        #region IFramedEvaluation
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }
        #endregion

        #region IHasLayer
        /// <summary>
        /// Always false, so the layer can always be reassigned through the Layer setter.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Last layer returned or assigned; it is passed back to LayerHelper on each read.
        /// </summary>
        private ILayer cachedLayer;

        public ILayer Layer
        {
            get
            {
                // Refreshes the cached layer on every read by giving LayerHelper the previous
                // value and this datum.
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // Assigning the current layer is skipped only when the definition already has a
                // non-empty layer id. A datum without one always goes through AssignLayer, even
                // for an equal value.
                if (!IDatum.Definition.LayerId.IsEmpty && Layer == value) { return; }
                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        /// <summary>
        /// The datum has no lock, line style or line weight of its own: these getters return fixed
        /// values and the setters discard their input.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get { return false; }
            set { return; }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get { return null; }
            set { return; }
        }

        LineWeight IHasLayer.LineWeight
        {
            get { return LineWeight.None; }
            set { return; }
        }
        #endregion

        /// <summary>
        /// Always true; any datum may be suppressed.
        /// </summary>
        public bool CanSuppress
        {
            get
            {
                return true;
            }
        }
    }
}
