/*
 * Block is the evaluation of a BlockDef: a drafting container on the world XY plane. Its settings
 * for attachment, colour, cosmetic space, ruler height, connection points and variable notes read
 * and write straight through to the definition. Create builds the definition under a presentation,
 * evaluates it in that presentation's context and gives it a unique caption. Two caches live here:
 * the child-kind flags, refreshed when the definition's UpdateState changes, and the bounding box,
 * kept with the matrix it was built for and dropped by Update. A static event fires at most once,
 * guarded by blockLogged, which nothing here clears.
 */
using System;
using System.Collections.Generic;

using OblaLio;

using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    public class Block : OblaLio.Evaluation, IBlock, ISketchCurveContainer, IBounded, IPlanarEvaluation
    {
        public static readonly string VariableNoteTag = "varNote";

        /// <summary>
        /// Set only after BlockFirstEncountered has actually been raised, so it stays false while
        /// no handler is attached.
        /// </summary>
        static bool blockLogged = false;

        /// <summary>
        /// Lazily yields the caption name of each existing child block, so Create can pick a name
        /// that does not clash.
        /// </summary>
        private static IEnumerable<string> WalkExistingBlockNames(IPresentation presentation)
        {
            foreach (IBlock b in presentation.GetChildren<IBlock>())
            {
                yield return CaptionHelper.GetName(b, true);
            }
        }

        /// <summary>
        /// A block with no reference text height, its own colours and no attachment.
        /// </summary>
        public static IBlock Create(IPresentation parent, CosmeticSpaceType cosmeticSpace)
        {
            return Create(parent, cosmeticSpace, null, false, AttachmentMethod.None);
        }

        /// <summary>
        /// parent is checked with Argument.IsNotNull before any definition is made. The new
        /// definition is parented to parent.Definition and evaluated in parent.Context, so the
        /// block appears under that presentation. The default name is the BlockDefaultName resource
        /// made unique against the existing block names, and Caption.Demand applies it.
        /// </summary>
        public static IBlock Create(IPresentation parent, CosmeticSpaceType cosmeticSpace, double? referenceTextHeight, bool useOriginalColor, AttachmentMethod attachmentMethod)
        {
            Argument.IsNotNull("parent", parent);
            BlockDef def = new BlockDef(parent.Definition, cosmeticSpace, referenceTextHeight, useOriginalColor, attachmentMethod);
            IBlock evaluation = def.GetEvaluation(parent.Context);

            string defaultName = Names.GetUniqueName(WalkExistingBlockNames(parent), Properties.Resources.BlockDefaultName, true, false);
            Caption.Demand(parent, evaluation, defaultName);
            Block.LogBlockFirstEncountered();
            return evaluation;
        }

        protected internal Block(IEvalContext context, IBlockDef def)
            : base(context, def)
        {
        }
        public new IPresentation Parent
        {
            // Same underlying parent as IEvalSpace.Parent below, only cast to a different
            // interface; a parent that is not an IPresentation makes this getter throw
            // InvalidCastException.
            get => (IPresentation)base.Parent;
            set => base.Parent = (IEvaluation)value;

        }

        IRootEvaluation IEvalSpace.Parent
        {
            get => (IRootEvaluation)base.Parent;
            set => base.Parent = (IEvaluation)value;

        }

        IEvalSpaceDef IEvalSpace.Definition => this.Definition;

        /// <summary>
        /// Every moniker member in this class follows one pattern: the plain Moniker uses the
        /// block's own context, GetTargetMoniker uses the caller's source context, and only the
        /// interface type argument varies.
        /// </summary>
        IMoniker<IEvalSpace> IHasMoniker<IEvalSpace>.Moniker => this.GetMoniker<IEvalSpace>(base.Context);

        IMoniker<IEvalSpace> IHasMoniker<IEvalSpace>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IEvalSpace>(sourceContext);
        }

        IMoniker<IEvalSpace> IEvalSpace.Moniker => this.GetMoniker<IEvalSpace>(base.Context);

        IMoniker<IEvalSpace> IEvalSpace.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IEvalSpace>(sourceContext);
        }


        public IMoniker<IBlock> Moniker
        {
            get { return this.GetMoniker<IBlock>(this.Context); }
        }

        public IMoniker<IBlock> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBlock>(sourceContext);
        }

        public IBlockDef Definition
        {
            get { return (IBlockDef)base.Definition; }
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, or the cast throws.
            return new BlockOcc((ITransformInstance)instance, this);
        }

        #region Notes

        /// <summary>
        /// Occurs when [block first encountered].
        /// </summary>
        public static event EventHandler BlockFirstEncountered;

        /// <summary>
        /// Logs the block first encountered.
        /// </summary>
        internal static void LogBlockFirstEncountered()
        {
            // Does nothing once the event has been raised. When no handler is attached, the flag
            // stays clear so a later call can still raise the event.
            if (blockLogged)
            {
                return;
            }
            if (Block.BlockFirstEncountered != null)
            {
                // The sender is null because the event is static and not tied to any one block.
                Block.BlockFirstEncountered(null, EventArgs.Empty);
                blockLogged = true;
            }
        }

        #endregion

        private IList<IMoniker<OblaLio.Annotations.INote>> GetVariableNoteOriginals()
        {
            return this.Definition.VariableNoteOriginals;
        }

        public AttachmentMethod AttachmentPreference
        {
            get { return this.Definition.AttachmentPreference; }
            set
            {
                this.Definition.AttachmentPreference = value;
            }
        }

        public bool UseOriginalColor
        {
            get { return this.Definition.UseOriginalColor; }
            set
            {
                this.Definition.UseOriginalColor = value;
            }
        }

        public CosmeticSpaceType CosmeticSpace
        {
            get { return this.Definition.CosmeticSpace; }
            set
            {
                this.Definition.CosmeticSpace = value;
            }
        }

        public bool HasRulerTextHeight
        {
            get { return (this.Definition.RulerTextHeight.HasValue); }
        }

        public double RulerTextHeight
        {
            get 
            {
                // A stored height takes precedence. Otherwise the height of the identity-matrix
                // bounding box is used: Min.Y = 2 and Max.Y = 7 give 5, and an empty box gives 0.
                if (this.Definition.RulerTextHeight != null)
                {
                    return (double)this.Definition.RulerTextHeight;
                }
                Box box = this.GetBoundingBox(Matrix.Identity);
                if (box.IsEmpty)
                {
                    return 0;
                }
                return System.Math.Abs(box.Max.Y - box.Min.Y);
            }
        }

        public void SetRulerHeight(double? value)
        {
            // A height that fails LengthIsPositive clears the stored value instead of being kept,
            // the same rule BlockDef.SetObjectData applies on load; null also clears it.
            if (value != null && !((double)value).LengthIsPositive())
            {
                Definition.RulerTextHeight = null;
                return;
            }
            Definition.RulerTextHeight = value;
        }

        #region IBlock Members

        public IList<INote> VariableNoteOriginals
        {
            get
            {
                // Built on first use and then reused. The list is given the
                // GetVariableNoteOriginals accessor, which reads the definition's moniker list,
                // and first access also attempts the one-time event.
                if (variableNoteOriginalsList == null)
                {
                    Block.LogBlockFirstEncountered();
                    this.variableNoteOriginalsList = new EvaluationList<OblaLio.Annotations.INote>(this.Context,
                            GetVariableNoteOriginals);
                }
                return variableNoteOriginalsList;
            }
        }

        public OblaLio.Geometry.ITrimmedCurve[] ConnectPointLocations
        {
            get { return this.Definition.ConnectPointLocations; }
            set { this.Definition.ConnectPointLocations = value; }
        }

        #endregion

        private EvaluationList<INote> variableNoteOriginalsList;

        #region ISketchCurveContainer Members

        /// <summary>
        /// GetBoundingBox calls this before consulting its own cache.
        /// </summary>
        protected void CheckUpdate()
        {
            this.cachedDataState.CheckUpdate(this);
        }

        private CachedDataState cachedDataState;

        private CachedChildren cachedChildren = new CachedChildren(true);

        public bool IsDraftingSketch
        {
            get { return true; }
        }

        public bool IsDCubedSketch
        {
            get { return false; }
        }

        public SketchCurveContainerType GetSketchType
        {
            get { return SketchCurveContainerType.Draft; }
        }

        public bool CanOnlyHaveSketchCurves
        {
            get { return false; }
        }

        public IList<ISketchCurve> SketchCurves
        {
            get { return this.GetChildren<ISketchCurve>(); }
        }


        public bool UsableForGeometry
        {
            // Always false, because IsDraftingSketch is fixed at true.
            get { return !this.IsDraftingSketch; }
        }

        /// <summary>
        /// The definition UpdateState that the two flags below were computed against; any other
        /// state means they are stale.
        /// </summary>
        ObjectId defUpdateStateAtLastCheck = ObjectId.Empty;
        bool? anySketchCurves;
        bool? anyPenStrokes;

        /// <summary>
        /// Looks up each child id in the document and stops at the first pen stroke definition; a
        /// null id list counts as none. GetHasAnySketchCurves does the same for sketch curve
        /// definitions.
        /// </summary>
        bool GetHasAnyPenStrokes()
        {
            IList<ObjectId> childIds = this.Definition.ChildIds;
            if (childIds == null)
            {
                return false;
            }
            IDocument doc = this.Definition.Document;
            foreach (ObjectId id in childIds)
            {
                IDefinition childDef = doc.GetDefinition(id);
                if ((childDef as IPenStrokeDef) != null)
                {
                    return true;
                }
            }
            return false;
        }
        bool GetHasAnySketchCurves()
        {
            IList<ObjectId> childIds = this.Definition.ChildIds;
            if (childIds == null)
            {
                return false;
            }
            IDocument doc = this.Definition.Document;
            foreach (ObjectId id in childIds)
            {
                IDefinition childDef = doc.GetDefinition(id);
                if ((childDef as ISketchCurveDef) != null)
                {
                    return true;
                }
            }
            return false;
        }

        void UpdateHasAnyChildren()
        {
            // Example: the flags were computed at state A and the definition has moved to state B.
            // Both flags are cleared, rescanned and tagged with B, and later reads at B reuse them
            // without a scan.
            ObjectId defState = this.Definition.UpdateState;
            if (defState != this.defUpdateStateAtLastCheck)
            {
                this.anySketchCurves = null;
                this.anyPenStrokes = null;
            }
            if ((this.anySketchCurves == null) ||
                (this.anyPenStrokes == null))
            {
                this.anySketchCurves = GetHasAnySketchCurves();
                this.anyPenStrokes = GetHasAnyPenStrokes();
                this.defUpdateStateAtLastCheck = defState;
            }
        }

        public bool HasAnySketchCurves
        {
            get
            {
                UpdateHasAnyChildren();
                // UpdateHasAnyChildren leaves both flags set on return, so this cast never sees
                // null.
                return (bool)this.anySketchCurves;
            }
        }

        public bool HasAnyPenStrokes
        {
            get
            {
                UpdateHasAnyChildren();
                return (bool)this.anyPenStrokes;
            }
        }

        public IDCMProviderProxy DCMProviderProxy
        {
            // Drafting blocks supply no DCM provider proxy.
            get { return null; }
        }

        ISketchCurveContainerDef ISketchCurveContainer.Definition
        {
            get { return (ISketchCurveContainerDef)this.Definition; }
        }

        IMoniker<ISketchCurveContainer> IHasMoniker<ISketchCurveContainer>.Moniker
        {
            get { return this.GetMoniker<ISketchCurveContainer>(this.Context); }
        }

        IMoniker<ISketchCurveContainer> IHasMoniker<ISketchCurveContainer>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISketchCurveContainer>(sourceContext);
        }

        #endregion

        #region IBounded Members
        /// <summary>
        /// A bounded box calculation that is similar to that used in IEvalSpace.  
        /// This is important so the annotations within the block are using the same calculations for bounded boxes.
        /// </summary>
        public static Box GetBoundedBoundingBox(IBounded bounded, Matrix transf)
        {
            // A null argument gives an empty box, so callers can add the result without a check.
            // Notes use AnnotationHelper's exact-or-normal box, and anything else uses its own
            // GetBoundingBox.
            if (bounded == null)
            {
                return Box.Empty;
            }
            INote note = bounded as INote;
            if (note != null)
            {
                return AnnotationHelper.GetExactOrNormalBoundingBox(note, transf);
            }
            return bounded.GetBoundingBox(transf);
        }

        private Box? cachedBox;
        private Matrix cachedBoxTransf;
        /// <summary>
        /// Gets the bounding box of the block and any of its children in their current locations.
        /// </summary>
        /// <param name="transf">Transform matrix.</param>
        /// <returns>Bounding box of block and contents.</returns>
        public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf)
        {
            this.CheckUpdate();
            // Rebuilds when nothing is cached or when the matrix is not object.Equals to the
            // cached one; otherwise the cached box is returned as it is.
            if (this.cachedBox == null || !object.Equals(transf, this.cachedBoxTransf))
            {
                Box box = Box.Empty;
                // Children that do not implement IBounded add nothing to the box.
                foreach (IEvaluation child in this.GetChildren<IEvaluation>())
                {
                    IBounded bounded = child as IBounded;
                    if (bounded != null)
                    {
                        // Due to legacy mistake with CreatedInVersion being off-by-one, we need to
                        // apply a forgiving comparison here, which will cover all issues with version state
                        if (this.Definition.CreatedInVersion > BuildVersion.MajorReleaseVersions.R15_SP3 
                            && this.Definition.CreatedInVersion < BuildVersion.MajorReleaseVersions.R17 
                            || this.Definition.CreatedInVersion > BuildVersion.MajorReleaseVersions.R17_SP3)
                        {
                            // Inside these ranges, notes are measured through
                            // GetBoundedBoundingBox. Outside them, meaning up to R15_SP3 inclusive
                            // or from R17 through R17_SP3, each child uses its plain
                            // GetBoundingBox.
                            box += Block.GetBoundedBoundingBox(bounded, transf);
                        }
                        else
                        {
                            box += bounded.GetBoundingBox(transf);
                        }
                    }
                }
                // ConnectPointLocations returns a fresh array copied from the definition. Each
                // curve is cast to IBounded, so a curve without that interface would throw.
                foreach (OblaLio.Geometry.ITrimmedCurve connectPoint in this.ConnectPointLocations)
                {
                    // Connection points are measured with transf, the same as the children.
                    box += ((IBounded)connectPoint).GetBoundingBox(transf);
                }
                // The cached box is kept together with the transf it was computed for; a call
                // with a different matrix rebuilds it.
                this.cachedBox = box;
                this.cachedBoxTransf = transf;
            }
            return (Box)this.cachedBox;
        }

        /// <summary>
        /// Updates the evaluation and invalidates the cached bounding box.
        /// </summary>
        public new void Update()
        {
            base.Update();
            // Cleared after base.Update, so the next GetBoundingBox recomputes against the updated
            // children.
            this.cachedBox = null;
        }

        #endregion

        #region IFramedEvaluation Members

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker => this.GetMoniker<IFramedEvaluation>(this.Context);

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker => this.GetMoniker<IFramedEvaluation>(this.Context);

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        /// <summary>
        /// Block contents are framed in world coordinates.
        /// </summary>
        public OblaLio.Geometry.IFrame Frame => OblaLio.Geometry.Frame.World;

        #endregion

        #region IPlanarEvaluation Members

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker => this.GetMoniker<IPlanarEvaluation>(this.Context);

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker => this.GetMoniker<IPlanarEvaluation>(this.Context);

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        /// <summary>
        /// Fixed to the XY plane, which IsPlaneImmutable reports as unchangeable.
        /// </summary>
        public OblaLio.Geometry.IPlane Plane => OblaLio.Geometry.Plane.PlaneXY;

        public bool IsPlaneImmutable => true;

        #endregion
    }
}
