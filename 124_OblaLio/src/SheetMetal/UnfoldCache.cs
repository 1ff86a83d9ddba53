/*
 * Caches copies of unfolded bend bodies per folded bend face so that later unfold evaluations can
 * rebuild them instead of recomputing. UnfoldCache maps faces to BendCache entries, each holding a
 * shared BendBody plus the face definition's update and change state; an entry counts only while
 * both still match. A BendBody owns a cut-bend step body and, for partial states Zero and One,
 * step bodies with a transform. Each UnfoldedBendStepBody stores a modeler body copy in the
 * definition's bend cache and remembers which folded edges and faces its copy stands for.
 * SheetMetalBehaviorDef keeps sheet-metal parameters and their serialized form.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.SheetMetal
{
    public class UnfoldCache
    {
        /// <summary>
        /// Several faces can point at one BendBody, because CacheBendBodies gives every face of a
        /// group the same body; code that clears bodies therefore gathers them into a set first.
        /// </summary>
        private readonly Dictionary<INominalFace, BendCache> bends = new Dictionary<INominalFace, BendCache>();

        /// <summary>
        /// An entry whose face definition changed counts as a miss here but stays in the dictionary
        /// until CacheBendBodies or Clear removes it.
        /// </summary>
        private bool TryGetBend(INominalFace foldedBendFace, out BendCache bend)
        {
            return bends.TryGetValue(foldedBendFace, out bend) && bend.IsValid(foldedBendFace);
        }

        /// <summary>
        /// Succeeds only when the entry is current and its BendBody holds bodies for this exact
        /// state; otherwise the out value is a default pair.
        /// </summary>
        public bool TryGetBendStepBodies(INominalFace foldedBendFace, PartialBendState bendState, out Pair<Matrix, IList<UnfoldedBendStepBody>> cachedUnfoldedBends)
        {
            if (TryGetBend(foldedBendFace, out BendCache bend))
            {
                return bend.BendBody.GetStepBodies(bendState, out cachedUnfoldedBends);
            }
            cachedUnfoldedBends = new Pair<Matrix, IList<UnfoldedBendStepBody>>();
            return false;
        }

        /// <summary>
        /// Returns true for any current entry, so the out body can still be null when copying the
        /// cut-bend body yielded nothing.
        /// </summary>
        public bool TryGetCutBend(INominalFace foldedBendFace, out UnfoldedBendStepBody cutBendBody)
        {
            cutBendBody = null;
            if (!TryGetBend(foldedBendFace, out BendCache bend))
            {
                return false;
            }
            cutBendBody = bend.BendBody.CutBendBody;
            return true;
        }

        /// <summary>
        /// Distinct bodies are collected first so each shared BendBody releases its cached modeler
        /// data once before the whole dictionary is emptied.
        /// </summary>
        public void Clear(ISheetMetalUnfoldInfo unfoldInfo)
        {
            var bendSet = new Set<BendBody>();
            foreach (var cached in bends.Values)
            {
                bendSet.Add(cached.BendBody);
            }
            foreach (var bend in bendSet)
            {
                bend.Clear(unfoldInfo);
            }
            bends.Clear();
        }

        /// <summary>
        /// Replaces the entries of a group of folded bend faces with one shared BendBody, removing
        /// each face's old entry and releasing stale bodies. One distinct current body is updated
        /// and reused. Two or more current bodies are all released, and the first is reused anyway.
        /// No current body means a new one is built.
        /// </summary>
        public void CacheBendBodies(ISheetMetalUnfoldInfo unfoldInfo,
            ICollection<INominalFace> foldedBendFaces,
            INominalEdge refNomEdge,
            PartialBendState bendState,
            Matrix bendTrans, IList<INominalEdge> flatRefEdges)
        {
            Set<BendBody> bendBodiesToClear = new Set<BendBody>();
            Set<BendBody> bendBodiesToReuse = new Set<BendBody>();
            foreach (INominalFace foldedBendFace in foldedBendFaces)
            {
                if (bends.TryGetValue(foldedBendFace, out BendCache cachedFoldedBend))
                {
                    // A body can end up in both sets when it is stale for one face and current for
                    // another; it is then released and still reused below.
                    if (cachedFoldedBend.IsValid(foldedBendFace))
                    {
                        bendBodiesToReuse.Add(cachedFoldedBend.BendBody);
                    }
                    else
                    {
                        bendBodiesToClear.Add(cachedFoldedBend.BendBody);
                    }
                    // Every old entry is removed, current or not, so the Add calls at the end do
                    // not meet an existing key.
                    bends.Remove(foldedBendFace);
                }
            }
            foreach (BendBody body in bendBodiesToClear)
            {
                body.Clear(unfoldInfo);
            }
            // Example: faces A and B map to current bodies X and Y. Both are released, and the
            // first member of the set is then reused with fresh data, so no second body keeps
            // cached data alive.
            if (bendBodiesToReuse.Count > 1)
            {
                foreach (BendBody body in bendBodiesToReuse)
                {
                    body.Clear(unfoldInfo);
                }
            }
            BendBody newBendBody;
            if (bendBodiesToReuse.Count == 0)
            {
                newBendBody = new BendBody(unfoldInfo, refNomEdge, bendState, bendTrans, flatRefEdges);
            }
            else
            {
                newBendBody = bendBodiesToReuse.GetFirstMember();
                // After Clear the reused body has no cut body and no state entries, so the update
                // only builds new data.
                newBendBody.UpdateBendBodies(unfoldInfo, refNomEdge, bendState, bendTrans, flatRefEdges);
            }
            // Each face gets its own snapshot of its definition's state, while all of them share
            // the same BendBody.
            foreach (INominalFace foldedBendFace in foldedBendFaces)
            {
                BendCache newCachedFoldedBend = new BendCache(foldedBendFace, newBendBody);
                bends.Add(foldedBendFace, newCachedFoldedBend);
            }
        }
    }

    /// <summary>
    /// Records a face definition's update and change state when cached, so later checks can tell
    /// whether that face changed since.
    /// </summary>
    public class BendCache
    {
        private readonly Pair<ObjectId, ChangeState> refFaceState;
        private readonly BendBody bendBody; 

        public BendCache(INominalFace bendFace, BendBody bend)
        {
            INominalFaceDef faceDef = bendFace.Definition;
            refFaceState = new Pair<ObjectId, ChangeState>(faceDef.UpdateState, faceDef.ChangeState);
            bendBody = bend;
        }

        /// <summary>
        /// Current only when both the update state and the change state still equal the values
        /// taken in the constructor.
        /// </summary>
        public bool IsValid(INominalFace refNomFace)
        {
            INominalFaceDef faceDef = refNomFace.Definition;
            if (faceDef.UpdateState != refFaceState.First)
            {
                return false;
            }
            if (faceDef.ChangeState != refFaceState.Second)
            {
                return false;
            }
            return true;
        }

        public BendBody BendBody => bendBody;
    }

    /// <summary>
    /// Owns the cached step bodies of one bend: a cut-bend body copied from the reference edge's
    /// body and, per partial bend state, a transform with the step bodies copied from the flat
    /// reference edges.
    /// </summary>
    public class BendBody 
    {
        public UnfoldedBendStepBody CutBendBody { get; private set; }
        private readonly Dictionary<PartialBendState, Pair<Matrix, IList<UnfoldedBendStepBody>>> stateBodies =
            new Dictionary<PartialBendState, Pair<Matrix, IList<UnfoldedBendStepBody>>>();
        public BendBody(ISheetMetalUnfoldInfo unfoldInfo,
            INominalEdge refNomEdge,
            PartialBendState bendState,
            Matrix bendTrans,
            IList<INominalEdge> flatRefEdges)
        {
            // CutBendBody is null when the copy fails, and the constructor still continues with
            // the state bodies.
            CutBendBody = UnfoldedBendStepBody.Create(
                unfoldInfo,
                refNomEdge.Parent,
                refNomEdge);

            // Only states Zero and One get an entry; for any other state GetStepBodies later
            // returns false.
            if (bendState == PartialBendState.Zero || bendState == PartialBendState.One)
            {
                List<UnfoldedBendStepBody> refBodies = new List<UnfoldedBendStepBody>();
                foreach (INominalEdge flatRefEdge in flatRefEdges)
                {
                    INominalBody flatBody = flatRefEdge.Parent;
                    UnfoldedBendStepBody cachedFoldedBend = UnfoldedBendStepBody.Create(
                        unfoldInfo,
                        flatBody,
                        flatRefEdge);
                    // When one copy fails, the copies made so far are released and nothing is
                    // stored for this state, while CutBendBody is kept.
                    if (cachedFoldedBend == null)
                    {
                        foreach (UnfoldedBendStepBody body in refBodies)
                        {
                            body.DeleteUnmanagedData(unfoldInfo);
                        }
                        return;
                    }
                    refBodies.Add(cachedFoldedBend);
                }
                stateBodies.Add(bendState, new Pair<Matrix, IList<UnfoldedBendStepBody>>(bendTrans, refBodies));
            }
        }

        /// <summary>
        /// Rebuilds the cut body and the entry for the given state, releasing the previous ones
        /// first; entries for other states are left as they are.
        /// </summary>
        public void UpdateBendBodies(ISheetMetalUnfoldInfo unfoldInfo,
            INominalEdge refNomEdge,
            PartialBendState bendState,
            Matrix bendTrans,
            IList<INominalEdge> flatRefEdges)
        {
            CutBendBody?.DeleteUnmanagedData(unfoldInfo);

            CutBendBody = UnfoldedBendStepBody.Create(
                unfoldInfo,
                refNomEdge.Parent,
                refNomEdge);

            // The old entry must be removed because the Add further down would otherwise meet a
            // duplicate key.
            if (stateBodies.TryGetValue(bendState, out Pair<Matrix, IList<UnfoldedBendStepBody>> bodies))
            {
                foreach (UnfoldedBendStepBody body in bodies.Second)
                {
                    body.DeleteUnmanagedData(unfoldInfo);
                }
                stateBodies.Remove(bendState);
            }

            if (bendState == PartialBendState.Zero || bendState == PartialBendState.One)
            {
                List<UnfoldedBendStepBody> refBodies = new List<UnfoldedBendStepBody>();
                foreach (INominalEdge flatRefEdge in flatRefEdges)
                {
                    INominalBody flatBody = flatRefEdge.Parent;
                    UnfoldedBendStepBody cachedFoldedBend = UnfoldedBendStepBody.Create(
                        unfoldInfo,
                        flatBody,
                        flatRefEdge);
                    if (cachedFoldedBend == null)
                    {
                        foreach (UnfoldedBendStepBody body in refBodies)
                        {
                            body.DeleteUnmanagedData(unfoldInfo);
                        }
                        return;
                    }
                    refBodies.Add(cachedFoldedBend);
                }
                stateBodies.Add(bendState, new Pair<Matrix, IList<UnfoldedBendStepBody>>(bendTrans, refBodies));
            }
        }

        public bool GetStepBodies(PartialBendState bendState, out Pair<Matrix, IList<UnfoldedBendStepBody>> stepBodies)
        {
            return stateBodies.TryGetValue(bendState, out stepBodies);
        }

        public void Clear(ISheetMetalUnfoldInfo unfoldInfo)
        {
            // A null CutBendBody is skipped, so Clear may run twice on the same body without an
            // update in between.
            CutBendBody?.DeleteUnmanagedData(unfoldInfo);
            CutBendBody = null;
            // Every state's step bodies are released before the dictionary is emptied, so none of
            // this bend's copies stays registered in the definition.
            foreach (var item in stateBodies.Values)
            {
                foreach (var body in item.Second)
                {
                    body.DeleteUnmanagedData(unfoldInfo);
                }
            }
            stateBodies.Clear();
        }
    }

    // Saved per SM body and recreated as NominalBody per eval
    public class UnfoldedBendStepBody 
    {
        /// <summary>
        /// Key under which the copied modeler body sits in the definition's bend cache; each
        /// rebuild takes a fresh copy of that stored body, which itself stays unchanged.
        /// </summary>
        private readonly Key<ISolidBody> bodyKey;
        /// <summary>
        /// The copy's counterpart of the reference edge, used during rebuilds to find the matching
        /// new nominal edge.
        /// </summary>
        private readonly IEdge refEdge;

        // maps copy edges/faces to original edges/faces
        private readonly IDictionary<IEdge, INominalEdge> modEdgeToNomEdge =
            new Dictionary<IEdge, INominalEdge>();
        private readonly IDictionary<IFace, INominalFace> modFaceToNomFace =
            new Dictionary<IFace, INominalFace>();


        /// <summary>
        /// Registers the copy in the bend cache and records, for each edge and face of the step
        /// body, the folded nominal entity the unfold info maps it to, keyed by its counterpart in
        /// the copy. Only the first folded match is kept, and entities without one are not
        /// recorded.
        /// </summary>
        private UnfoldedBendStepBody(ISheetMetalUnfoldInfo unfoldInfo,
            INominalBody stepNomBody,
            CopyTracker copyTracker,
            ISolidBody copyBody,
            INominalEdge refNomEdge)
        {
            bodyKey = copyBody.Key;
            unfoldInfo.Definition.AddBendCache(bodyKey, copyBody);

            foreach (INominalEdge nomEdge in stepNomBody.Edges)
            {
                IEdge newEdge = copyTracker.GetNewEdge(nomEdge.ModelerEdge);

                ICollection<INominalEdge> foldedNomEdges = unfoldInfo.GetFoldedNominalEdges(nomEdge);
                if (foldedNomEdges.Count != 0)
                {
                    modEdgeToNomEdge.Add(newEdge, foldedNomEdges.GetFirstMember());
                }
            }

            foreach (INominalFace nomFace in stepNomBody.Faces)
            {
                IFace newFace = copyTracker.GetNewFace(nomFace.ModelerFace);

                ICollection<INominalFace> foldedNomFaces = unfoldInfo.GetFoldedNominalFaces(nomFace);
                if (foldedNomFaces.Count != 0)
                {
                    modFaceToNomFace.Add(newFace, foldedNomFaces.GetFirstMember());
                }
            }

            refEdge = copyTracker.GetNewEdge(refNomEdge.ModelerEdge);
        }
        
        /// <summary>
        /// Returns null when copying the modeler body yields null, in which case nothing is added
        /// to the bend cache.
        /// </summary>
        public static UnfoldedBendStepBody Create(ISheetMetalUnfoldInfo unfoldInfo,
            INominalBody stepNomBody, INominalEdge refNomEdge)
        {
            CopyTracker copyTracker = new CopyTracker();
            ISolidBody copyBody = stepNomBody.Form.Body.Copy(copyTracker);
            if (copyBody != null)
            {
                return new UnfoldedBendStepBody(unfoldInfo, stepNomBody, copyTracker, copyBody, refNomEdge);
            }
            return null;
        }

        /// <summary>
        /// True only while the copy's reference edge exists and is not deleted.
        /// </summary>
        public bool IsValid()
        {
            return refEdge != null && !refEdge.IsDeleted;
        }

        public void DeleteUnmanagedData(ISheetMetalUnfoldInfo unfoldInfo)
        {
            // remove from bend cache if needed
            unfoldInfo.Definition.RemoveBendCache(bodyKey);
        }

        /// <summary>
        /// Builds a complete nominal body from a fresh copy of the stored body and adds unfold-info
        /// mappings from its faces and edges to the recorded folded ones. Returns null, with
        /// refNomEdge null, once the key is gone from the bend cache, for example after
        /// DeleteUnmanagedData.
        /// </summary>
        public INominalBody CreateBendNomBody(ISheetMetalUnfoldInfo unfoldInfo, INominalBody refNomBody, out INominalEdge refNomEdge)
        {
            refNomEdge = null;
            if (!unfoldInfo.Definition.BendCache.TryGetValue(bodyKey, out ISolidBody copyBody))
            {
                return null;
            }

            CopyTracker copyTracker = new CopyTracker();
            // create nominal body from cached modeler body
            ISolidBody bendModBody = copyBody.Copy(copyTracker);
            INominalBody bendNomBody = NominalBody.CreateComplete(unfoldInfo.Parent, bendModBody, refNomBody);

            // map faces for lookups
            foreach(INominalFace nomFace in bendNomBody.Faces)
            {
                // The trace is original step face, then stored copy face (the dictionary key),
                // then fresh copy face; GetOldFace steps back from the fresh face to the key.
                IFace modFace = copyTracker.GetOldFace(nomFace.ModelerFace);
                // Folded faces deleted since caching are skipped, so no mapping points at a
                // deleted face.
                if (modFaceToNomFace.TryGetValue(modFace, out INominalFace nomFold) && nomFold != null && !nomFold.IsDeleted)
                {
                    unfoldInfo.AddMapping(nomFace, nomFold);
                }
            }

            // map edges for lookups and find ref edge
            foreach (INominalEdge nomEdge in bendNomBody.Edges)
            {
                IEdge modEdge = copyTracker.GetOldEdge(nomEdge.ModelerEdge);

                // refNomEdge stays null when no edge of the fresh copy traces back to the stored
                // reference edge.
                if (modEdge == refEdge)
                {
                    refNomEdge = nomEdge;
                }

                if (modEdgeToNomEdge.TryGetValue(modEdge, out INominalEdge nomFolds) && nomFolds != null && !nomFolds.IsDeleted)
                {
                    unfoldInfo.AddMapping(nomEdge, nomFolds);
                }
            }

            return bendNomBody;
        }

        /// <summary>
        /// Rebuilds like CreateBendNomBody but with NominalBody.Create and no reference body.
        /// Mappings go into the caller's folded-to-copied face and edge maps, keyed by the folded
        /// entity, instead of into the unfold info.
        /// </summary>
        public INominalBody CreateCutBendNomBody(ISheetMetalUnfoldInfo unfoldInfo, FoldedBodyToUnfoldedBodyFaceMap foldedToCopiedFaceMap, TwoWayDictionary<INominalEdge, INominalEdge> foldedToCopiedEdgeMap)
        {
            if (!unfoldInfo.Definition.BendCache.TryGetValue(bodyKey, out ISolidBody copyBody))
            {
                return null;
            }

            CopyTracker copyTracker = new CopyTracker();
            // create nominal body from cached modeler body
            ISolidBody bendModBody = copyBody.Copy(copyTracker);
            INominalBody bendNomBody = NominalBody.Create(unfoldInfo.Parent, bendModBody);

            // map faces for lookups
            foreach (INominalFace nomFace in bendNomBody.Faces)
            {
                IFace modFace = copyTracker.GetOldFace(nomFace.ModelerFace);
                if (modFaceToNomFace.TryGetValue(modFace, out INominalFace nomFold) && nomFold != null && !nomFold.IsDeleted)
                {
                    foldedToCopiedFaceMap.Add(nomFold, nomFace);
                }
            }

            // map edges for lookups
            foreach (INominalEdge nomEdge in bendNomBody.Edges)
            {
                IEdge modEdge = copyTracker.GetOldEdge(nomEdge.ModelerEdge);

                if (modEdgeToNomEdge.TryGetValue(modEdge, out INominalEdge nomFold) && nomFold != null && !nomFold.IsDeleted)
                {
                    foldedToCopiedEdgeMap.Add(nomFold, nomEdge);
                }
            }

            return bendNomBody;
        }
    }

	/// <summary>
	/// Serializable definition of sheet-metal parameters. The setters skip unchanged values and
	/// call Backup before storing a new one, with FlattenFormType as the exception. Evaluation
	/// produces a SheetMetalBehavior.
	/// </summary>
	[Serializable]
	public class SheetMetalBehaviorDef : Definition, ISheetMetalBehaviorDef
	{
		double thickness;
		ValueDefinition innerRadiusDefinition;
		ExtensibleEnum<KFactorType> kFactorType;
		double kFactor;
		string bendTable;
        ExtensibleEnum<FlattenFormType> flattenFormType;

		public SheetMetalBehaviorDef(IDefinition parent, double thickness, ValueDefinition innerRadiusDefinition, KFactorType kFactorType, double kFactor, string bendTable, FlattenFormType flattenFormType) : 
			base(parent)
		{
			this.thickness = thickness;
			this.innerRadiusDefinition = innerRadiusDefinition;
			this.kFactorType = kFactorType;
			this.kFactor = kFactor;
			this.bendTable = bendTable;
            this.flattenFormType = flattenFormType;
		}

        /// <summary>
        /// innerRadiusDefinition is a struct, so the clone gets its own copy of value and type.
        /// </summary>
        protected SheetMetalBehaviorDef(SheetMetalBehaviorDef other) : base(other)
        {
            this.thickness = other.thickness;
            this.innerRadiusDefinition = other.innerRadiusDefinition;
            this.kFactorType = other.kFactorType;
            this.kFactor = other.kFactor;
            this.bendTable = other.bendTable;
            this.flattenFormType = other.FlattenFormType;
        }

		/// <summary>
		/// The cast holds for evaluations made by CreateEvaluation, which always returns a
		/// SheetMetalBehavior.
		/// </summary>
		public new ISheetMetalBehavior GetEvaluation(IEvalContext context)
		{
			return (ISheetMetalBehavior)base.GetEvaluation(context);
		}

		sealed public override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new SheetMetalBehavior(context, this);
		}
        sealed public override IDefinition Clone()
        {
            return new SheetMetalBehaviorDef(this);
        }
        #region Serialization
        /// <summary>
        /// The body assigns no fields; they keep their defaults until SetObjectData fills them.
        /// </summary>
        protected internal SheetMetalBehaviorDef(IDeserializationProxy proxy) : base(proxy)
        { }

        /// <summary>
        /// The inner radius is always written as an absolute length, with a scaling flag recording
        /// how it was given. Example: thickness 2 and relative value 1.5 write innerRadius 3 with
        /// ScaleToThickness. An absolute value is written as is with None. The stored type is then
        /// set to SheetMetalBehaviorDef_v1.
        /// </summary>
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("thickness", thickness);
            if (innerRadiusDefinition.Type == ValueDefinition.ValueType.Relative)
            {
                ExtensibleEnum<SheetMetalScalingOptions> scaling = SheetMetalScalingOptions.ScaleToThickness;
                double innerRaidus = innerRadiusDefinition.Value * thickness;
                info.AddValue("innerRadius", innerRaidus);
                info.AddValue("innerRadiusScaling", scaling);
            }
            else
            {
                ExtensibleEnum<SheetMetalScalingOptions> scaling = SheetMetalScalingOptions.None;
                info.AddValue("innerRadius", innerRadiusDefinition.Value);
                info.AddValue("innerRadiusScaling", scaling);
            }
            info.AddValue("kFactorType", kFactorType);
            info.AddValue("kFactor", kFactor);
            info.AddValue("bendTable", bendTable);
            info.AddValue("flattenFormType", flattenFormType);
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.SheetMetalBehaviorDef_v1));
        }

        /// <summary>
        /// Reverses GetObjectData. Thickness is assigned first because a scaled radius is divided
        /// by it: 3 / 2 gives relative 1.5 again. Writing Value and Type directly changes the field
        /// because innerRadiusDefinition is a struct field, not a property.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.SheetMetalBehaviorDef_v1 data)
        {
            thickness = data.thickness;
            if (data.innerRadiusScaling == SheetMetalScalingOptions.ScaleToThickness)
            {
                innerRadiusDefinition.Value = data.innerRadius / thickness;
                innerRadiusDefinition.Type = ValueDefinition.ValueType.Relative;
            }
            else
            {
                innerRadiusDefinition.Value = data.innerRadius;
                innerRadiusDefinition.Type = ValueDefinition.ValueType.Absolute;
            }
            kFactorType = data.kFactorType;
            kFactor = data.kFactor;
            bendTable = data.bendTable;
            flattenFormType = data.flattenFormType;
        }
        #endregion

        #region Thickness

        /// <summary>
        /// Changing thickness leaves a relative radius as the same ratio, so the effective radius
        /// (ratio times thickness) changes with it.
        /// </summary>
        public double Thickness
        {
            get { return thickness; }
            set 
            {
                if (this.thickness == value)
                {
                    return;
                }
                Backup();
                thickness = value; 
            }
        }

        #endregion

        #region Radius

        public ValueDefinition InnerRadiusDefinition
        {
            get { return innerRadiusDefinition; }
            set
            {
                // ValueDefinition uses the default struct Equals, which compares Value and Type
                // field by field.
                if (this.innerRadiusDefinition.Equals(value))
                {
                    return;
                }
                Backup();
                innerRadiusDefinition = value;
            }
        }
        #endregion

        #region Kfactor

        public KFactorType KFactorType
        {
            get { return (KFactorType)kFactorType; }
            set 
            {
                if (this.kFactorType == value)
                {
                    return;
                }
                Backup();
                kFactorType = value;
            }
        }

        public double KFactor
        {
            get { return kFactor; }
            set 
            {
                if (this.kFactor == value)
                {
                    return;
                }
                Backup();
                kFactor = value; 
            }
        }
        #endregion

        #region BendTable

        public string BendTable
        {
            get { return bendTable; }
            set 
            {
                if (this.bendTable == value)
                {
                    return;
                }
                Backup();
                bendTable = value; 
            }
        }
        #endregion

        /// <summary>
        /// Unlike the other setters, this one calls Backup even when the value is unchanged.
        /// </summary>
        public FlattenFormType FlattenFormType
        {
            get { return (FlattenFormType)flattenFormType; }
            set
            {
                Backup();
                flattenFormType = value;
            }
        }
	}

    /// <summary>
    /// Value is a length when Type is Absolute and a multiple of the thickness when Relative, as
    /// the serialization code converts it.
    /// </summary>
    public struct ValueDefinition
    {
        public double Value;
        public ValueType Type;
        public ValueDefinition(double value, ValueType type)
        {
            Value = value;
            Type = type;
        }
        public enum ValueType
        {
            Absolute,
            Relative,
            // A bend radius given as a ratio of the thickness (the settings' inner bend radius ratio).
            Ratio = Relative
        }
    }
}
