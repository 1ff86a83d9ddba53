/*
 * Stores the definition of a sheet metal junction: two sets of edge monikers, a set of face
 * monikers, a junction type and optional settings for gap, overlap proportion, bend allowance
 * override, vee die width, scaling and bend steps. CreateEvaluation turns the definition into a
 * SheetMetalJunction for a given context. During document update, Update replaces edge monikers
 * whose definitions are gone with their explicit survivors, then rebuilds the face monikers
 * against the new edge sets, and commits all three only when validation passes. The property
 * setters call Backup before storing a changed value. Serialization writes named values tagged as
 * SheetMetalJunctionDef_v1, and SetObjectData reads that data back, including older single-edge
 * and bend-count fields.
 */
using Microsoft.Win32;
using OblaLio.Collections;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

namespace OblaLio.SheetMetal
{
    [Serializable]
    public class SheetMetalJunctionDef : DefinitionWithUpdate, ISheetMetalJunctionDef, IDefinitionWithCopyContents, ISerializable
    {
        private Set<IMoniker<INominalFace>> faceMonikers;
        /// <summary>
        /// Starts as an empty list rather than null, so the BendSteps getter, the copy constructor
        /// and CopyContents have a list to wrap or copy even if no steps were ever set.
        /// </summary>
        private IList<SheetMetalBendStep> bendStepList = EmptyList<SheetMetalBendStep>.Default;
        private Set<IMoniker<INominalEdge>> firstEdgeMonikers;
        private double? overrideBendAllowance;
        private ExtensibleEnum<SheetMetalScalingOptions> scaling;
        private Set<IMoniker<INominalEdge>> secondEdgeMonikers;
        private ExtensibleEnum<SheetMetalJunctionType> type;
        private double? veeDieWidth;
        private double? junctionGap;
        private double? overlapProportion;

        // Constructors
        public SheetMetalJunctionDef(IPartDef parent, ICollection<IMoniker<INominalEdge>> firstEdgeMonikers, ICollection<IMoniker<INominalEdge>> secondEdgeMonikers, ICollection<IMoniker<INominalFace>> faceMonikers, SheetMetalJunctionType type, double? junctionGap, double? overlapProportion, SheetMetalScalingOptions scaling) : base(parent)
        {
            // Each incoming collection is copied into a new Set, so later changes to the caller's
            // collections do not reach this definition; overrideBendAllowance and veeDieWidth stay
            // null and the bend step list stays empty.
            this.firstEdgeMonikers = new Set<IMoniker<INominalEdge>>(firstEdgeMonikers);
            this.secondEdgeMonikers = new Set<IMoniker<INominalEdge>>(secondEdgeMonikers);
            this.faceMonikers = new Set<IMoniker<INominalFace>>(faceMonikers);
            this.type = type;
            this.junctionGap = junctionGap;
            this.overlapProportion = overlapProportion;
            this.scaling = scaling;
        }

        /// <summary>
        /// Used by Clone: every collection is copied into a new container, so editing the clone's
        /// sets or step list leaves the original's containers unchanged.
        /// </summary>
        protected SheetMetalJunctionDef(SheetMetalJunctionDef other) : base(other)
        {
            this.firstEdgeMonikers = new Set<IMoniker<INominalEdge>>(other.firstEdgeMonikers);
            this.secondEdgeMonikers = new Set<IMoniker<INominalEdge>>(other.secondEdgeMonikers);
            this.faceMonikers = new Set<IMoniker<INominalFace>>(other.faceMonikers);
            this.type = other.type;
            this.junctionGap = other.junctionGap;
            this.overlapProportion = other.overlapProportion;
            this.overrideBendAllowance = other.overrideBendAllowance;
            this.veeDieWidth = other.veeDieWidth;
            this.overlapProportion = other.overlapProportion;
            this.bendStepList = new List<SheetMetalBendStep>(other.bendStepList);
            this.scaling = other.scaling;
        }

        /// <summary>
        /// Swaps the two set references without copying either set.
        /// </summary>
        public void FlipEdges()
        {
            var temp = this.secondEdgeMonikers;
            this.secondEdgeMonikers = this.firstEdgeMonikers;
            this.firstEdgeMonikers = temp;
        }

        public ISheetMetalJunction GetEvaluation(IEvalContext context)
        {
            // Casts whatever the base lookup returns; an evaluation of another type throws
            // InvalidCastException.
            return (ISheetMetalJunction)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SheetMetalJunction(context, this);
        }

        /// <summary>
        /// Sealed, so even a subclass instance clones into a plain SheetMetalJunctionDef through
        /// the copy constructor.
        /// </summary>
        public sealed override IDefinition Clone()
        {
            return new SheetMetalJunctionDef(this);
        }

        /// <summary>
        /// Keeps each moniker whose object still has a definition; a moniker whose definition is
        /// gone is replaced by one moniker per explicit survivor that has a definition, and the
        /// return value reports whether any replacement happened. Example: with {A, B} where A is
        /// gone and has survivors A1 and A2, the result is {A1, A2, B} and true. A gone edge with
        /// no survivors is simply dropped, which can leave the set empty.
        /// </summary>
        private static bool GetUpdatedEdgeMonikers(IDocument doc, ICollection<IMoniker<INominalEdge>> edgeMonikers, out Set<IMoniker<INominalEdge>> newEdgeMonikers)
        {
            bool updated = false;
            newEdgeMonikers = new Set<IMoniker<INominalEdge>>();
            foreach (IMoniker<INominalEdge> edgeMoniker in edgeMonikers)
            {
                var bEdgeMoniker = edgeMoniker as BasicMoniker<INominalEdge>;
                ObjectId objId = doc.GetObjectId(bEdgeMoniker.Id);
                if (doc.GetDefinition(objId) != null)
                    newEdgeMonikers.Add(bEdgeMoniker);
                else
                {
                    updated = true;
                    foreach (ObjectId objSurvivor in doc.GetExplicitSurvivorsOnly(objId))
                    {
                        IDefinition survivorDef = doc.GetDefinition(objSurvivor);
                        if (survivorDef != null)
                            newEdgeMonikers.Add(new BasicMoniker<INominalEdge>(survivorDef));
                    }
                }
            }
            return updated;
        }

        static SheetMetalJunctionDef()
        {
            // Assigned once here so UpdateWorkerKey always reports the key of the default worker
            // that CreateDefinitionUpdateWorker creates.
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return SheetMetalJunctionDef.definitionUpdateWorkerKey;
            }
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// Follows the same keep-or-replace rule as GetUpdatedEdgeMonikers, but for FullOverlap,
        /// PartialOverlap and NoOverlap a survivor face is kept only if it evaluates to an
        /// INominalFace with an edge in the new first or second edge set. Example: a gone face
        /// splits into F1 and F2 and only F1 touches a first edge, so only F1 is kept. Other
        /// junction types keep every survivor that has a definition.
        /// </summary>
        private static bool GetUpdatedFaceMonikers(IEvalContext evalContext, IDocument doc, ICollection<IMoniker<INominalEdge>> newFirstEdgeMonikers, ICollection<IMoniker<INominalEdge>> newSecondEdgeMonikers, SheetMetalJunctionType junctionType, ICollection<IMoniker<INominalFace>> faceMonikers, out Set<IMoniker<INominalFace>> newFaceMonikers)
        {
            bool updated = false;
            newFaceMonikers = new Set<IMoniker<INominalFace>>();
            foreach (IMoniker<INominalFace> faceMoniker in faceMonikers)
            {
                var bFaceMoniker = faceMoniker as BasicMoniker<INominalFace>;
                ObjectId objId = doc.GetObjectId(bFaceMoniker.Id);
                if (doc.GetDefinition(objId) != null)
                    newFaceMonikers.Add(bFaceMoniker);
                else
                {
                    updated = true;
                    foreach (ObjectId objSurvivor in doc.GetExplicitSurvivorsOnly(objId))
                    {
                        IDefinition survivorDef = doc.GetDefinition(objSurvivor);
                        if (survivorDef != null)
                        {
                            if (junctionType == SheetMetalJunctionType.FullOverlap || junctionType == SheetMetalJunctionType.PartialOverlap || junctionType == SheetMetalJunctionType.NoOverlap)
                            {
                                var nominalFace = evalContext.GetEvaluation(survivorDef) as INominalFace;
                                if (nominalFace != null)
                                {
                                    foreach (var edge in nominalFace.Edges)
                                    {
                                        if (newFirstEdgeMonikers.Contains(edge.Moniker) || newSecondEdgeMonikers.Contains(edge.Moniker))
                                        {
                                            newFaceMonikers.Add(new BasicMoniker<INominalFace>(survivorDef));
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                                newFaceMonikers.Add(new BasicMoniker<INominalFace>(survivorDef));
                        }
                    }
                }
            }
            return updated;
        }

        /// <summary>
        /// Rejects the update when any of the three sets is empty and accepts it at once when each
        /// edge set holds exactly one moniker. Otherwise it resolves both edge sets, skipping
        /// unresolved and deleted edges, builds a chain from each, and passes when at least one of
        /// the two chain outputs is non-null.
        /// </summary>
        public bool IsNewEdgeMonikersAndNewFaceMonikersValid(IEvalContext evalContext, Set<IMoniker<INominalEdge>> newFirstEdgeMonikers, Set<IMoniker<INominalEdge>> newSecondEdgeMonikers, Set<IMoniker<INominalFace>> newFaceMonikers)
        {
            if (newFirstEdgeMonikers.Count == 0 || newSecondEdgeMonikers.Count == 0 || newFaceMonikers.Count == 0)
            {
                return false;
            }
            if (newFirstEdgeMonikers.Count == 1 && newSecondEdgeMonikers.Count == 1)
                return true;

            ICollection<INominalEdge> firstNominalEdges = new List<INominalEdge>();
            ICollection<INominalEdge> secondNominalEdges = new List<INominalEdge>();
            foreach (IMoniker<INominalEdge> firstEdgeMoniker in newFirstEdgeMonikers)
            {
                INominalEdge nominal = firstEdgeMoniker.Resolve(evalContext);

                // B042036 protect agains resolve of deleted objects.
                if (nominal != null && !nominal.IsDeleted)
                    firstNominalEdges.Add(nominal);
            }
            foreach (IMoniker<INominalEdge> secondEdgeMoniker in newSecondEdgeMonikers)
            {
                INominalEdge nominal = secondEdgeMoniker.Resolve(evalContext);
                // B042036 protect agains resolve of deleted objects.
                if (nominal != null && !nominal.IsDeleted)
                    secondNominalEdges.Add(nominal);
            }
            NominalEdgeChain chain;
            NominalEdgeChain chain2;
            // An edge set whose monikers all fail to resolve yields an empty list here, which is
            // still passed to CreateChains.
            CollectionHelper.TryGetSingleMember<NominalEdgeChain>(NominalEdgeChain.CreateChains(firstNominalEdges, false), out chain);
            CollectionHelper.TryGetSingleMember<NominalEdgeChain>(NominalEdgeChain.CreateChains(secondNominalEdges, false), out chain2);

            //B042036 only discard update because of edge monikers if both chains are null.
            return (chain != null || chain2 != null);
        }
        // [IMPORTANT] This sheet metal junction gets updated on DocumentUpdate in pre-pass phase. Hooking into post-pass is incorrectwith severe consequences
        public override bool Update()
        {
            // Update the monikers
            if (!base.Update())
                return false;

            // A false result from base.Update ends the update before any moniker is examined, so
            // the stored sets are untouched.
            IDocument doc = base.Document;
            Set<IMoniker<INominalEdge>> newFirstEdgeMonikers;
            Set<IMoniker<INominalEdge>> newSecondEdgeMonikers;
            // The non-short-circuit | makes both calls run, so both out sets are always assigned
            // and the second edge set is rebuilt even when the first already changed.
            bool updated = GetUpdatedEdgeMonikers(doc, this.firstEdgeMonikers, out newFirstEdgeMonikers) | GetUpdatedEdgeMonikers(doc, this.secondEdgeMonikers, out newSecondEdgeMonikers);
            Set<IMoniker<INominalFace>> newFaceMonikers;
            IEvalContext context = DocManager.Instance.GetContext(doc);
            // Again | forces the face pass to run, and it filters survivor faces against the
            // freshly computed edge sets rather than the stored ones.
            if (updated | GetUpdatedFaceMonikers(context, doc, newFirstEdgeMonikers, newSecondEdgeMonikers, this.Type, faceMonikers, out newFaceMonikers))
            {
                // On failure Update returns false without calling Backup or assigning, so the
                // definition keeps its previous monikers.
                if (!IsNewEdgeMonikersAndNewFaceMonikersValid(context, newFirstEdgeMonikers, newSecondEdgeMonikers, newFaceMonikers))
                {
                    return false;
                }
                // B042036 invalid edge monikers are already addressed. only backup if something changed.
                base.Backup();
                this.firstEdgeMonikers = newFirstEdgeMonikers;
                this.secondEdgeMonikers = newSecondEdgeMonikers;
                this.faceMonikers = newFaceMonikers;
            }
            // Also returns true when nothing needed replacing.
            return true;
        }

        public virtual void CopyContents(IDefinitionWithCopyContents other)
        {
            // A source of any other type is ignored without calling Backup.
            if (!(other is SheetMetalJunctionDef sMetJunctionDef)) return;
            // One Backup covers the whole copy, after which every field, including the override,
            // die width and bend steps, is taken from the source into new containers.
            base.Backup();
            this.firstEdgeMonikers = new Set<IMoniker<INominalEdge>>(sMetJunctionDef.firstEdgeMonikers);
            this.secondEdgeMonikers = new Set<IMoniker<INominalEdge>>(sMetJunctionDef.secondEdgeMonikers);
            this.faceMonikers = new Set<IMoniker<INominalFace>>(sMetJunctionDef.faceMonikers);
            this.type = sMetJunctionDef.type;
            this.junctionGap = sMetJunctionDef.junctionGap;
            this.overlapProportion = sMetJunctionDef.overlapProportion;
            this.overrideBendAllowance = sMetJunctionDef.overrideBendAllowance;
            this.veeDieWidth = sMetJunctionDef.veeDieWidth;
            this.overlapProportion = sMetJunctionDef.overlapProportion;
            this.bendStepList = new List<SheetMetalBendStep>(sMetJunctionDef.bendStepList);
            this.scaling = sMetJunctionDef.scaling;

        }

        /// <summary>
        /// Fields keep their initial values here; SetObjectData fills them later from the
        /// SheetMetalJunctionDef_v1 data.
        /// </summary>
        protected internal SheetMetalJunctionDef(IDeserializationProxy proxy) : base(proxy) { }

        private static readonly  DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

        #region Serialization

        /// <summary>
        /// Collections are written as arrays under fixed names, and SetType tags the stream so that
        /// reading goes through SheetMetalJunctionDef_v1, whose data SetObjectData consumes.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("firstEdgeMonikers", CollectionHelper.ToArray<IMoniker<INominalEdge>>(firstEdgeMonikers));
            info.AddValue("secondEdgeMonikers", CollectionHelper.ToArray<IMoniker<INominalEdge>>(secondEdgeMonikers));
            info.AddValue("faceMonikers", CollectionHelper.ToArray<IMoniker<INominalFace>>(faceMonikers));
            info.AddValue("type", type);
            info.AddValue("junctionGap", junctionGap);
            info.AddValue("overrideBendAllowance", overrideBendAllowance);
            info.AddValue("scaling", scaling);
            info.AddValue("veeDieWidth", veeDieWidth);
            info.AddValue("bendStepArray", CollectionHelper.ToArray<SheetMetalBendStep>(bendStepList));
            info.AddValue("overlapProportion", overlapProportion);
            DeserializationProxy.SetType(info, typeof(SheetMetalJunctionDef_v1));
        }

        /// <summary>
        /// Rebuilds the state from the SheetMetalJunctionDef_v1 data, with fallbacks for older
        /// fields.
        /// </summary>
        internal void SetObjectData(SheetMetalJunctionDef_v1 data)
        {
            this.firstEdgeMonikers = new Set<IMoniker<INominalEdge>>(data.firstEdgeMonikers);
            this.secondEdgeMonikers = new Set<IMoniker<INominalEdge>>(data.secondEdgeMonikers);
            this.faceMonikers = new Set<IMoniker<INominalFace>>(data.faceMonikers);
            // A single legacy edge is used only when the moniker set came back empty; if the set
            // has members, the legacy edge is ignored.
            if (data.firstEdge != null && this.firstEdgeMonikers.Count == 0)
            {
                this.firstEdgeMonikers = new Set<IMoniker<INominalEdge>>();
                this.firstEdgeMonikers.Add(data.firstEdge);
            }
            if (data.secondEdge != null && this.secondEdgeMonikers.Count == 0)
            {
                this.secondEdgeMonikers = new Set<IMoniker<INominalEdge>>();
                this.secondEdgeMonikers.Add(data.secondEdge);
            }
            this.type = data.type;
            this.junctionGap = data.junctionGap;
            this.overrideBendAllowance = data.overrideBendAllowance;
            this.scaling = data.scaling;
            this.veeDieWidth = data.veeDieWidth;
            this.bendStepList = new List<SheetMetalBendStep>(data.bendStepArray);

            // When no step array was stored but a positive step count was, default steps are
            // generated from the count; for example, an empty array with bendSteps 3 yields
            // CreateDefaultSteps(3). A null or zero count leaves the list empty.
            if (CollectionHelper.IsEmpty<SheetMetalBendStep>(data.bendStepArray) && data.bendSteps != null && data.bendSteps.Value > 0)
            {
                bendStepList = SheetMetalBendStep.CreateDefaultSteps(data.bendSteps.Value);
            }
            this.overlapProportion = data.overlapProportion;
        }

        #endregion

        // Properties
        public ICollection<IMoniker<INominalEdge>> FirstEdgeMonikers
        {
            get => this.firstEdgeMonikers;
            set
            {
                // A reference check: assigning the stored set itself is a no-op, but a different
                // collection with equal contents still triggers Backup and a copy.
                if (this.firstEdgeMonikers == value)
                    return;
                base.Backup();
                this.firstEdgeMonikers = new Set<IMoniker<INominalEdge>>(value);
            }
        }

        public ICollection<IMoniker<INominalEdge>> SecondEdgeMonikers
        {
            get => this.secondEdgeMonikers;
            set
            {
                if (this.secondEdgeMonikers == value)
                    return;
                base.Backup();
                this.secondEdgeMonikers = new Set<IMoniker<INominalEdge>>(value);
            }
        }

        /// <summary>
        /// Returns the stored set itself; ReplaceFaces is the member here that calls Backup before
        /// the face set changes.
        /// </summary>
        public ICollection<IMoniker<INominalFace>> Faces => this.faceMonikers;

        public void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
        {
            // Backs up and copies on every call, with no equality check.
            base.Backup();
            this.faceMonikers = new Set<IMoniker<INominalFace>>(faces);
        }

        public SheetMetalJunctionType Type
        {
            get => this.type;
            set
            {
                if (this.type == value)
                    return;
                base.Backup();
                this.type = value;
            }
        }

        public double? JunctionGap
        {
            get => this.junctionGap;
            set
            {
                // Lifted nullable equality: null compared with null counts as equal, so setting
                // null twice, or 2.0 twice, causes no Backup, while moving between null and a
                // value does.
                if (this.junctionGap == value)
                    return;
                base.Backup();
                this.junctionGap = value;
            }
        }

        public double? OverrideBendAllowance
        {
            get => this.overrideBendAllowance;
            set
            {
                if (this.overrideBendAllowance == value)
                    return;
                base.Backup();
                this.overrideBendAllowance = value;
            }
        }

        public double? VeeDieWidth
        {
            get => this.veeDieWidth;
            set
            {
                if (this.veeDieWidth == value)
                    return;
                base.Backup();
                this.veeDieWidth = value;
            }
        }

        public double? OverlapProportion
        {
            get => this.overlapProportion;
            set
            {
                if (this.overlapProportion == value)
                    return;
                base.Backup();
                this.overlapProportion = value;
            }
        }

        public IList<SheetMetalBendStep> BendSteps
        {
            // Callers get a read-only view; changes go through the setter, which copies the given
            // list.
            get => ListHelper.AsReadOnly<SheetMetalBendStep>(this.bendStepList);
            set
            {
                // Compares the incoming list with the stored reference; any other list is copied
                // after Backup.
                if (this.bendStepList == value)
                    return;
                base.Backup();
                this.bendStepList = new List<SheetMetalBendStep>(value);
            }
        }

        public SheetMetalScalingOptions Scaling
        {
            get => this.scaling;
            set
            {
                if (this.scaling == value)
                    return;
                // Like the other setters, Backup runs only after the equality check finds a
                // different value.
                this.Backup();
                this.scaling = value;
            }
        }
    }
}
