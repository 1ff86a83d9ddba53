using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Evaluation of a pattern definition inside a part. Its IPatternMember children are the
    /// copies, in order. The lookups below assume a face's position in one member's Faces is the
    /// position of the same face in every other member.
    /// </summary>
    public class Pattern : Evaluation, IPattern
    {
        public static IPattern Create(IPart parent, IPatternGenerator storedGenerator)
        {
            Argument.IsNotNull("parent", parent);

            PatternDef patternDef = new PatternDef(parent.Definition);

            // The generator and the name are set on this evaluation, so it must be obtained first.
            IPattern pattern = patternDef.GetEvaluation(parent.Context);

            PatternBase.SetPatternBase(pattern, storedGenerator);

            CaptionHelper.SetName(pattern, Resources.Pattern);

            return pattern;
        }

        protected internal Pattern(IEvalContext context, IPatternDef def)
            : base(context, def)
        {
        }

        public IMoniker<IPattern> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPattern>(sourceContext);
        }

        public IMoniker<IPattern> Moniker
        {
            get { return GetMoniker<IPattern>(Context); }
        }

        public new IPatternDef Definition
        {
            get { return (IPatternDef)base.Definition; }
        }

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = value; }
        }

        public PatternBase PatternBase
        {
            get { return Definition.PatternBase; }
            set { Definition.PatternBase = value; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, or the cast throws.
            return new PatternOcc((ITransformInstance)instance, this);
        }

        public int TryGetPatternOrigin(bool ignoreCommonFaces, out Point3D origin)
        {
            return TryGetPatternOrigin(this, ignoreCommonFaces, out origin);
        }
        #region CollectionExtensions

        /// <summary>
        /// Returns at most one pattern, because the search stops at the first pattern with a member
        /// that is a pattern of the body. Gives an empty set when the body has no parent part or
        /// the part has no patterns.
        /// </summary>
        public static ICollection<IPattern> GetPatterns(INominalBody body)
        {
            Set<IPattern> list = new Set<IPattern>();

            IPart part = body.Parent;
            if (part == null)
            {
                return list;
            }

            ICollection<IPattern> patterns = part.GetChildren<IPattern>();
            if (patterns.Count == 0)
            {
                return list;
            }

            foreach (IPattern pattern in patterns)
            {
                bool foundMatch = false;
                foreach (IPatternMember member in pattern.Members)
                {
                    if (member.IsPatternOfBody(body))
                    {
                        list.Add(pattern);
                        foundMatch = true;
                    }

                    // Ends the member loop once a match is recorded, so the pattern is added only
                    // once.
                    if (foundMatch)
                    {
                        break;
                    }
                }

                if (foundMatch)
                {
                    // no need to check the rest of the patterns since we're 
                    // talking about one body
                    break;
                }
            }

            return list;
        }

        public static bool TryGetPattern(INominalFace nomFace, out IPattern patternOut)
        {
            // Both sides are reduced to their masters, so a face seen through a placed
            // sub-assembly matches the member faces stored in the master part. The part must not
            // be null.
            IPart part = nomFace.GetParent<IPart>();
            INominalFace master = Occurrence.GetMaster(nomFace);
            foreach (IPattern pattern in part.GetChildren<IPattern>())
            {
                foreach (IPatternMember member in pattern.Members)
                {
                    if (Occurrence.GetMaster(member).Faces.IndexOf(master) > -1)
                    {
                        patternOut = pattern;
                        return true;
                    }
                }
            }

            patternOut = null;
            return false;
        }

        /// <summary>
        /// The first match across all patterns of the part wins. faceIndex is the face's position
        /// in the master member's Faces. When no pattern holds the face, member is null and
        /// faceIndex is -1.
        /// </summary>
        public static bool TryGetMember(IPart part, INominalFace nomFace, out IPatternMember member, out int faceIndex)
        {
            INominalFace master = Occurrence.GetMaster(nomFace);
            foreach (IPattern pattern in part.GetChildren<IPattern>())
            {
                foreach (IPatternMember potentialMember in pattern.Members)
                {
                    IPatternMember masterMem = Occurrence.GetMaster(potentialMember);
                    faceIndex = masterMem.Faces.IndexOf(master);
                    if (faceIndex >= 0)
                    {
                        // The member as listed under the part is returned, not its master.
                        member = potentialMember;
                        return true;
                    }
                }
            }

            member = null;
            faceIndex = -1;
            return false;
        }

        /// <summary>
        /// Evaluations that resolve to no member are skipped. Returns false only when none
        /// resolved.
        /// </summary>
        public static bool TryGetMembersFromAnything(ICollection<IEvaluation> evals, out ICollection<IPatternMember> members)
        {
            LazyList<IPatternMember> foundmembers = new LazyList<IPatternMember>();
            foreach (IEvaluation eval in evals)
            {
                IPatternMember foundMem;
                if (TryGetMemberFromAnything(eval, out foundMem))
                {
                    foundmembers.Add(foundMem);
                }
            }

            members = foundmembers.List;
            return members.Any();
        }

        /// <summary>
        /// Tried in order: a member itself, a face, then the first face of a hole or of a
        /// sheet-metal form. Null input, or a hole or form with no faces, fails through
        /// TryGetHelper.Failed.
        /// </summary>
        public static bool TryGetMemberFromAnything(IEvaluation eval, out IPatternMember member)
        {
            if (eval == null)
            {
                return TryGetHelper.Failed(out member);
            }

            IPatternMember pMember = eval as IPatternMember;
            if (pMember != null)
            {
                member = pMember;
                return true;
            }

            INominalFace nomFace = eval as INominalFace;
            if (nomFace != null)
            {
                int index;
                return TryGetMember(nomFace.GetParent<IPart>(), nomFace, out member, out index);
            }

            INominalHole nomHole = eval as INominalHole;
            INominalFace holeFace;
            if (nomHole != null && nomHole.Faces.TryGetFirstMember(out holeFace))
            {
                int index;
                return TryGetMember(holeFace.GetParent<IPart>(), holeFace, out member, out index);
            }

            ISheetMetalForm nomSM = eval as ISheetMetalForm;
            INominalFace smForm;
            if (nomSM != null && nomSM.Faces.TryGetFirstMember(out smForm))
            {
                int index;
                return TryGetMember(smForm.GetParent<IPart>(), smForm, out member, out index);
            }

            return TryGetHelper.Failed(out member);
        }

        /// <summary>
        /// Find pattern member in pattern for nominal face
        /// </summary>
        public static bool TryGetMember(IPattern pattern, INominalFace nomFace, out IPatternMember member, out int faceIndex)
        {
            // Same rule as the part overload, limited to one pattern.
            INominalFace master = Occurrence.GetMaster(nomFace);
            foreach (IPatternMember potentialMember in pattern.Members)
            {
                IPatternMember master1 = Occurrence.GetMaster(potentialMember);
                faceIndex = master1.Faces.IndexOf(master);
                if (faceIndex >= 0)
                {
                    member = potentialMember;
                    return true;
                }
            }

            member = null;
            faceIndex = -1;
            return false;
        }
        /// <summary>
        /// Returns all of the pattern members whose faces are in the given selection
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        public static ICollection<IPatternMember> GetPatternMembersFromSelection(IEnumerable<IEvaluation> selection)
        {
            // A set, so a member reached through several selected faces is returned once.
            Set<IPatternMember> outMems = new Set<IPatternMember>();
            Dictionary<IPart, IMultiValueDictionary<INominalFace, IPatternMember>> partToTable = 
                new Dictionary<IPart, IMultiValueDictionary<INominalFace, IPatternMember>>();
            
            foreach (IEvaluation item in selection)
            {
                INominalFace nomFace = item as INominalFace;
                if (nomFace == null) continue;
                if (nomFace.IsDeleted) continue;
                IPart targetPart = nomFace.GetParent<IPart>();

                // One face-to-member table is built per part and reused for every selected face of
                // that part.
                if (!partToTable.ContainsKey(targetPart))
                {
                    partToTable.Add(targetPart, GetFaceToMemberTable(targetPart));
                }
                // Faces are looked up as selected, without mapping to masters, so only faces held
                // directly by the part's members match.
                if (partToTable[targetPart].ContainsKey(nomFace))
                {
                    foreach (IPatternMember mem in partToTable[targetPart].GetValues(nomFace))
                    {
                        outMems.Add(mem);
                    }
                }
            }
            return outMems;

        }

        /// <summary>
        /// Get all other patterned faces given an actual nominal face and it's transform.
        /// A user may pass in a "faceToMember" table made by calling Pattern.GetFaceToMemberTable to make this more efficient.
        /// skipMethod and getOtherMemberTransform are optional and may be used for more specialized scenarios.
        /// </summary>
        public static IDictionary<INominalFace, Matrix> GetAllOtherPatternedFaces(
               IMultiValueDictionary<INominalFace, IPatternMember> faceToMember,
               INominalFace nomFace, Matrix transform, SkipPatternMember skipMethod = null, 
               GetOtherMemberTransform getOtherMemberTransform = null)
        {
            // A dead face gives an empty result.
            if (!NominalHelper.IsAlive(nomFace)) return EmptyDictionary<INominalFace, Matrix>.Default;
            if (faceToMember == null)
            {
                // When the caller passes no table, one is built from the face's part.
                faceToMember = GetFaceToMemberTable(nomFace.Parent.Parent);
            }

            Dictionary<INominalFace, Matrix> outFacesToTransform = new Dictionary<INominalFace, Matrix>();
            // This is a worklist. Faces found are appended and visited later, so a face held by
            // several patterns spreads to the copies of each. The loop is indexed because the list
            // grows while it is walked.
            List<KeyValuePair<INominalFace, Matrix>> faceStack = new List<KeyValuePair<INominalFace, Matrix>>();
            faceStack.Add(new KeyValuePair<INominalFace, Matrix>(nomFace, transform));
            for (int i = 0; i < faceStack.Count; i++)
            {
                var curPair = faceStack[i];
                INominalFace curFace = curPair.Key;
                Matrix curTransform = curPair.Value;

                foreach (IPatternMember curMember in faceToMember.GetValues(curFace))
                {
                    // skipMethod is asked only about the member holding the current face, not
                    // about the members it leads to.
                    if (skipMethod != null && skipMethod(curMember)) continue;

                    // The same index is used in every sibling member. A null entry there means
                    // that copy lacks the face, and it is skipped.
                    int faceIndex = curMember.Faces.IndexOf(curFace);

                    foreach (IPatternMember otherMember in curMember.Parent.Members)
                    {
                        if (otherMember == curMember) continue;
                        INominalFace otherFace = otherMember.Faces[faceIndex];

                        // The seed face and faces already found are never queued again, which
                        // keeps the walk finite.
                        if (otherFace != null && otherFace != nomFace && !outFacesToTransform.ContainsKey(otherFace))
                        {
                            Matrix trans = Matrix.Identity;
                            if (getOtherMemberTransform != null)
                            {
                                trans = getOtherMemberTransform(curMember, otherMember, curTransform);
                            }
                            else
                            {
                                //matrix of transform from self to world
                                Matrix selfToWorld = curMember.Transform * otherMember.Transform.Inverse;
                                // The current transform is conjugated into the other member's
                                // frame. With an identity seed, every result is identity. When
                                // both members have the same transform, selfToWorld is identity
                                // and the seed passes through unchanged.
                                trans = selfToWorld.Inverse * curTransform * selfToWorld;
                            }
                            //matrix of transform from other to world is a "T"ransform "S"elf "T"ransform:
                            //selfToWorld.Inverse * matrix * selfToWorld;

                            faceStack.Add(new KeyValuePair<INominalFace, Matrix>(otherFace, trans));
                            outFacesToTransform[otherFace] = trans;

                        }
                    }
                }
            }
            return outFacesToTransform;
        }

        /// <summary>
        /// Returns a table of faces to their pattern members, including all faces of all patterns of the given part.
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        public static IMultiValueDictionary<INominalFace, IPatternMember> GetFaceToMemberTable(IPart part)
        {
            ICollection<IPattern> orgPatterns = part.GetChildren<IPattern>();
            // Null faces (copies without that face) are left out. A face held by members of
            // several patterns maps to all of them.
            if (orgPatterns.Count == 0) return EmptyMultiValueDictionary<INominalFace,IPatternMember>.Default;

            MultiValueDictionary<INominalFace, IPatternMember> faceToMember =
                new MultiValueDictionary<INominalFace, IPatternMember>();
            foreach (IPattern curPattern in orgPatterns)
            {
                foreach (IPatternMember curMem in curPattern.Members)
                {
                    foreach (INominalFace curFace in curMem.Faces)
                    {
                        if (curFace != null) faceToMember.Add(curFace, curMem);
                    }
                }
            }

            return faceToMember;
        }

        /// <summary>
        /// Takes a collection of selected items and adds any faces that are patterned instances from that collection.
        /// Don't call this method when creating the pattern, because patterns don't exist at this time.
        /// </summary>
        /// <param name="outSelection">A collection of selected items</param>
        public static void AddPatternFaces(ICollection<IEvaluation> outSelection)
        {
            if (outSelection == null) return;
            if (outSelection.Count == 0) return;

            // Iterates over a copy because faces are added to outSelection inside the loop. Faces
            // added here are not expanded again.
            foreach (INominalFace nomFace in
                Walk.Filter<INominalFace>(outSelection.Copy()))
            {
                // The lookup runs on the master. Results are mapped back to occurrences in the
                // selected face's part.
                INominalFace nomFaceMaster = Occurrence.GetMaster(nomFace);
                if (nomFaceMaster == null) continue;
                if (nomFaceMaster.IsDeleted) continue;

                ICollection<INominalFace> correspondingEdges = GetCorrespondingFaces(nomFaceMaster);
                if (correspondingEdges == null) continue;
                correspondingEdges = Occurrence.GetEquivalentOccurrences(nomFace.GetParent<IPart>(), correspondingEdges);
                CollectionHelper.AddRange(outSelection, Walk.Filter<IEvaluation>(correspondingEdges));
            }
        }
        /// <summary>
        /// Takes a collection of selected items and adds any edges that are patterned instances from that collection.
        /// Don't call this method when creating the pattern, because patterns don't exist at this time.
        /// </summary>
        /// <param name="outSelection">A collection of INominalEdges</param>
        public static void AddPatternEdges(ICollection<IEvaluation> outSelection)
        {
            if (outSelection == null) return;
            if (outSelection.Count == 0) return;

            // Iterates over a copy because edges are added to outSelection inside the loop. Edges
            // added here are not expanded again.
            foreach (INominalEdge nomEdge in
                Walk.Filter<INominalEdge>(outSelection.Copy()))
            {
                // The lookup runs on the master. Results are mapped back to occurrences in the
                // selected edge's part.
                INominalEdge nomEdgeMaster = Occurrence.GetMaster(nomEdge);
                if (nomEdgeMaster == null) continue;
                if (nomEdgeMaster.IsDeleted) continue;

                ICollection<INominalEdge> correspondingEdges = GetCorrespondingEdgeSet(nomEdgeMaster);
                if (correspondingEdges == null) continue;
                correspondingEdges = Occurrence.GetEquivalentOccurrences(nomEdge.GetParent<IPart>(), correspondingEdges);
                CollectionHelper.AddRange(outSelection, Walk.Filter<IEvaluation>(correspondingEdges));
            }
        }
        /// <summary>
        /// Node: some things may be missed by this method such as faces that do not touch other faces of the part.
        /// Don't call this method when creating the pattern, because patterns don't exist at this time.
        /// </summary>
        /// <param name="nominalFace">The face to find corresponding faces of</param>
        /// <returns>Returns null if the face does not belong to a pattern.</returns>
        public static ICollection<INominalFace> GetCorrespondingFaces(INominalFace nominalFace)
        {
            // Returns null when the face is in no pattern. Returns an empty list when no other
            // member has a face at that index.
            IPatternMember member;
            int faceIndex;
            TryGetMember(nominalFace.Parent.Parent, nominalFace, out member, out faceIndex);
            if (member == null) return null;

            ICollection<INominalFace> output = new List<INominalFace>();

            foreach (IPatternMember otherMem in member.Parent.Members)
            {
                if (otherMem == member) continue;
                INominalFace otherFace = otherMem.Faces[faceIndex];
                if (otherFace != null) output.Add(otherFace);
            }
            return output;
        }

        /// <summary>
        /// Node: some things may be missed by this method such as faces
        /// that do not touch other faces of the part.
        /// </summary>
        /// <param name="nomEdge">Nominal Edge. It must belong to exactly two faces to have results.</param>
        /// <returns>A collection of corresponding edges</returns>
        public static ICollection<INominalEdge> 
            GetCorrespondingEdgeSet(INominalEdge nomEdge)
        {
            IPattern owningPattern;
            // Null when the edge does not have exactly two faces or its faces are not in one
            // member. Otherwise holds every corresponding edge, including nomEdge itself.
            MultiValueDictionary<IPatternMember, INominalEdge> map = GetCorrespondingEdgeSet(nomEdge, out owningPattern);
            if (map == null) return null;
            return map.Values;

        }

        /// <summary>
        /// Node: some things may be missed by this method such as faces
        /// that do not touch other faces of the part.
        /// </summary>
        /// <param name="nomEdge">Nominal Edge.  It must belong to exactly two faces to have results.</param>
        /// <param name="pattern"></param>
        /// <returns>A map of all the pattern members and their corresponding edges</returns>
        public static MultiValueDictionary<IPatternMember, INominalEdge> 
            GetCorrespondingEdgeSet(INominalEdge nomEdge, out IPattern pattern)
        {
            pattern = null;
            INominalFace[] faces = nomEdge.Faces.ToArray();
            // With not exactly two faces, the result is null and pattern stays null.
            if (faces.Length != 2) return null;
            IPart part = faces[0].Parent.Parent;
            IPatternMember fMember, sMember;
            int fIndex, sIndex;
            // Each face is looked up separately. A face held by no member leaves its member null
            // and its index -1.
            TryGetMember(part, faces[0], out fMember, out fIndex);
            TryGetMember(part, faces[1], out sMember, out sIndex);
            IPatternMember owningMem = null;
            if (fMember != null) owningMem = fMember;
            if (sMember != null)
            {
                if (owningMem == null)
                {
                    owningMem = sMember;
                }
                else if (owningMem != sMember)
                {
                    // When the two faces sit in two different members, no corresponding set
                    // exists.
                    return null;
                }
            }
            if (owningMem == null)
            {
                return null;
            }
            pattern = owningMem.Parent;
            IList<IPatternMember> members = owningMem.Parent.Members;
            MultiValueDictionary<IPatternMember, INominalEdge> memThatIsPartOfThisEdge =
                new MultiValueDictionary<IPatternMember, INominalEdge>();
            // The given edge is listed under its own member so the result covers every copy.
            memThatIsPartOfThisEdge.Add(owningMem, nomEdge);
            // Shared across members as caches of which neighbouring faces match the substrate's
            // form. They hold only for this one substrate.
            Set<INominalFace> coincidentFaces = new Set<INominalFace>();
            Set<INominalFace> notCoincidentFaces = new Set<INominalFace>();
            foreach (IPatternMember member in members)
            {
                if (member == owningMem) continue;
                IList<INominalFace> faces2 = member.Faces;
                if (fMember != null && sMember != null)
                {
                    // Both faces are in the member, so each other copy contributes the edges
                    // common to its matching face pair.
                    memThatIsPartOfThisEdge.AddRange(member,
                        GetCommonEdges(faces2[fIndex], faces2[sIndex]));
                }
                else if (fMember != null)
                {
                    // Only one face is patterned. The other face is the substrate the copies sit
                    // on, and each copy's edges are found against it.
                    memThatIsPartOfThisEdge.AddRange(member,
                        GetBorderEdges(member, fIndex, faces[1], coincidentFaces,
                                       notCoincidentFaces));
                }
                else if (sMember != null)
                {
                    memThatIsPartOfThisEdge.AddRange(member,
                        GetBorderEdges(member, sIndex, faces[0],
                                       coincidentFaces, notCoincidentFaces));
                }
            }
            return memThatIsPartOfThisEdge;
        }

        /// <summary>
        /// Return the patternmember at the first index of pattern.Members that is the complete member.
        /// </summary>
        public static int GetFirstCompletePatternMember(IPattern pattern)
        {
            // Index of the first member whose faces all pass NominalHelper.AreAlive, or -1.
            for (int i = 0; i < pattern.Members.Count; i++)
            {
                if (NominalHelper.AreAlive(pattern.Members[i].Faces)) return i;
            }
            return -1;
        }

        /// <summary>
        /// Walk through all IPatternMembers of pattern that are complete.
        /// </summary>
        public static IEnumerable<IPatternMember> WalkCompletePatternMembers(IPattern pattern)
        {
            foreach (IPatternMember curMem in pattern.Members)
            {
                if (NominalHelper.AreAlive(curMem.Faces))
                    yield return curMem;
            }
        }
        #endregion


        #region private methods

        /// <summary>
        /// This method should be able to handle tubes being bent at a distance from their ends,
        /// Offset form (Non 3d tuned form), holeless form
        /// </summary>
        /// <param name="member"></param>
        /// <param name="faceIndex"></param>
        /// <param name="substrate"></param>
        /// <param name="coincidentFaces">In/Out Variable, makes calling this method more efficient</param>
        /// <param name="notCoincidentFaces">In/Out Variable, makes calling this method more efficient</param>
        /// <returns></returns>
        private static ICollection<INominalEdge> GetBorderEdges(
            IPatternMember member, int faceIndex,
            INominalFace substrate, Set<INominalFace> coincidentFaces,
            Set<INominalFace> notCoincidentFaces)
        {
            // A member without a face at this index contributes no edges.
            INominalFace curMemFace = member.Faces[faceIndex];
            List<INominalEdge> outList = new List<INominalEdge>();
            if (curMemFace == null)
            {
                return outList;
            }
            //oil pan with holes, top wall extrusions counted as substrate
            foreach (INominalFace curNomFace in curMemFace.AdjacentFaces)
            {
                // Only neighbours outside the member count. The first tier takes edges shared
                // directly with the substrate.
                if (member.Faces.IndexOf(curNomFace) == -1)
                    if (curNomFace == substrate)
                    {
                        outList.AddRange(GetCommonEdges(curMemFace, curNomFace));
                    }
            }
            // Each tier runs only when the one before found nothing.
            if (outList.Count != 0) return outList;
            //inner pieces, and surfaces of the tube at the edges of its bend
            //try to add these faces as coincident faces
            foreach (INominalFace curNomFace in curMemFace.AdjacentFaces)
            {
                // Faces already judged not coincident are skipped without a new geometry
                // comparison. Results stay in the caller's sets for the next member.
                if (member.Faces.IndexOf(curNomFace) == -1 && !notCoincidentFaces.Contains(curNomFace))
                {

                    // For a face not yet cached, the check below casts both faces to IDesignFace
                    // and throws if either is not one.
                    if (coincidentFaces.Contains(curNomFace))
                    {
                        outList.AddRange(GetCommonEdges(curMemFace, curNomFace));
                    }
                    else if (GeometryComparisonHelper.CoincidentForms(
                        ((IDesignFace)curNomFace).ModelerFace, ((IDesignFace)substrate).ModelerFace))
                    {
                        outList.AddRange(GetCommonEdges(curMemFace, curNomFace));
                        coincidentFaces.Add(curNomFace);
                    }
                    else
                    {
                        notCoincidentFaces.Add(curNomFace);
                    }
                }
            }
            if (outList.Count != 0) return outList;
            //however, if those don't work, add all faces (needed to catch faces of the tube sticking out)
            foreach (INominalFace curNomFace in curMemFace.AdjacentFaces)
            {
                // Last resort: edges against every neighbouring face outside the member.
                if (member.Faces.IndexOf(curNomFace) == -1)
                    outList.AddRange(GetCommonEdges(curMemFace, curNomFace));
            }
            return outList;
        }

        private static ICollection<INominalEdge> 
            GetCommonEdges(INominalFace nomFaceA, INominalFace nomFaceB)
        {
            // A missing face on either side gives the shared empty collection.
            if (nomFaceA == null || nomFaceB == null) 
                return EmptyCollection<INominalEdge>.Default;
            return new Set<INominalEdge>(nomFaceA.Edges) ^ new Set<INominalEdge>(nomFaceB.Edges);
        }
        /// <summary>
        /// Appends facesToAdd[i] to member i by replacing every member. Does nothing when the count
        /// differs from the member count, when all entries are null, or when any member already
        /// holds its face.
        /// </summary>
        public static void AddFacesToPatternMembers(IPattern pattern, IList<INominalFace> facesToAdd)
        {
            if (facesToAdd.Count != pattern.Members.Count)
                return;

            bool allNull = true;
            foreach (INominalFace nomFace in facesToAdd)
            {
                if (nomFace != null)
                {
                    allNull = false;
                    break;
                }
            }

            if (allNull)
            {
                return;
            }

            // A snapshot, since members are deleted below and the child list changes.
            IList<IPatternMember> members = new List<IPatternMember>(pattern.Members);

            int i = 0;
            //pattern members do not contain replacement faces
            foreach (IPatternMember member in members)
            {
                INominalFace curNomFace = facesToAdd[i++];
                // One member already holding its face stops the whole call and leaves every member
                // as it was.
                if (curNomFace != null && member.Faces.Contains(curNomFace))
                {
                    return;
                }
            }

            //since members don't contain replacement faces we need to create replacement structures
            IList<IList<INominalFace>> facesResult = new List<IList<INominalFace>>();
            i = 0;
            foreach (IPatternMember member in members)
            {
                INominalFace curNomFace = facesToAdd[i++];
                IList<INominalFace> faces = new List<INominalFace>(member.Faces);
                // Appended even when null, and at the end, so every member keeps the same face
                // count and existing face indices stay aligned.
                faces.Add(curNomFace);
                facesResult.Add(faces);
            }

            //create them and transform them
            IList<IPatternMember> patternMembersResult = new List<IPatternMember>(pattern.Members.Count);
            int j = 0;
            foreach (IPatternMember member in members)
            {
                // The transform is read from the old member here, so deletion must come after this
                // loop.
                IPatternMember  pMemType = PatternMember.Create(pattern, facesResult[j++]);
                pMemType.Transform = member.Transform;
                patternMembersResult.Add(pMemType);
            }
            //delete original members
            foreach (IPatternMember member in members)
            {
                member.Delete();
            }

            // The new members take the old order, which keeps member indices valid.
            pattern.ReorderChildren(patternMembersResult);
        }

        /// <summary>
        /// Returns the alive faces of all members of the pattern.
        /// </summary>
        /// <returns>
        /// Returns a list of alive faces.
        /// </returns>
        public static IList<INominalFace> GetAliveFaces(IPattern pattern)
        {
            // Faces are flattened across members, so positions no longer match face indices.
            List<INominalFace> faces = new List<INominalFace>();
            foreach (IPatternMember member in pattern.Members)
            {
                faces.AddRange(GetAliveFaces(member));
            }
            return faces;
        }

        public static IList<INominalFace> GetAliveFaces(IPatternMember member)
        {
            return ListHelper.Create(
                Walk.Filter<INominalFace>(member.Faces,
                (nomFace) =>
                {
                    // Null entries (copies without the face) and deleted faces are dropped.
                    return nomFace != null && !nomFace.IsDeleted;
                }));
        }

        /// <summary>
        /// Call before the edit. Each index is the member's position at this time, which
        /// RecordRemovedPatternMembers needs once members are deleted. Null input gives an empty
        /// map.
        /// </summary>
        public static MultiValueDictionary<IPattern, Pair<IPatternMember, int>>
            GetPatternGeneratorToPatternMemberAndIndex(ICollection<IEvaluation> evaluations)
        {
            MultiValueDictionary<IPattern, Pair<IPatternMember, int>> pattern2Members =
                new MultiValueDictionary<IPattern, Pair<IPatternMember, int>>();
            if (evaluations == null) return pattern2Members;
            
            // Dead evaluations are removed before resolving members.
            evaluations = new List<IEvaluation>(Walk.Filter<IEvaluation>(evaluations, (eval) => { return NominalHelper.IsAlive(eval); }));

            //Attempt to get IPatternMember from the evaluations
            ICollection<IPatternMember> members;
            if (TryGetMembersFromAnything(evaluations, out members))
            {
                foreach (IPatternMember member in members)
                {
                    IPattern pattern = member.Parent;
                    // A member reached through several evaluations is added once per evaluation.
                    // The later map by index collapses these duplicates.
                    int index = pattern.Members.IndexOf(member);
                    pattern2Members.Add(pattern, new Pair<IPatternMember, int>(member, index));

                }
            }
            return pattern2Members;
        }

        public static void RecordRemovedPatternMembers(
            MultiValueDictionary<IPattern, Pair<IPatternMember, int>> pattern2Members)
        {
            if (pattern2Members == null) return;
            foreach (KeyValuePair<IPattern, ICollection<Pair<IPatternMember, int>>> curItem in pattern2Members)
            {
                IPattern pattern = curItem.Key;
                //must be check for delete state because this is done post edit, and pattern generator is stored on pattern
                if (pattern.IsDeleted) continue;
                // Only 2D generators record removals. Patterns with other generators are skipped.
                PatternGenerator2D gen = PatternBaseHelper.GetGenerator(pattern) as PatternGenerator2D;
                if (gen != null)
                {
                    Dictionary<int, IPatternMember> memberMap = new Dictionary<int, IPatternMember>();
                    //must be check for delete state because members are not in the dependency tree of the pattern
                    foreach (Pair<IPatternMember, int> item in curItem.Value)
                    {
                        // Only members the edit actually deleted are recorded, keyed by their old
                        // index.
                        if (item.First.IsDeleted)
                        {
                            memberMap[item.Second] = item.First;
                        }
                    }
                    gen.RecordRemovedPatternMemberIndices(memberMap);
                    // Stores the updated generator back on the pattern.
                    PatternBase.SetPatternBase(pattern, gen);
                }
            }
        }
        #endregion


        #region IPattern Members
        public delegate bool SkipPatternMember(IPatternMember member);
        public delegate Matrix GetOtherMemberTransform(IPatternMember member, IPatternMember otherMember, Matrix seedTrans);
        

        /// <summary>
        /// Child order is member order, and face and member indices throughout depend on it.
        /// </summary>
        public new IList<IPatternMember> Members
        {
            get { return GetChildren<IPatternMember>(); }
        }

        IList<IPatternMemberBase> IPatternBase.Members
        {
            get
            {
                return GetChildren<IPatternMemberBase>();
            }
        }

        public IList<Matrix> Transforms
        {
            get
            {
                // One transform per member, in member order.
                return ListHelper.ConvertAll<IPatternMember, Matrix>(Members,
                    delegate(IPatternMember member) { return member.Transform; });
            }
        }

        public IPatternGenerator Generator
        {
            get
            {
                return PatternBaseHelper.GetGenerator(this);
            }
        }

        /// <summary>
        /// Returns a point for something to originate from.  This is not designed to be exact.
        /// </summary>
        /// <param name="ignoreCommonFaces">When flipped, the pattern two-steps, common faces should be ignored.</param>
        /// <param name="origin">The origin point for things to fan out from, if it is found.</param>
        /// <returns>
        /// Returns the index of the pattern member that the origins are found from.
        /// Returns -1 if no origin was found.
        /// </returns>
        public static int TryGetPatternOrigin(IPattern pattern, bool ignoreCommonFaces, out Point3D origin)
        {
            //from the first member, find the first face that is not null, return from it
            for (int i = 0; i < pattern.Members.Count; i++)
            {
                // Uses the centre of the bounding box of the member's faces in their own
                // coordinates (identity matrix). Faces spanning x 0..10, y 0..4 and z 0..2 give
                // (5, 2, 1).
                Box box = new Box();
                IPatternMember curMem = pattern.Members[i];
                // The last member has no next member, so none of its faces is skipped as common.
                IPatternMember nextMem = (i + 1 < pattern.Members.Count)
                    ? pattern.Members[i + 1] : null;
                for (int j = 0; j < curMem.Faces.Count; j++)
                {
                    if (curMem.Faces[j] != null)
                    {
                        // A next member with a different face count ends the search with -1 rather
                        // than trying later members. This is checked only when a non-null face is
                        // met.
                        if (nextMem != null && nextMem.Faces.Count != curMem.Faces.Count)
                        {
                            origin = Point3D.Origin;
                            return -1;
                        }
                        // With ignoreCommonFaces, faces the next member lacks are left out of the
                        // box.
                        if (ignoreCommonFaces && nextMem != null && nextMem.Faces[j] == null)
                        {
                            continue;
                        }
                        box = Box.Unite(box, ((IDesignFace)curMem.Faces[j]).ModelerFace.GetBoundingBox(Matrix.Identity));
                    }
                }
                // When a member's faces are all null or skipped, its box is empty and the search
                // moves to the next member.
                if (!box.IsEmpty)
                {
                    origin = box.Center;
                    return i;
                }
            }
            origin = Point3D.Origin;
            return -1;
        }
        #endregion
    }
}
