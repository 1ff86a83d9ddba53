/*
 * Tracks the modeler faces and edges that are created and deleted around an operation on a nominal
 * body, and tries to give new topology the nominal labels that older topology held. Before the
 * operation, Prepare stores a location for each edge label. While tracking runs, deleted topology
 * has its labels deleted recoverably and recorded by modeler key, and SetRelation builds a
 * child-to-parent key map. Apply matches each created face through that key map and each created
 * edge by comparing stored locations, recovering or swapping labels, and then pairs split
 * fragments with merge groups. The OnPrepare and OnApply hooks snapshot and restore the working
 * collections, so each apply starts from a copy of the prepared state. Complete or Dispose resets
 * leftover labels and clears the collections.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using OblaLio.Collections;
    using OblaLio.Modeler;

    /// <summary>
    /// Each reuse of a label is recorded in usedFaceLabels or usedEdgeLabels, and the lookups in
    /// this class consult those sets so one label is not handed to two new entities in the same
    /// pass.
    /// </summary>
    public class ReusableLabelTracker : BodyTracker, IReusableLabelTracker, ISplitFaceTracker, IMergeFaceTracker, ICreateFaceTracker, IDeleteFaceTracker, IChangeFaceTracker, ISplitEdgeTracker, IMergeEdgeTracker, ICreateEdgeTracker, IDeleteEdgeTracker, IChangeEdgeTracker, ICloneable<IReusableLabelTracker>, ICloneable
    {
        public static Flag DumpIt = new Flag(false);

        /// <summary>
        /// Target body: its Form builds edge locations, its Context is updated after matching, and
        /// edge cleanup is skipped once it is deleted.
        /// </summary>
        private readonly INominalBody nomBody;

        /// <summary>
        /// Passes allowDisjoint as false to the base tracker.
        /// </summary>
        public ReusableLabelTracker(INominalBody targetBody, params INominalBody[] toolBodies)
            : base(false, targetBody, toolBodies)
        {
            this.nomBody = targetBody;
        }

        /// <summary>
        /// Lets the caller choose allowDisjoint; Clone uses this overload with true.
        /// </summary>
        public ReusableLabelTracker(bool allowDisjoint, INominalBody targetBody, params INominalBody[] toolBodies)
            : base(allowDisjoint, targetBody, toolBodies)
        {
            this.nomBody = targetBody;
        }

        /// <summary>
        /// Disposal runs Complete, so a using block resets unused labels and empties the working
        /// and prepared collections.
        /// </summary>
        public void Dispose()
        {
            Complete();
        }

        /// <summary>
        /// Starts a prepare pass from empty state, dropping both the working and the prepared
        /// collections.
        /// </summary>
        public void OnPrepareStart()
        {
            this.ClearArrays();
        }

        /// <summary>
        /// Moves the state gathered during prepare into the prepared snapshot and empties the
        /// working collections, so tracking between prepare and apply starts blank.
        /// storedLocations, edges and faces are not part of the snapshot and carry over unchanged.
        /// </summary>
        public void OnPrepareEnd()
        {
            preparedTopolMap = new Dictionary<Key<ITopology>, Key<ITopology>>(this.topolMap);
            this.topolMap.Clear();
            preparedFaceLabels = new Association<Key<ITopology>, INominalFace>(this.faceLabels);
            this.faceLabels.Clear();
            preparedUsedFaceLabels = new Set<INominalFace>(this.usedFaceLabels);
            this.usedFaceLabels.Clear();
            preparedFaceRecoveryData = new Dictionary<INominalFace, RecoveryData>(this.faceRecoveryData);
            this.faceRecoveryData.Clear();
            preparedEdgeLabels = new Association<Key<ITopology>, INominalEdge>(this.edgeLabels);
            this.edgeLabels.Clear();
            preparedUsedEdgeLabels = new Set<INominalEdge>(this.usedEdgeLabels);
            this.usedEdgeLabels.Clear();
            preparedEdgeRecoveryData = new Dictionary<INominalEdge, RecoveryData>(this.edgeRecoveryData);
            this.edgeRecoveryData.Clear();
        }

        /// <summary>
        /// Rebuilds the working collections from copies of the prepared snapshot and leaves the
        /// snapshot intact, so a second apply starts from the same prepared state even if an
        /// earlier apply consumed labels.
        /// </summary>
        public void OnApplyStart()
        {
            //
            // Used in TryUseOldLabel
            //
            this.topolMap = new Dictionary<Key<ITopology>, Key<ITopology>>(preparedTopolMap);
            this.faceLabels = new Association<Key<ITopology>, INominalFace>(preparedFaceLabels);
            this.usedFaceLabels = new Set<INominalFace>(preparedUsedFaceLabels);
            this.faceRecoveryData = new Dictionary<INominalFace, RecoveryData>(preparedFaceRecoveryData);
            this.edgeLabels = new Association<Key<ITopology>, INominalEdge>(preparedEdgeLabels);
            this.usedEdgeLabels = new Set<INominalEdge>(preparedUsedEdgeLabels);
            this.edgeRecoveryData = new Dictionary<INominalEdge, RecoveryData>(preparedEdgeRecoveryData);
        }

        /// <summary>
        /// Ends an apply: labels that were not reused lose their recovery data, and edge labels are
        /// also deleted or relabeled by ResetEdgeLabels, before every working collection is
        /// emptied; the prepared snapshot is kept.
        /// </summary>
        public void OnApplyEnd()
        {
            this.topolMap.Clear();
            // Values are copied first because ResetFaceLabels removes entries from faceLabels
            // while it loops.
            this.ResetFaceLabels(CollectionHelper.Copy(this.faceLabels.Values));
            this.faceLabels.Clear();
            this.usedFaceLabels.Clear();
            this.faceRecoveryData.Clear();
            this.ResetEdgeLabels(CollectionHelper.Copy(this.edgeLabels.Values));
            this.edgeLabels.Clear();
            this.usedEdgeLabels.Clear();
            this.edgeRecoveryData.Clear();
        }

        /// <summary>
        /// Records where the edge's label sits now, so TryUseOldLabel can compare it with edges
        /// created later.
        /// </summary>
        public void Prepare(IEdge edge)
        {
            this.StoreLocation(edge);
        }

        /// <summary>
        /// Maps the modeler face key to each live label whose modeler face still exists; null or
        /// deleted labels and labels without a live face are skipped, so only faces that can later
        /// be resolved by key are recorded.
        /// </summary>
        public void StoreFaceLabels(ICollection<INominalFace> nomFaces)
        {
            foreach (INominalFace nomFace in nomFaces)
            {
                if (nomFace != null && !nomFace.IsDeleted)
                {
                    IFace face = nomFace.ModelerFace;
                    if (face != null && !face.IsDeleted)
                    {
                        this.faceLabels.Add(face.Key, nomFace);
                    }
                }
            }
        }

        /// <summary>
        /// Edge counterpart of StoreFaceLabels, filling edgeLabels by modeler edge key.
        /// </summary>
        private void StoreEdgeLabels(ICollection<INominalEdge> nomEdges)
        {
            foreach (INominalEdge nomEdge in nomEdges)
            {
                if (nomEdge != null && !nomEdge.IsDeleted)
                {
                    IEdge edge = nomEdge.ModelerEdge;
                    if (edge != null && !edge.IsDeleted)
                    {
                        this.edgeLabels.Add(edge.Key, nomEdge);
                    }
                }
            }
        }

        /// <summary>
        /// Marks the label as taken, so TryFindBestMatch and AssignEdgeLabel pass over it while it
        /// is live.
        /// </summary>
        public void AddUsedEdgeLable(INominalEdge nomEdge)
        {
            this.usedEdgeLabels.Add(nomEdge);
        }

        public void SetRelation(ITopology child, ITopology parent)
        {
            this.SetRelation(child, false, parent);
        }

        /// <summary>
        /// A later call for the same child key replaces the earlier parent. With negtiveChildKey
        /// the entry is stored under the negated value, e.g. child key 7 becomes -7, which
        /// ContainsChild and walks starting from a plain key never reach; a walk only arrives at -7
        /// through a parent stored as -7.
        /// </summary>
        public void SetRelation(ITopology child, bool negtiveChildKey, ITopology parent)
        {
            Key<ITopology> childKey = child.Key;
            if (negtiveChildKey)
                childKey = new Key<ITopology>(-childKey.Value, childKey.Modeler);
            if (this.topolMap.ContainsKey(childKey))
                this.topolMap.Remove(childKey);
            this.topolMap.Add(childKey, parent.Key);
        }

        /// <summary>
        /// Negates the parent value instead, e.g. parent key 3 is stored as -3; GetOriginatingTopol
        /// drops the sign of the final key, but the walk only continues past -3 if an entry was
        /// stored under the negated child key -3.
        /// </summary>
        public void SetRelation(ITopology child, ITopology parent, bool negtiveParentKey)
        {
            Key<ITopology> childKey = child.Key;
            if (this.topolMap.ContainsKey(childKey))
                this.topolMap.Remove(childKey);
            Key<ITopology> parentKey = parent.Key;
            if (negtiveParentKey)
                parentKey = new Key<ITopology>(-parentKey.Value, parentKey.Modeler);
            this.topolMap.Add(childKey, parentKey);
        }

        /// <summary>
        /// Looks only for the plain child key, not for one stored negated.
        /// </summary>
        public bool ContainsChild(ITopology child)
        {
            Key<ITopology> childKey = child.Key;
            return this.topolMap.ContainsKey(childKey);
        }

        //
        // Matches old and new labels
        //
        public void Apply(ICollection<Set<INominalEdge>> mergedEdgeGroups = null)
        {
            // Faces go through the topolMap chains and edges through stored locations; only live
            // entities whose body the base tracker maps to a nominal body are tried. Live split
            // fragments are skipped by the edge TryUseOldLabel and handled afterwards by
            // MatchSplitEdgesWithMergingInfo, which then sees the labels already reused here as
            // used.
            foreach (IFace modelerFace in this.faces)
            {
                if (!modelerFace.IsDeleted && this.modelerBodyToNominalBody.ContainsKey(modelerFace.Body))
                {
                    this.TryUseOldLabel(this.nomBody, modelerFace);
                }
            }
            foreach (IEdge modelerEdge in this.edges)
            {
                if (!modelerEdge.IsDeleted && this.modelerBodyToNominalBody.ContainsKey(modelerEdge.Body))
                {
                    this.TryUseOldLabel(this.nomBody, modelerEdge);
                }
            }
            this.MatchSplitEdgesWithMergingInfo(this.nomBody, mergedEdgeGroups);
            // The context is updated once, after all relabeling, passing false.
            this.nomBody.Context.Update(false);
        }

        //
        // Removes recovery data if already deleted
        //
        public void Complete()
        {
            // Both cleanups read the label maps, and the edge cleanup also reads storedLocations,
            // so they run before ClearArrays empties the label maps.
            this.CleanupEdgeLabels();
            this.CleanupFaceLabels();
            this.ClearArrays();
        }

        [Conditional("DEBUG_REUSABLE_TRACKER")]

        private void DebugDumpStoredLocations()
        {
        }

        [Conditional("DEBUG_REUSABLE_TRACKER")]
        private void ExtendedDebugWriteLine(SafeDeferredStringFormat format)
        {
            if (format == null)
                return;
            try
            {
                string x = format.ToString();
                //
                // For debugging
                //
            }
            catch (Exception)
            {

            }
        }

        //
        // Note: Compares stored locations to the new modeler edge.
        //
        private bool TryFindBestMatch(
            INominalBody targetBody,
            INominalEdge nomEdge,
            IEdge edge,
            Dictionary<INominalEdge, EdgeLocation> locations,
            bool needCompatible,
            out INominalEdge matchedNomEdge,
            out EdgeLocation matchedLocation)
        {
            matchedNomEdge = null;
            matchedLocation = null;

            // The new edge's location is built once and then scored against every stored location.
            // IsCompatible always sets threshold through its out parameter, so a candidate that
            // fails the check still has a score.
            EdgeLocation otherInfo = EdgeLocation.Create(targetBody.Form, edge, false);
            int bestThreshold = -1;
            foreach (KeyValuePair<INominalEdge, EdgeLocation> keyValuePair in locations)
            {
                INominalEdge key = keyValuePair.Key;
                EdgeLocation value = keyValuePair.Value;
                bool isDeleted = key.IsDeleted;
                //
                // skip edge that was already linked to a new one.
                //
                if (!isDeleted && this.usedEdgeLabels.Contains(key))
                {
                    continue;
                }
                int threshold;
                // With needCompatible false, an incompatible candidate still competes on the
                // threshold it reports.
                if (!value.IsCompatible(otherInfo, value.MatchThreshold, out threshold) && needCompatible)
                {
                    continue;
                }
                // A deleted label is reused only when its Id is not greater than the edge's
                // current label Id, e.g. deleted Id 12 is skipped for an edge labeled 10 but
                // considered for one labeled 15; live labels have no such limit.
                if (isDeleted && key.Id > nomEdge.Id)
                {
                    continue;
                }
                // Pick the highest threshold; on a tie, take the later entry when its Id is not
                // smaller, so the result is stable for equal scores. bestThreshold starts at -1, so any
                // threshold of 0 or more can win the first slot.
                if (bestThreshold <= threshold && (matchedNomEdge == null || bestThreshold != threshold || matchedNomEdge.Id <= key.Id))
                {
                    bestThreshold = threshold;
                    matchedNomEdge = key;
                    matchedLocation = value;
                }
            }
            return matchedNomEdge != null;
        }

        //
        // Matches split edges with their merging partners
        // Note: Compares stored locations to the new modeler edge.
        //
        private void MatchSplitEdgesWithMergingInfo(INominalBody targetBody, ICollection<Set<INominalEdge>> mergedEdgeGroups)
        {
            // Nothing can be paired without merge groups, split fragments and stored locations.
            if (mergedEdgeGroups == null || mergedEdgeGroups.IsEmpty() || edgeFragmentToOriginal.IsEmpty() || this.storedLocations.IsEmpty())
            {
                return;
            }
            // Inverts fragment-to-original into original-to-fragments, e.g. {F1→E, F2→E} becomes
            // {E→[F1, F2]}.
            MultiValueDictionary<INominalEdge, INominalEdge> multiValueDictionary = new MultiValueDictionary<INominalEdge, INominalEdge>();
            foreach (KeyValuePair<INominalEdge, INominalEdge> keyValuePair in edgeFragmentToOriginal)
            {
                multiValueDictionary.Add(keyValuePair.Value, keyValuePair.Key);
            }
            foreach (KeyValuePair<INominalEdge, ICollection<INominalEdge>> keyValuePair2 in multiValueDictionary)
            {
                ICollection<INominalEdge> value = keyValuePair2.Value;
                Set<INominalEdge> set = null;
                // The first merge group that contains the original edge is used.
                foreach (Set<INominalEdge> set2 in mergedEdgeGroups)
                {
                    if (set2.Contains(keyValuePair2.Key))
                    {
                        set = set2;
                        break;
                    }
                }
                // Pairs only when the group has as many members as the original has fragments;
                // with group {E, B} and fragments [F1, F2] both counts are 2.
                if (!(set == null) && set.Count == value.Count)
                {
                    Dictionary<INominalEdge, EdgeLocation> dictionary = new Dictionary<INominalEdge, EdgeLocation>();
                    foreach (KeyValuePair<INominalEdge, EdgeLocation> keyValuePair3 in this.storedLocations)
                    {
                        if (set.Contains(keyValuePair3.Key))
                        {
                            dictionary.Add(keyValuePair3.Key, keyValuePair3.Value);
                        }
                    }
                    // Proceeds only if every group member has a stored location, so each fragment
                    // can be given one of them.
                    if (dictionary.Count == set.Count)
                    {
                        foreach (INominalEdge key in value)
                        {
                            INominalEdge nomEdge;
                            EdgeLocation matchedLocation;
                            // Compatibility is not required here, so each fragment takes the
                            // best-scoring remaining candidate.
                            this.TryFindBestMatch(targetBody, key, key.ModelerEdge, dictionary, false, out nomEdge, out matchedLocation);
                            if (nomEdge != null)
                            {
                                this.ApplyMatchedEdge(targetBody, key, key.ModelerEdge, nomEdge, matchedLocation);
                                // Removing the match leaves the next fragment only what is left,
                                // e.g. F1 takes E and F2 is left with B, so each stored label goes
                                // to at most one fragment.
                                dictionary.Remove(nomEdge);
                            }
                        }
                    }
                }
            }
        }

        //
        // Returns true if same label has been found and applied.
        //
        // Note that this procedure compares stored locations to a new modeler edge.
        //
        private bool TryUseOldLabel(INominalBody targetBody, IEdge edge)
        {
            // Without stored locations no edge can be matched.
            if (this.storedLocations.Count == 0)
            {
                return false;
            }
            INominalEdge nomEdge = GetNominalEdge(edge);
            // Live split fragments are left for MatchSplitEdgesWithMergingInfo.
            if (NominalHelper.IsAlive(nomEdge) && this.edgeFragmentToOriginal.ContainsKey(nomEdge))
            {
                return false;
            }
            INominalEdge matchedNomEdge;
            EdgeLocation matchedInfo;
            // Here a candidate must pass IsCompatible.
            if (!this.TryFindBestMatch(targetBody, nomEdge, edge, this.storedLocations, true, out matchedNomEdge, out matchedInfo))
            {
                return false;
            }
            this.ApplyMatchedEdge(targetBody, nomEdge, edge, matchedNomEdge, matchedInfo);
            return true;
        }

        //
        // <param name="edge">This not always a new modeler edge</param>
        // <param name="matchedInfo">Stored location of the matched nomEdge</param>
        //
        private void ApplyMatchedEdge(INominalBody targetBody, INominalEdge nomEdge, IEdge edge, INominalEdge matchedNomEdge, EdgeLocation matchedInfo)
        {
            // A deleted match is recovered and moved onto the edge, and the edge's current label
            // is deleted. If recovery fails, the edge keeps its label, and the document records
            // the old Id as replaced by the current one.
            if (matchedNomEdge.IsDeleted)
            {
                if (this.RecoverEdge(matchedNomEdge))
                {
                    targetBody.LabelEdge(edge, null);
                    nomEdge.Delete();
                    targetBody.LabelEdge(edge, matchedNomEdge);
                    matchedNomEdge.SetModified();
                    this.usedEdgeLabels.Add(matchedNomEdge);
                    matchedNomEdge.HandleReversed(matchedInfo);
                    return;
                }
                targetBody.Context.Document.AddReplacement(matchedNomEdge.Id, nomEdge.Id);
                Key<ITopology> value;
                // If edgeLabels knows the deleted edge key of the old label, the edge key is
                // chained to it in topolMap unless already mapped, so later origin walks through
                // this edge reach the old key.
                if (this.edgeLabels.TryGetKey(matchedNomEdge, out value) && !this.topolMap.ContainsKey(edge.Key))
                {
                    this.topolMap[edge.Key] = value;
                }
                nomEdge.HandleReversed(matchedInfo);
                return;
            }
            //
            // A live matched edge takes the new modeler edge, its former modeler edge gets the new label
            //
            else
            {
                IEdge edge2 = matchedNomEdge.ModelerEdge;
                targetBody.LabelEdge(edge, null);
                // If the matched label's former modeler edge is gone, nomEdge has no edge to move
                // to and is deleted.
                if (edge2 != null && !edge2.IsDeleted)
                {
                    matchedNomEdge.Parent.LabelEdge(edge2, null);
                    targetBody.LabelEdge(edge2, nomEdge);
                    nomEdge.SetModified();
                    nomEdge.HandleReversed(matchedInfo);
                }
                else
                {
                    nomEdge.Delete();
                }
                targetBody.LabelEdge(edge, matchedNomEdge);
                matchedNomEdge.SetModified();
                matchedNomEdge.HandleReversed(matchedInfo);
                this.usedEdgeLabels.Add(matchedNomEdge);
            }
        }

        /// <summary>
        /// Returns data only when an entry exists and reports itself valid; the entry stays in the
        /// dictionary.
        /// </summary>
        private bool TryGetRecoveryData(INominalEdge nomEdge, out RecoveryData data)
        {
            data = null;
            RecoveryData recoveryData;
            if (!this.edgeRecoveryData.TryGetValue(nomEdge, out recoveryData))
            {
                return false;
            }
            if (!recoveryData.IsValid())
            {
                return false;
            }
            data = recoveryData;
            return true;
        }

        /// <summary>
        /// Edge recovery can be switched off through IncubatorOptions.RecoverEdgeIds; then every
        /// deleted edge label counts as unrecoverable, and callers fall back to other paths.
        /// </summary>
        private bool RecoverEdge(INominalEdge nomEdge)
        {
            if (!IncubatorOptions.RecoverEdgeIds)
            {
                return false;
            }
            RecoveryData data;
            if (!this.TryGetRecoveryData(nomEdge, out data))
            {
                return false;
            }
            // The entry is removed before recovering, so one recovery data object is applied at
            // most once.
            this.edgeRecoveryData.Remove(nomEdge);
            nomEdge.Recover(data);
            return true;
        }

        /// <summary>
        /// Same as RecoverEdge but without the option check, so face recovery is tried whenever
        /// valid data exists.
        /// </summary>
        private bool RecoverFace(INominalFace nomFace)
        {
            RecoveryData value;
            if (!this.faceRecoveryData.TryGetValue(nomFace, out value))
            {
                return false;
            }
            if (!value.IsValid())
            {
                return false;
            }
            this.faceRecoveryData.Remove(nomFace);
            nomFace.Recover(value);
            return true;
        }

        //
        // Returns true if same label has been found and applied.
        //
        private bool TryUseOldLabel(INominalBody targetBody, IFace face)
        {
            // Faces are matched only through topolMap, so an empty map means no old label applies.
            if (this.topolMap.Count == 0)
            {
                return false;
            }
            // Walks the child-to-parent chain to the originating face and looks up the label
            // stored for its key, usually by ProcessDeletedFaces.
            IFace face2 = this.GetOriginatingTopol(face) as IFace;
            if (face2 != null)
            {
                INominalFace nomFace;
                if (this.faceLabels.TryGetValue(face2.Key, out nomFace))
                {
                    if (this.usedFaceLabels.Contains(nomFace))
                    {
                        return false;
                    }
                    // If the new face has no label, AssignFaceLabel runs, and true is returned
                    // whether it reused the old label or created a new one.
                    INominalFace nomFace2 = GetNominalFace(face);
                    if (nomFace2 == null)
                    {
                        this.AssignFaceLabel(targetBody, face);
                        return true;
                    }
                    // Only a deleted old label that differs from the face's current label is taken
                    // over; a live old label is left to its own face.
                    if (nomFace.Id == nomFace2.Id || !nomFace.IsDeleted)
                    {
                        return false;
                    }
                    if (!this.RecoverFace(nomFace))
                    {
                        return false;
                    }
                    // The face's current label is removed and deleted before the recovered one is
                    // set.
                    targetBody.LabelFace(face, null);
                    nomFace2.Delete();
                    targetBody.LabelFace(face, nomFace);
                    nomFace.SetModified();
                    this.usedFaceLabels.Add(nomFace);
                    return true;
                }
            }
            return false;
        }

        //
        // Returns true if same label has been found and applied.
        //
        public bool TryReplaceFaceLabel(INominalBody targetBody, IFace face, INominalFace oldNomFace)
        {
            // Explicit counterpart of the face TryUseOldLabel: oldNomFace must be deleted and not
            // yet reused.
            if (!oldNomFace.IsDeleted)
            {
                return false;
            }
            if (this.usedFaceLabels.Contains(oldNomFace))
            {
                return false;
            }
            // An unlabeled face goes through AssignFaceLabel, which reuses a label only through
            // its own topolMap walk.
            INominalFace nomFace = GetNominalFace(face);
            if (nomFace == null)
            {
                this.AssignFaceLabel(targetBody, face);
                return true;
            }
            if (oldNomFace.Id == nomFace.Id)
            {
                return false;
            }
            if (!this.RecoverFace(oldNomFace))
            {
                return false;
            }
            targetBody.LabelFace(face, null);
            nomFace.Delete();
            targetBody.LabelFace(face, oldNomFace);
            oldNomFace.SetModified();
            this.usedFaceLabels.Add(oldNomFace);
            // Unlike the per-face path in Apply, this updates the context itself after a
            // successful replacement.
            this.nomBody.Context.Update(false);
            return true;
        }

        /// <summary>
        /// Resets unused edge labels. Then, while the target body is alive, deletes each live label
        /// in storedLocations that has no parent, or whose parent's form has no live modeler edge
        /// for it.
        /// </summary>
        private void CleanupEdgeLabels()
        {
            this.ResetEdgeLabels(CollectionHelper.Copy(this.edgeLabels.Values));
            if (!this.nomBody.IsDeleted)
            {
                foreach (INominalEdge nomEdge in this.storedLocations.Keys)
                {
                    if (!nomEdge.IsDeleted)
                    {
                        INominalBody parent = nomEdge.Parent;
                        if (parent == null)
                        {
                            nomEdge.Delete();
                        }
                        else
                        {
                            IEdge modelerEdge = parent.Form.GetModelerEdge(nomEdge);
                            if (modelerEdge == null || modelerEdge.IsDeleted)
                            {
                                nomEdge.Delete();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Faces have no stored locations, so only the reset is needed.
        /// </summary>
        private void CleanupFaceLabels()
        {
            this.ResetFaceLabels(CollectionHelper.Copy(this.faceLabels.Values));
        }

        /// <summary>
        /// Label-to-location snapshots taken by Prepare; the prepare and apply hooks leave them
        /// alone, and Prepare replaces them per label.
        /// </summary>
        private readonly Dictionary<INominalEdge, EdgeLocation> storedLocations = new Dictionary<INominalEdge, EdgeLocation>();

        /// <summary>
        /// Created edges collected at Stop and iterated by Apply.
        /// </summary>
        private readonly Set<IEdge> edges = new Set<IEdge>();

        /// <summary>
        /// Created faces collected at Stop and iterated by Apply.
        /// </summary>
        private readonly Set<IFace> faces = new Set<IFace>();

        /// <summary>
        /// Recovery data from DeleteRecoverably, keyed by the deleted label; entries leave when
        /// RecoverEdge uses them or ResetEdgeLabels drops them, and the keys back GetDeletedEdges.
        /// </summary>
        private Dictionary<INominalEdge, RecoveryData> edgeRecoveryData = new Dictionary<INominalEdge, RecoveryData>();

        /// <summary>
        /// Face counterpart of edgeRecoveryData, used by RecoverFace and ResetFaceLabels and
        /// exposed through GetDeletedFaces.
        /// </summary>
        private Dictionary<INominalFace, RecoveryData> faceRecoveryData = new Dictionary<INominalFace, RecoveryData>();

        /// <summary>
        /// The prepared fields hold the state captured at OnPrepareEnd and copied back at each
        /// OnApplyStart.
        /// </summary>
        private Dictionary<Key<ITopology>, Key<ITopology>> preparedTopolMap = new Dictionary<Key<ITopology>, Key<ITopology>>();

        private Association<Key<ITopology>, INominalFace> preparedFaceLabels = new Association<Key<ITopology>, INominalFace>();

        private Set<INominalFace> preparedUsedFaceLabels = new Set<INominalFace>();

        private Association<Key<ITopology>, INominalEdge> preparedEdgeLabels = new Association<Key<ITopology>, INominalEdge>();

        private Set<INominalEdge> preparedUsedEdgeLabels = new Set<INominalEdge>();

        private Dictionary<INominalEdge, RecoveryData> preparedEdgeRecoveryData = new Dictionary<INominalEdge, RecoveryData>();

        private Dictionary<INominalFace, RecoveryData> preparedFaceRecoveryData = new Dictionary<INominalFace, RecoveryData>();

        /// <summary>
        /// Child topology key to parent key, possibly negated by the SetRelation overloads; chains
        /// are followed by TryGetOriginatingTopolKey.
        /// </summary>
        private Dictionary<Key<ITopology>, Key<ITopology>> topolMap = new Dictionary<Key<ITopology>, Key<ITopology>>();

        /// <summary>
        /// Modeler face key to the label that face carried; TryGetKey also gives the reverse lookup
        /// from label to key.
        /// </summary>
        private Association<Key<ITopology>, INominalFace> faceLabels = new Association<Key<ITopology>, INominalFace>();

        /// <summary>
        /// Face labels already reused in the current pass.
        /// </summary>
        private Set<INominalFace> usedFaceLabels = new Set<INominalFace>();

        /// <summary>
        /// Modeler edge key to the label that edge carried, filled by ProcessDeletedEdges and read
        /// by matching and reset.
        /// </summary>
        private Association<Key<ITopology>, INominalEdge> edgeLabels = new Association<Key<ITopology>, INominalEdge>();

        /// <summary>
        /// Edge labels already reused; TryFindBestMatch skips live labels found here.
        /// </summary>
        private Set<INominalEdge> usedEdgeLabels = new Set<INominalEdge>();

        /// <summary>
        /// Empties the working and prepared state but leaves storedLocations, edges and faces.
        /// </summary>
        private void ClearArrays()
        {
            this.topolMap.Clear();
            this.preparedTopolMap.Clear();
            this.faceLabels.Clear();
            this.preparedFaceLabels.Clear();
            this.usedFaceLabels.Clear();
            this.preparedUsedFaceLabels.Clear();
            this.faceRecoveryData.Clear();
            this.preparedFaceRecoveryData.Clear();
            this.edgeLabels.Clear();
            this.preparedEdgeLabels.Clear();
            this.edgeRecoveryData.Clear();
            this.preparedEdgeRecoveryData.Clear();
            this.usedEdgeLabels.Clear();
            this.preparedUsedEdgeLabels.Clear();
        }

        /// <summary>
        /// Any earlier location for the same label is removed; a new one is stored only for a
        /// NominalEdge with a non-null location, so otherwise the label ends up with none.
        /// </summary>
        private void StoreLocation(IEdge edge)
        {
            INominalEdge nomEdge = GetNominalEdge(edge);
            if (nomEdge != null)
            {
                if (this.storedLocations.ContainsKey(nomEdge))
                {
                    this.storedLocations.Remove(nomEdge);
                }
                NominalEdge nominalEdge = nomEdge as NominalEdge;
                if (nominalEdge != null)
                {
                    EdgeLocation location = nominalEdge.GetLocation();
                    if (location != null)
                    {
                        this.storedLocations.Add(nomEdge, location);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the topology at the end of the child's chain, with its sign dropped and resolved
        /// as an edge or a face to match the child; returns null when the walk does not move.
        /// </summary>
        private ITopology GetOriginatingTopol(ITopology child)
        {
            Key<ITopology> childKey;
            if (this.TryGetOriginatingTopolKey(child.Key, out childKey))
            {
                // E.g. a chain ending at -3 resolves key 3.
                childKey = new Key<ITopology>(Math.Abs(childKey.Value), childKey.Modeler);
                // The key is resolved as the same kind of topology as the child.
                if (child is IEdge)
                    return new Key<IEdge>(childKey.Value, childKey.Modeler).Resolve(DefaultModeler.Modeler);
                return new Key<IFace>(childKey.Value, childKey.Modeler).Resolve(DefaultModeler.Modeler);
            }
            return null;
        }

        /// <summary>
        /// Follows topolMap one step at a time for at most Count steps, so a cycle cannot loop
        /// forever. With {5→3, 3→1} the walk from 5 visits 3, then 1, and returns true with key 1.
        /// </summary>
        private bool TryGetOriginatingTopolKey(Key<ITopology> childKey, out Key<ITopology> topolKey)
        {
            int count = this.topolMap.Count;
            topolKey = childKey;
            for (int i = 0; i < count; i++)
            {
                Key<ITopology> key;
                if (!this.topolMap.TryGetValue(topolKey, out key))
                {
                    break;
                }
                topolKey = key;
            }
            return topolKey != childKey;
        }

        // Don't reuse labels unless the old nomFace was deleted.
        protected override void AssignFaceLabel(INominalBody body, IFace face)
        {
            // A face label is reused only if it is deleted, unused and successfully recovered;
            // otherwise the face gets a new label.
            IFace key = this.GetOriginatingTopol(face) as IFace;
            INominalFace nomFace;
            if (key != null && this.faceLabels.TryGetValue(key.Key, out nomFace))
            {
                if (nomFace != null && !this.usedFaceLabels.Contains(nomFace) && nomFace.IsDeleted)
                {
                    if (this.RecoverFace(nomFace))
                    {
                        body.LabelFace(face, nomFace);
                        this.usedFaceLabels.Add(nomFace);
                        nomFace.SetModified();
                        return;
                    }
                }
            }
            body.LabelFace(face, NominalFace.Create(body));
        }

        protected override void AssignEdgeLabel(INominalBody body, IEdge edge)
        {
            IEdge key = this.GetOriginatingTopol(edge) as IEdge;
            INominalEdge nomEdge;
            // Unlike faces, a live unused label found through the chain is moved onto the edge
            // without recovery; a deleted one moves only if RecoverEdge succeeds.
            if (key != null && this.edgeLabels.TryGetValue(key.Key, out nomEdge) && nomEdge != null && !this.usedEdgeLabels.Contains(nomEdge))
            {
                if (nomEdge.IsDeleted)
                {
                    if (this.RecoverEdge(nomEdge))
                    {
                        this.RelabelEdge(null, nomEdge, edge);
                        this.usedEdgeLabels.Add(nomEdge);
                        return;
                    }
                }
                else
                {
                    this.RelabelEdge(null, nomEdge, edge);
                    this.usedEdgeLabels.Add(nomEdge);
                    return;
                }
            }
            // Reached when there is no chain or no label for the origin, when the label is used,
            // or when recovery fails.
            body.LabelEdge(edge, NominalEdge.Create(body));
        }

        /// <summary>
        /// For each label not reused in this pass, its recovery data is dropped so it stays
        /// deleted, and its key entry is removed when the key resolves to a deleted face. Callers
        /// pass a copy because entries are removed during the loop.
        /// </summary>
        public void ResetFaceLabels(ICollection<INominalFace> nomFaces)
        {
            foreach (INominalFace nomFace in nomFaces)
            {
                if (!this.usedFaceLabels.Contains(nomFace))
                {
                    RecoveryData recoveryData;
                    if (this.faceRecoveryData.TryGetValue(nomFace, out recoveryData))
                    {
                        this.faceRecoveryData.Remove(nomFace);
                    }
                    Key<ITopology> key;
                    if (this.faceLabels.TryGetKey(nomFace, out key))
                    {
                        // The stored key is resolved as a face through the default modeler.
                        IFace face = new Key<IFace>(key.Value, key.Modeler).Resolve(DefaultModeler.Modeler);
                        if (face != null && face.IsDeleted)
                        {
                            this.faceLabels.RemoveKey(face.Key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edge counterpart of ResetFaceLabels, except that the key entry is removed whenever the
        /// key resolves to an edge, deleted or not, and a live label is then deleted or relabeled.
        /// </summary>
        private void ResetEdgeLabels(ICollection<INominalEdge> nomEdges)
        {
            foreach (INominalEdge nomEdge in nomEdges)
            {
                if (!this.usedEdgeLabels.Contains(nomEdge))
                {
                    RecoveryData recoveryData;
                    if (this.edgeRecoveryData.TryGetValue(nomEdge, out recoveryData))
                    {
                        this.edgeRecoveryData.Remove(nomEdge);
                    }
                    Key<ITopology> key;
                    if (this.edgeLabels.TryGetKey(nomEdge, out key))
                    {
                        IEdge edge = new Key<IEdge>(key.Value, key.Modeler).Resolve(DefaultModeler.Modeler);
                        if (edge != null)
                        {
                            this.edgeLabels.RemoveKey(edge.Key);
                            //
                            // A nom edge that is not deleted is either deleted along with its
                            // modeler edge or relabeled on its parent body
                            //
                            if (!nomEdge.IsDeleted)
                            {
                                if (edge.IsDeleted)
                                {
                                    nomEdge.Delete();
                                }
                                else
                                {
                                    nomEdge.Parent.LabelEdge(edge, nomEdge);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the created sets, so after Stop they hold what the base tracker reports for this
        /// run.
        /// </summary>
        public void Start(IModeler modeler)
        {
            base.Start(modeler);
            this.edges.Clear();
            this.faces.Clear();
        }

        /// <summary>
        /// Appends what the base tracker recorded as created, for Apply to match.
        /// </summary>
        public void Stop(IModeler modeler)
        {
            base.Stop(modeler);
            this.edges.AddRange(this.CreatedEdges);
            this.faces.AddRange(this.CreatedFaces);
        }
        /// <summary>
        /// For each deleted modeler edge that carried a label, the label is detached. A live label
        /// is recorded under the edge's key and deleted recoverably, and newer recovery data
        /// replaces older data for the same label.
        /// </summary>
        protected override void ProcessDeletedEdges()
        {
            foreach (IEdge modelerEdge in this.DeletedEdges)
            {
                INominalEdge nomEdge = GetNominalEdge(modelerEdge);
                if (nomEdge != null)
                {
                    nomEdge.Parent.LabelEdge(modelerEdge, null);
                    if (!nomEdge.IsDeleted)
                    {
                        this.edgeLabels.Add(modelerEdge.Key, nomEdge);
                        if (!this.edgeRecoveryData.ContainsKey(nomEdge))
                        {
                            this.edgeRecoveryData.Add(nomEdge, nomEdge.DeleteRecoverably());
                        }
                        else
                        {
                            this.edgeRecoveryData[nomEdge] = nomEdge.DeleteRecoverably();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Face counterpart of ProcessDeletedEdges, filling faceLabels and faceRecoveryData.
        /// </summary>
        protected override void ProcessDeletedFaces()
        {
            foreach (IFace modelerFace in this.DeletedFaces)
            {
                INominalFace nomFace = GetNominalFace(modelerFace);
                if (nomFace != null)
                {
                    nomFace.Parent.LabelFace(modelerFace, null);
                    if (!nomFace.IsDeleted)
                    {
                        this.faceLabels.Add(modelerFace.Key, nomFace);
                        if (!this.faceRecoveryData.ContainsKey(nomFace))
                        {
                            this.faceRecoveryData.Add(nomFace, nomFace.DeleteRecoverably());
                        }
                        else
                        {
                            this.faceRecoveryData[nomFace] = nomFace.DeleteRecoverably();
                        }
                    }
                }
            }
        }

        //
        // CopyTo copies all fields and ToolBodies collection into target instance.
        // Returns true if successfully, false if target has different target or tool bodies
        //
        public bool CopyTo(ReusableLabelTracker cloned)
        {
            // Requires the same target body and the same tool bodies checked in both directions,
            // ignoring nulls; only membership is compared, not order or repeats.
            if (cloned == null || this.nomBody != cloned.nomBody)
            {
                return false;
            }
            foreach (INominalBody toolBody in this.toolBodies)
            {
                if (toolBody != null && !cloned.toolBodies.Contains(toolBody))
                {
                    return false;
                }
            }
            foreach (INominalBody toolBody in cloned.toolBodies)
            {
                if (toolBody != null && !this.toolBodies.Contains(toolBody))
                {
                    return false;
                }
            }

            // from BodyTracker
            cloned.canceled = this.canceled;
            cloned.nesting = this.nesting;
            cloned.initialized = this.initialized;
            cloned.expectLiveTool = this.expectLiveTool;
            // Base collections filled through AddRange are appended to what the target already
            // holds, while the base dictionaries are replaced with copies.
            cloned.changedEdges.AddRange(this.changedEdges);
            cloned.changedFaces.AddRange(this.changedFaces);
            cloned.createdEdges.AddRange(this.createdEdges);
            cloned.createdFaces.AddRange(this.createdFaces);
            cloned.deletedEdges.AddRange(this.deletedEdges);
            cloned.deletedFaces.AddRange(this.deletedFaces);
            cloned.modelerBodyToNominalBody = new Dictionary<IBody, INominalBody>(this.modelerBodyToNominalBody);
            cloned.faceFragmentToOriginal = new Dictionary<INominalFace, INominalFace>(this.faceFragmentToOriginal);
            cloned.edgeFragmentToOriginal = new Dictionary<INominalEdge, INominalEdge>(this.edgeFragmentToOriginal);
            cloned.faceToOriginalBody = new Dictionary<INominalFace, INominalBody>(this.faceToOriginalBody);
            cloned.faceToFragments = new MultiValueDictionary<IFace, IFace>(this.faceToFragments);
            cloned.edgeToFragments = new MultiValueDictionary<IEdge, IEdge>(this.edgeToFragments);
            cloned.mergedEdges = new MultiValueDictionary<IEdge, IEdge>(this.mergedEdges);
            cloned.mergedFaces = new MultiValueDictionary<IFace, IFace>(this.mergedFaces);
            cloned.initialEdgeLocations = new Dictionary<INominalEdge, EdgeLocation>(this.initialEdgeLocations);
            cloned.initialFaceColors = new Dictionary<INominalFace, Color>(this.initialFaceColors);
            cloned.ignoreToolFaceColor = this.ignoreToolFaceColor;

            // from ReusableLabelTracker
            foreach (KeyValuePair<INominalEdge, EdgeLocation> keyValuePair in this.storedLocations)
            {
                // Locations are added into the target's existing dictionary and the EdgeLocation
                // objects are shared; a label already present in the target makes Dictionary.Add
                // throw, which the fresh target built by Clone avoids.
                cloned.storedLocations.Add(keyValuePair.Key, keyValuePair.Value);
            }
            cloned.edges.AddRange(this.edges);
            cloned.faces.AddRange(this.faces);
            // Recovery data, prepared state and label maps are replaced with new containers built
            // from this tracker's collections.
            cloned.edgeRecoveryData = new Dictionary<INominalEdge, RecoveryData>(this.edgeRecoveryData);
            cloned.faceRecoveryData = new Dictionary<INominalFace, RecoveryData>(this.faceRecoveryData);
            cloned.preparedTopolMap = new Dictionary<Key<ITopology>, Key<ITopology>>(this.preparedTopolMap);
            cloned.preparedFaceLabels = new Association<Key<ITopology>, INominalFace>(this.preparedFaceLabels);
            cloned.preparedUsedFaceLabels = new Set<INominalFace>(this.preparedUsedFaceLabels);
            cloned.preparedEdgeLabels = new Association<Key<ITopology>, INominalEdge>(this.preparedEdgeLabels);
            cloned.preparedUsedEdgeLabels = new Set<INominalEdge>(this.preparedUsedEdgeLabels);
            cloned.preparedEdgeRecoveryData = new Dictionary<INominalEdge, RecoveryData>(this.preparedEdgeRecoveryData);
            cloned.preparedFaceRecoveryData = new Dictionary<INominalFace, RecoveryData>(this.preparedFaceRecoveryData);
            cloned.topolMap = new Dictionary<Key<ITopology>, Key<ITopology>>(this.topolMap);
            cloned.faceLabels = new Association<Key<ITopology>, INominalFace>(this.faceLabels);
            cloned.usedFaceLabels = new Set<INominalFace>(this.usedFaceLabels);
            cloned.edgeLabels = new Association<Key<ITopology>, INominalEdge>(this.edgeLabels);
            cloned.usedEdgeLabels = new Set<INominalEdge>(this.usedEdgeLabels);
            return true;
        }

        //
        // Clone creates a new instance of ReusableLabelTracker initialized with a this instance collections
        //
        public IReusableLabelTracker Clone()
        {
            // The copy is built with allowDisjoint true and the same target and tool bodies, then
            // filled by CopyTo.
            ReusableLabelTracker result = new ReusableLabelTracker(true,
                this.TargetBody,
                this.toolBodies.ToArray());
            this.CopyTo(result);
            return result;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the key view of the current face recovery dictionary: labels deleted recoverably
        /// whose data has not been used or reset. OnApplyStart and OnPrepareEnd create new
        /// dictionaries, after which a view taken earlier no longer follows the tracker.
        /// </summary>
        public ICollection<INominalFace> GetDeletedFaces()
        {
            return this.faceRecoveryData.Keys;
        }

        /// <summary>
        /// Edge counterpart of GetDeletedFaces, with the same caveat about dictionaries that are
        /// later replaced.
        /// </summary>
        public ICollection<INominalEdge> GetDeletedEdges()
        {
            return this.edgeRecoveryData.Keys;
        }
    }
}
