/*
 * Evaluates a part's sketch curve container from its definition. Create looks for a container of
 * the requested sketch type on the part, switching to the master when given an occurrence. It
 * builds a new definition when none matches and maps the result back into the occurrence. The
 * type, drafting and DCubed queries read through to the definition, and children come from a
 * per-container CachedChildren. HasAnySketchCurves and HasAnyPenStrokes answer from Ternary flags,
 * which UpdateHasAnyChildren refills by scanning the definition's child ids only when saved update
 * states show a change.
 */
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Serialization;
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    public class PartSketchCurveContainer : Evaluation, IPartSketchCurveContainer
    {
        internal PartSketchCurveContainer(IEvalContext context, PartSketchCurveContainerDef def) : base(context, def)
        {
        }

        /// <summary>
        /// Provides a mechanism to create a sketch curve container
        /// </summary>
        /// <param name="parent">The parent part of the container</param>
        /// <param name="skType">The type of sketch to create</param>
        /// <returns>If there is an existing sketch of the same type it returns that, otherwise a new sketch is created
        /// in the same location as the original part. If the sketch is modified, the original object in memory is modified.
        /// </returns>
        public static ISketchCurveContainer Create(IPart parent, SketchCurveContainerType skType)
        {
            // An occurrence is swapped for its master, so the search and any new definition use
            // the master part. The variable occ stays set so the result can be mapped back to the
            // occurrence.
            IPartOcc occ = parent as IPartOcc;
            if (occ != null)
            {
                // Create it from the master
                parent = occ.Master;
            }

            // The first child with a matching type is returned, so repeated calls for one type
            // reuse a container instead of adding another.
            foreach (IPartSketchCurveContainer sk in parent.GetChildren<IPartSketchCurveContainer>())
            {
                if (sk.GetSketchType == skType)
                {
                    return occ != null ? occ.GetEquivalentOccurrence(sk) : sk;
                }
            }

            // When nothing matches, a new definition is made under the parent's definition and
            // evaluated in the parent's context.
            IPartSketchCurveContainer sketch = ((IPartSketchCurveContainerDef)new PartSketchCurveContainerDef(parent.Definition, skType)).GetEvaluation(parent.Context);

            if (occ != null)
            {
                sketch = occ.GetEquivalentOccurrence(sketch);
            }

            return sketch;
        }

        #region Monikers

        public IMoniker<ISketchCurveContainer> Moniker
        {
            get { return base.GetMoniker<ISketchCurveContainer>(this.Context); }
        }

        /// <summary>
        /// The explicit IPartSketchCurveContainer members return the same monikers as the public
        /// ones, typed for that interface.
        /// </summary>
        IMoniker<IPartSketchCurveContainer> IHasMoniker<IPartSketchCurveContainer>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IPartSketchCurveContainer>(sourceContext);
        }
        IMoniker<IPartSketchCurveContainer> IHasMoniker<IPartSketchCurveContainer>.Moniker
        {
            get { return base.GetMoniker<IPartSketchCurveContainer>(this.Context); }
        }

        /// <summary>
        /// Provides a strongly typed moniker for this container in the given source context
        /// </summary>
        public IMoniker<ISketchCurveContainer> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<ISketchCurveContainer>(sourceContext);
        }

        #endregion
        
        #region ISketchCurveContainer Members

        public bool IsDraftingSketch
        {
            get
            {
                return ((IPartSketchCurveContainerDef)this.Definition).IsDraftingSketch;
            }
        }

        public bool IsDCubedSketch
        {
            get
            {
                return ((IPartSketchCurveContainerDef)this.Definition).IsDCubedSketch;
            }
        }

        public SketchCurveContainerType GetSketchType
        {
            get
            {
                return ((IPartSketchCurveContainerDef)this.Definition).GetSketchType;
            }
        }

        /// <summary>
        /// Always false for this container type.
        /// </summary>
        public bool CanOnlyHaveSketchCurves
        {
            get
            {
                return false;
            }
        }

        public IList<ISketchCurve> SketchCurves
        {
            get
            {
                return GetChildren<ISketchCurve>();
            }
        }
        /// <summary>
        /// Drafting sketches are the only ones excluded from geometry use.
        /// </summary>
        public bool UsableForGeometry
        {
            get { return !IsDraftingSketch; }
        }

        public bool HasAnySketchCurves
        {
            get
            {
                // The flag is refreshed first. Any value other than True or False reports true, so
                // an undetermined answer counts as having curves.
                this.UpdateHasAnyChildren();
                switch (this.anySketchCurves)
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

        public bool HasAnyPenStrokes
        {
            get
            {
                // Same pattern as HasAnySketchCurves, using the pen-stroke flag.
                this.UpdateHasAnyChildren();
                switch (this.anyPenStrokes)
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

        public IDCMProviderProxy DCMProviderProxy
        {
            // Always null for this container.
            get { return null; }
        }

        IPartSketchCurveContainerDef IPartSketchCurveContainer.Definition
        {
            get { return (IPartSketchCurveContainerDef)this.Definition; }
        }

        /// <summary>
        /// Hides the base Parent with an IPart-typed one; the getter's cast throws if the base
        /// parent is not an IPart.
        /// </summary>
        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = value; }
        }

        public ISketchCurveContainerDef Definition
        {
            get { return (ISketchCurveContainerDef)base.Definition; }
        }

        /// <summary>
        /// Sealed, so subclasses cannot change the occurrence type. The instance must be an
        /// ITransformInstance, or the cast throws.
        /// </summary>
        sealed public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PartSketchCurveContainerOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Every child query goes through the cachedChildren field, with this container as owner.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            return cachedChildren.GetChildren<TChild>(this);
        }

        /// <summary>
        /// Calculates a box in sketch coordinates that encloses the entire sketch.
        /// </summary>
        /// <param name="transform">A matrix used to define the position of the sketch to be measured.</param>
        /// <returns>The bounding box of the sketch</returns>
        public Box GetBoundingBox(Matrix transform)
        {
            return SketchHelper.GetBoundingBox(this, transform);
        }

        #endregion

        #region Sketch checking

        /// <summary>
        /// Scans the definition's child ids and stops at the first IPenStrokeDef; a null id list
        /// counts as no pen strokes.
        /// </summary>
        private bool GetHasAnyPenStrokes()
        {
            IList<ObjectId> childIds = this.Definition.ChildIds;
            if (childIds == null)
            {
                return false;
            }
            IDocument doc = this.Definition.Document;
            foreach (ObjectId childId in childIds)
            {
                IDefinition childDef = doc.GetDefinition(childId);
                if (childDef is IPenStrokeDef)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same scan as GetHasAnyPenStrokes, looking for an ISketchCurveDef instead.
        /// </summary>
        private bool GetHasAnySketchCurves()
        {
            IList<ObjectId> childIds = this.Definition.ChildIds;
            if (childIds == null)
            {
                return false;
            }
            IDocument doc = this.Definition.Document;
            foreach (ObjectId childId in childIds)
            {
                IDefinition childDef = doc.GetDefinition(childId);
                if (childDef is ISketchCurveDef)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Sketch curves are rescanned when the definition's UpdateState differs from the one saved
        /// at the last scan, or when the flag is still Unknown. Pen strokes are rescanned only when
        /// that test passes and PenStrokeDef.GlobalUpdateState has also moved, or when their flag
        /// is Unknown. Example: on the first call both flags are Unknown and both scans run. After
        /// a later definition change with an unchanged global pen-stroke state, only the sketch
        /// curves are rescanned.
        /// </summary>
        private void UpdateHasAnyChildren()
        {
            bool childDefsChanged = false;
            ObjectId defUpdateState = this.Definition.UpdateState;
            if (defUpdateState != this.defUpdateStateAtLastCheck)
            {
                childDefsChanged = true;
            }
            if (childDefsChanged || this.anySketchCurves == Ternary.Unknown)
            {
                this.anySketchCurves = TernaryHelper.ToTernary(this.GetHasAnySketchCurves());
                // The saved definition state moves only here. It is therefore shared by both
                // checks and is reset even when the pen-stroke scan is skipped.
                this.defUpdateStateAtLastCheck = defUpdateState;
            }
            if (childDefsChanged || this.anyPenStrokes == Ternary.Unknown)
            {
                DefinitionGlobalUpdateState globalUpdateState = PenStrokeDef.GlobalUpdateState;
                if (globalUpdateState != this.penStrokeGlobalUpdateStateAtLastCheck || this.anyPenStrokes == Ternary.Unknown)
                {
                    this.anyPenStrokes = TernaryHelper.ToTernary(this.GetHasAnyPenStrokes());
                    this.penStrokeGlobalUpdateStateAtLastCheck = globalUpdateState;
                }
            }
        }

        #endregion

        /// <summary>
        /// Child cache read by GetChildren.
        /// </summary>
        private CachedChildren cachedChildren = new CachedChildren(true);

        /// <summary>
        /// Both flags stay Unknown until the first UpdateHasAnyChildren call fills them.
        /// </summary>
        private Ternary anySketchCurves = Ternary.Unknown;
        private Ternary anyPenStrokes = Ternary.Unknown;
        /// <summary>
        /// Update states seen at the last scans; a difference from the current state triggers a
        /// rescan.
        /// </summary>
        private ObjectId defUpdateStateAtLastCheck = ObjectId.Empty;
        private DefinitionGlobalUpdateState penStrokeGlobalUpdateStateAtLastCheck = DefinitionGlobalUpdateState.Empty;
    }
}
