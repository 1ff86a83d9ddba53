/*
 * Defines the evaluated planar sketch and the definition of part sketch curve containers. Sketch
 * reads its plane from its SketchDef and lists its curves and pen strokes through a cached child
 * list. It answers whether it has any sketch curves or pen strokes from flags cached against the
 * definition's update state. Create places the definition on the master object when the parent is
 * a transformed occurrence, and Transform and Scale push a change down to the definition and then
 * to the child curves and pen strokes. PartSketchCurveContainerDef stores the container type and
 * rebuilds it from an older drafting flag when older documents are loaded.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.Serialization;


namespace OblaLio.Sketch
{
    /// <summary>
    /// Represents a planar sketch containing curves that can be used as a 
    /// profile to sweep, or other tasks.
    /// </summary>
    /// <remarks>
    /// <para>A <see cref="Sketch"/> is a planar <see cref="IEvaluation"/>.</para>
    /// </remarks>
    /// <seealso cref="ISolid"/>
    /// <seealso cref="ISketchCurve"/>
    public class Sketch : Evaluation, ISketch, IHasLinkedVisibility
    {
        /// <summary>
        /// Cached three-state answers for HasAnySketchCurves and HasAnyPenStrokes; Unknown means
        /// not computed yet, and UpdateHasAnyChildren fills them in.
        /// </summary>
        private Ternary anySketchCurves;
        private Ternary anyPenStrokes;
        /// <summary>
        /// Set only in the constructor: Drafting when the parent is an IDatum, otherwise the enum's
        /// default value. IsDraftingSketch, IsDCubedSketch, GetSketchType and UsableForGeometry all
        /// read it.
        /// </summary>
        private readonly SketchCurveContainerType sketchType;

        /// <summary>
        /// Gives code inside the class access to the explicitly implemented ISketch members, such
        /// as the typed Definition and SketchCurves.
        /// </summary>
        protected ISketch ISketch { get { return this; } }

        #region CREATION

        /// <summary>
        /// Entry point for sketches placed on a datum; it forwards to the IEvaluation overload.
        /// </summary>
        public static ISketch Create( IDatum parent, IPlane plane )
        {
            return Create( ( IEvaluation ) parent, plane );
        }

        /// <summary>
        /// Builds the definition on the master object and maps the result back to the occurrence.
        /// Example: if TransformFromMaster shifts by +10 in X, a plane at X=10 in occurrence space
        /// is stored at X=0 on the master, and the caller gets the occurrence's equivalent of the
        /// master sketch.
        /// </summary>
        internal static ISketch Create( IEvaluation parent, IPlane plane )
        {
            var to = parent as ITransformOcc;
            if ( to != null )
            {
                parent = to.Master;
                // The inverse of the master-to-occurrence transform brings the plane into the
                // master's coordinates, where the definition lives.
                plane = plane.CreateTransformedCopy( to.TransformFromMaster.Inverse );
            }
            ISketchDef def = new SketchDef( parent.Definition, plane );
            var sketch = def.GetEvaluation( parent.Context );
            if (to != null )
                sketch = to.GetEquivalentOccurrence( sketch );
            return sketch;
        }

        /// <summary>
        /// GetChildren, and through it SketchCurves and the pen-stroke loops in Transform and
        /// Scale, read children through this cache.
        /// </summary>
        private CachedChildren cachedChildren = new CachedChildren( true );
        /// <summary>
        /// Definition update state seen when the cached flags were last computed; a different value
        /// forces UpdateHasAnyChildren to recompute.
        /// </summary>
        private ObjectId defUpdateStateAtLastCheck = ObjectId.Empty;
        // This is doing a 2nd level caching, so we need to know 2 guids, 
        // cause first level caching on IDefinition was cleared by creation of new PenStrokeDef.
        private DefinitionGlobalUpdateState penStrokeGlobalUpdateStateAtLastCheck = DefinitionGlobalUpdateState.Empty;

        protected internal Sketch( IEvalContext context, SketchDef def )
                : base( context, def )
        {
            // Every sketch whose parent is not an IDatum keeps the default container type.
            if ( Parent is IDatum )
            {
                //Internal sketches are initialized to Drafting, with override to ISketch.AddLayoutCurves, default per-environment OYBKG-3028
                sketchType = SketchCurveContainerType.Drafting;
            }
        }
        #endregion

        public IMoniker<ISketch> GetTargetMoniker( IEvalContext sourceContext )
        {
            return GetMoniker<ISketch>( sourceContext );
        }

        public IMoniker<ISketch> Moniker
        {
            get { return GetMoniker<ISketch>( Context ); }
        }

        ISketchDef ISketch.Definition
        {
            get
            {
                return ( ISketchDef ) Definition;
            }
        }

        /// <summary>
        /// Occurrences of a sketch are SketchOcc objects; the instance must be an
        /// ITransformInstance or the cast throws.
        /// </summary>
        public override IOccurrence CreateOccurrence( IInstance instance )
        {
            return new SketchOcc( ( ITransformInstance ) instance, this );
        }

        public override IList<TChild> GetChildren<TChild>()
        {
            return cachedChildren.GetChildren<TChild>( this );
        }

        /// <summary>
        /// Scans the definition's child ids and stops at the first child whose definition is an
        /// IPenStrokeDef; a null id list counts as none.
        /// </summary>
        private bool GetHasAnyPenStrokes()
        {
            IList<ObjectId> childIds = Definition.ChildIds;
            if ( childIds == null )
                return false;
            IDocument document = Definition.Document;
            foreach ( ObjectId childId in childIds )
            {
                IDefinition definition = document.GetDefinition( childId );
                if ( definition is IPenStrokeDef )
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same scan as GetHasAnyPenStrokes, looking for ISketchCurveDef children instead.
        /// </summary>
        private bool GetHasAnySketchCurves()
        {
            IList<ObjectId> childIds = Definition.ChildIds;
            if ( childIds == null )
                return false;
            IDocument document = Definition.Document;
            foreach ( ObjectId childId in childIds )
            {
                IDefinition definition = document.GetDefinition( childId );
                if ( definition is ISketchCurveDef )
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Refreshes the two cached flags. The curve flag is recomputed when the definition's
        /// update state has changed or the flag is Unknown. The pen-stroke flag is recomputed only
        /// when that same condition holds and, in addition, PenStrokeDef.GlobalUpdateState differs
        /// from the last value seen, or the flag is still Unknown; otherwise the earlier answer is
        /// kept.
        /// </summary>
        private void UpdateHasAnyChildren()
        {
            bool reEvaluate = false;
            ObjectId defUpdateState = Definition.UpdateState;
            if ( defUpdateState != defUpdateStateAtLastCheck )
                reEvaluate = true;

            if ( reEvaluate || anySketchCurves == Ternary.Unknown )
            {
                // This is caching derived state, so it should not undo/serialize
                // I don't think it depends on updates of related occurrences
                anySketchCurves = GetHasAnySketchCurves().ToTernary();
                // Recorded only here; since a changed state always enters this branch, the stored
                // state is current once the curve flag is refreshed.
                defUpdateStateAtLastCheck = defUpdateState;
            }
            if ( reEvaluate || anyPenStrokes == Ternary.Unknown )
            {
                // This is caching derived state, so it should not undo/serialize
                DefinitionGlobalUpdateState penStrokeGlobalUpdateState = PenStrokeDef.GlobalUpdateState;
                // Second key for the pen-stroke flag: a new definition state alone does not
                // trigger the scan unless the shared global pen-stroke state has also moved.
                if ( penStrokeGlobalUpdateState != penStrokeGlobalUpdateStateAtLastCheck || anyPenStrokes == Ternary.Unknown )
                {
                    // I don't think it depends on updates of related occurrences
                    anyPenStrokes = GetHasAnyPenStrokes().ToTernary();
                    penStrokeGlobalUpdateStateAtLastCheck = penStrokeGlobalUpdateState;
                }
            }
        }


        /// <summary>
        /// Any value other than True or False, such as Unknown, is reported as true.
        /// </summary>
        public bool HasAnySketchCurves
        {
            get
            {
                UpdateHasAnyChildren();
                switch ( anySketchCurves )
                {
                    case Ternary.True:
                        return true;
                    case Ternary.False:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Same mapping as HasAnySketchCurves: anything but True or False answers true.
        /// </summary>
        public bool HasAnyPenStrokes
        {
            get
            {
                UpdateHasAnyChildren();
                switch ( anyPenStrokes )
                {
                    case Ternary.True:
                        return true;
                    case Ternary.False:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Plain auto-property with no side effects; nothing in this class reads it.
        /// </summary>
        public bool AddLayoutCurves
        {
            get;
            set;
        }

        #region IHasLinkedVisibility Members

        /// <summary>
        /// Section linkage with no special visibility parent, so the parent members return false
        /// and null.
        /// </summary>
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get
            {
                return VisibilityLinkageType.Section;
            }
        }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get
            {
                // no special parent for this type of node:
                return false;
            }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get
            {
                // no special parent for this type of node:
                return null;
            }
        }

        #endregion

        #region IPlaneEvaluation Members

        /// <summary>
        /// Read from the definition on each call, so a change made through the definition, as
        /// Transform does, is seen at once.
        /// </summary>
        public IPlane Plane
        {
            get
            {
                return this.ISketch.Definition.Plane;
            }
        }

        /// <summary>
        /// Always false: the plane may be moved, which Transform does through the definition.
        /// </summary>
        public bool IsPlaneImmutable
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region ISketchCurveContainer Members

        /// <summary>
        /// A HasFlag test, so a type that combines Drafting with other flags still counts as
        /// drafting.
        /// </summary>
        public virtual bool IsDraftingSketch
        {
            get
            {
                return sketchType.HasFlag( SketchCurveContainerType.Drafting );
            }
        }
        public virtual bool IsDCubedSketch
        {
            get
            {
                return sketchType.HasFlag( SketchCurveContainerType.DCubed );
            }
        }

        public virtual SketchCurveContainerType GetSketchType
        {
            get
            {
                return sketchType;
            }
        }
        public virtual bool CanOnlyHaveSketchCurves
        {
            get
            {
                return false;
            }
        }

        public virtual IList<ISketchCurve> SketchCurves
        {
            get
            {
                return this.GetChildren<ISketchCurve>();
            }
        }

        /// <summary>
        /// Compares for exact equality, unlike IsDraftingSketch: only a type that is Drafting alone
        /// is excluded, so a type with Drafting plus another flag is both a drafting sketch and
        /// usable for geometry.
        /// </summary>
        public virtual bool UsableForGeometry
        {
            get
            {
                return sketchType != SketchCurveContainerType.Drafting;
            }
        }

        /// <summary>
        /// Null for this class; subclasses may override it.
        /// </summary>
        public virtual IDCMProviderProxy DCMProviderProxy
        {
            get
            {
                return null;
            }
        }




        ISketchCurveContainerDef ISketchCurveContainer.Definition
        {
            get
            {
                return ( ISketchCurveContainerDef ) Definition;
            }
        }

        #endregion

        /// <summary>
        /// Bounds come from SketchHelper under the given transform.
        /// </summary>
        public virtual Box GetBoundingBox( Matrix transform )
        {
            return SketchHelper.GetBoundingBox( this, transform );
        }

        #region ITransformable Members

        /// <summary>
        /// An identity transform returns at once. Otherwise the plane definition is moved first,
        /// then each sketch curve and each pen stroke child, so curves and plane end in the same
        /// frame.
        /// </summary>
        void ITransformable.Transform( Matrix trans )
        {
            if ( trans.IsIdentity )
                return;
            this.ISketch.Definition.Transform( trans );

            foreach ( ISketchCurve sketchCurve in this.ISketch.SketchCurves )
            {
                sketchCurve.Transform( trans );
            }
            foreach ( IPenStroke penStroke in this.GetChildren<IPenStroke>() )
            {
                penStroke.Transform( trans );
            }
        }
        #endregion

        /// <summary>
        /// Scales the plane definition, then rebuilds each SketchCurve's trimmed curve with the
        /// scale, then scales the pen strokes. Only children that are SketchCurve instances are
        /// rebuilt; other ISketchCurve types are passed over by the filter.
        /// </summary>
        public void Scale( NonUniformScale scale )
        {
            if ( scale.IsIdentity )
                return;

            this.ISketch.Definition.Scale( scale );

            foreach ( var sketchCurve in this.ISketch.SketchCurves.Walk().Filter<SketchCurve>() )
            {
                var curve = TrimmedCurve.Create( sketchCurve.TrimmedCurve, scale );

                if ( curve is object )
                {
                    sketchCurve.TrimmedCurve = curve;
                }
                else
                {
                    // A null from TrimmedCurve.Create stops the loop with a CommandException; the
                    // plane and the curves handled before it already have their new geometry.
                    throw CommandException.Create( Resources.FailedToGetObjectsSketchCurvesException );
                }
            }

            foreach ( IPenStroke penStroke in this.GetChildren<IPenStroke>() )
            {
                penStroke.Scale( scale );
            }
        }

        #region IPlanarEvaluation Members

        /// <summary>
        /// Explicit moniker members for IPlanarEvaluation and IFramedEvaluation; each resolves to
        /// this sketch typed as the named interface, in the given context or in its own Context.
        /// </summary>
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker( IEvalContext sourceContext )
        {
            return GetMoniker<IPlanarEvaluation>( sourceContext );
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get
            {
                return GetMoniker<IPlanarEvaluation>( Context );
            }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get
            {
                return GetMoniker<IPlanarEvaluation>( Context );
            }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker( IEvalContext sourceContext )
        {
            return GetMoniker<IPlanarEvaluation>( sourceContext );
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker( IEvalContext sourceContext )
        {
            return GetMoniker<IFramedEvaluation>( sourceContext );
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get
            {
                return GetMoniker<IFramedEvaluation>( Context );
            }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get
            {
                return GetMoniker<IFramedEvaluation>( Context );
            }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker( IEvalContext sourceContext )
        {
            return GetMoniker<IFramedEvaluation>( sourceContext );
        }

        /// <summary>
        /// Frame of the current plane, read through Plane each time.
        /// </summary>
        public IFrame Frame
        {
            get
            {
                return Plane.Frame;
            }
        }

        #endregion

        #region IHasMoniker<ISketchCurveContainer> Members

        IMoniker<ISketchCurveContainer> IHasMoniker<ISketchCurveContainer>.GetTargetMoniker( IEvalContext sourceContext )
        {
            return GetMoniker<ISketchCurveContainer>( sourceContext );
        }

        IMoniker<ISketchCurveContainer> IHasMoniker<ISketchCurveContainer>.Moniker
        {
            get
            {
                return GetMoniker<ISketchCurveContainer>( Context );
            }
        }

        #endregion
    }

    #region PartSketchCurveContainerDef

    /// <summary>
    /// Represents part sketch curve containers
    /// </summary>
    [Serializable]
    [FamilyHead]
    public class PartSketchCurveContainerDef : Definition, ISerializable, IDeserializationCallback, IPartSketchCurveContainerDef
    {
        /// <summary>
        /// Stored wrapped in ExtensibleEnum and cast back to SketchCurveContainerType by the flag
        /// and type properties.
        /// </summary>
        private ExtensibleEnum<SketchCurveContainerType> sketchType;

        #region SERIALIZATION

        /// <summary>
        /// Filled only by SetObjectData and read only by OnDeserialization to rebuild sketchType
        /// for older files.
        /// </summary>
        bool oldIsDrafting = false; //serialization only

        public PartSketchCurveContainerDef( IDeserializationProxy proxy )
                : base( proxy )
        {
        }

        /// <summary>
        /// Writes the base data and sketchType, then tags the stream with
        /// PartSketchCurveContainerDef_v1 so that reading goes through that type and back into
        /// SetObjectData.
        /// </summary>
        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );

            info.AddValue("sketchType", sketchType);

            DeserializationProxy.SetType( info, typeof( PartSketchCurveContainerDef_v1 ) );
        }

        internal void SetObjectData(PartSketchCurveContainerDef_v1 data)
        {
            sketchType = data.sketchType;
            oldIsDrafting = data.isDrafting;
        }

        /// <summary>
        /// Runs after the object graph has been read. For documents with a known saved version
        /// below 420 the stored type is replaced: Drafting if the old flag was set, Application
        /// otherwise. Newer documents, and ones with no saved version, keep the deserialized
        /// sketchType.
        /// </summary>
        public void OnDeserialization(object sender)
        {
            //OYBKG-3369 - remove CollectionViewBindingSourceInternal and treat all non-dcubed environments similarly, unless we say otherwise
            if (OblaLio.Document.TryGetSavedVersion(Document, out int docSavedVersion) && docSavedVersion < 420)
            {
                sketchType = (ExtensibleEnum<SketchCurveContainerType>)(this.oldIsDrafting ? SketchCurveContainerType.Drafting : SketchCurveContainerType.Application);
            }
        }

        #endregion

        /// <summary>
        /// Copy constructor used by Clone; it copies the container type along with the base data.
        /// </summary>
        public PartSketchCurveContainerDef( PartSketchCurveContainerDef other )
                : base( other )
        {
            sketchType = other.sketchType;
        }

        public PartSketchCurveContainerDef( IDefinition parent, SketchCurveContainerType sketchType )
                : base( parent )
        {
            this.sketchType = (ExtensibleEnum<SketchCurveContainerType>)sketchType;
        }

        /// <summary>
        /// Sealed, so subclasses cannot change it; it returns a PartSketchCurveContainerDef copy.
        /// </summary>
        public sealed override IDefinition Clone()
        {
            return new PartSketchCurveContainerDef( this );
        }

        ISketchCurveContainer ISketchCurveContainerDef.GetEvaluation( IEvalContext context )
        {
            return GetEvaluation( context );
        }

        /// <summary>
        /// Typed wrapper over the base lookup; the cast relies on the evaluation being the
        /// PartSketchCurveContainer that CreateEvaluation builds.
        /// </summary>
        public IPartSketchCurveContainer GetEvaluation( IEvalContext context )
        {
            return ( IPartSketchCurveContainer ) base.GetEvaluation( context );
        }

        public sealed override IEvaluation CreateEvaluation( IEvalContext context )
        {
            return new PartSketchCurveContainer( context, this );
        }

        /// <summary>
        /// Flag tests on the stored type, matching those on Sketch.
        /// </summary>
        public bool IsDraftingSketch
        {
            get
            {
                return ((SketchCurveContainerType)sketchType).HasFlag(SketchCurveContainerType.Drafting);
            }
        }
        public bool IsDCubedSketch
        {
            get
            {
                return ((SketchCurveContainerType)sketchType).HasFlag(SketchCurveContainerType.DCubed);
            }
        }

        public SketchCurveContainerType GetSketchType
        {
            get
            {
                return (SketchCurveContainerType)sketchType;
            }
        }
    }
    #endregion
}
