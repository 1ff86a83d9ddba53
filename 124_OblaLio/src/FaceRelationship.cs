/*
 * Works out how transforms chosen for faces spread through patterns. It also gives face
 * relationships their shared update state and static helpers for thin offsets and face offsets.
 * TryGetPatternTransforms reads the part's face-to-member table and finds patterns to move whole
 * (GetWholePatternTransforms) and members whose faces all share one selected transform
 * (GetEntireSelectedMemberTransform). It regenerates anchored members through a 2D generator
 * (GetTransformsWithAnchor), applies the results with TransformPatternMembers, and writes the
 * transforms of the remaining patterned faces into the shared transTable. TryGetPatternDependences
 * grows a face list from that same table. Update snapshots the update state of both faces, which
 * subclasses read back through FirstState and SecondState.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
	public abstract partial class FaceRelationship : Evaluation, IFaceRelationship, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IFaceRelationship>, IHasIndirectParentBody
	{
		/// <summary>
		/// Update state of FirstFace captured at the end of Update; null until Update has run.
		/// </summary>
		private IUpdateState firstState;

		/// <summary>
		/// Counterpart of firstState for SecondFace.
		/// </summary>
		private IUpdateState secondState;

		public abstract IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker);

		/// <summary>
		/// Fills transTable with the transforms that pattern members imply from the face transforms
		/// in nomFacesTransforms, and returns whether any pattern or patterned face changed. With
		/// TransformOtherPatternMembers off, it only pre-multiplies each touched member's own
		/// transform and returns false without touching transTable. Otherwise it moves whole
		/// patterns, regenerates anchored members, and then spreads transforms to the other
		/// patterned faces.
		/// </summary>
		private static bool TryGetPatternTransforms(IPart part, ICollection<KeyValuePair<INominalFace, Matrix>> nomFacesTransforms, IDictionary<INominalFace, Matrix> transTable, Set<INominalFace> anchoredPatternFaces, TransformCommandOptions options)
		{
			IMultiValueDictionary<INominalFace, IPatternMember> faceToMemberTable = Pattern.GetFaceToMemberTable(part);
			Set<INominalFace> handledFaces = new Set<INominalFace>();
			bool result = false;
			if (!options.PatternOptions.TransformOtherPatternMembers)
			{
				foreach (KeyValuePair<INominalFace, Matrix> nomFacesTransform in nomFacesTransforms)
				{
					// A member's faces are marked handled once its transform is applied, so
					// another selected face of the same member does not apply the transform a
					// second time.
					if (handledFaces.Contains(nomFacesTransform.Key))
					{
						continue;
					}
					foreach (IPatternMember member in faceToMemberTable.GetValues(nomFacesTransform.Key))
					{
						// Pre-multiplying applies the face's transform after the member's existing
						// placement: a translation T on a member placed at M gives T * M.
						member.Transform = nomFacesTransform.Value * member.Transform;
						IList<INominalFace> faces = member.Faces;
						foreach (INominalFace face in faces)
						{
							if (face != null)
							{
								handledFaces.Add(face);
							}
						}
					}
				}
				return result;
			}
			IDictionary<IPattern, Matrix> wholePatternTransforms = GetWholePatternTransforms(nomFacesTransforms, transTable, faceToMemberTable);
			// Patterns already moved whole are passed as excluded, so their members are not also
			// regenerated with anchors below.
			IDictionary<IPatternMember, Matrix> entireSelectedMemberTransform = GetEntireSelectedMemberTransform(nomFacesTransforms, transTable, faceToMemberTable, wholePatternTransforms.Keys);
			IDictionary<IPattern, ICollection<int>> patternAnchors = PatternAnchors(anchoredPatternFaces);
			Set<IPatternMember> anchorUnsuccessful = new Set<IPatternMember>();
			foreach (KeyValuePair<IPatternMember, Matrix> memberEntry in entireSelectedMemberTransform)
			{
				IPatternMember member = memberEntry.Key;
				Matrix memberTransform = memberEntry.Value;
				IPattern parent = member.Parent;
				int moving = parent.Members.IndexOf(member);
				// A pattern with no anchored faces gets an empty anchor set, so a failed generator
				// transform counts as anchor-unsuccessful rather than an error.
				if (!patternAnchors.TryGetValue(parent, out var anchors))
				{
					anchors = new Set<int>();
				}
				bool memberAnchorUnsuccessful;
				PatternGenerator2D newGenerator;
				IList<Matrix> transformsWithAnchor = GetTransformsWithAnchor(parent, memberTransform, moving, anchors, out memberAnchorUnsuccessful, out newGenerator);
				// Null means there are no per-member transforms. When anchorUnsuccessful is set
				// (no 2D generator, or no anchors), the member is skipped and later left out of
				// the spread predicate. When anchors exist, the command fails instead.
				if (transformsWithAnchor == null)
				{
					if (memberAnchorUnsuccessful)
					{
						anchorUnsuccessful.Add(member);
						continue;
					}
					throw CommandException.Create(Properties.Resources.FailedToMaintainPattern);
				}
				TransformPatternMembers(parent, transformsWithAnchor, transTable);
				if (newGenerator != null)
				{
					// Replaces the pattern's generator with the one regenerated for the new member
					// positions.
					PatternBase.SetPatternBase(parent, newGenerator);
				}
				result = true;
			}
			foreach (KeyValuePair<IPattern, Matrix> patternEntry in wholePatternTransforms)
			{
				TransformPatternMembers(patternEntry.Key, patternEntry.Value, transTable);
				result = true;
			}
			foreach (KeyValuePair<INominalFace, Matrix> faceTransform in nomFacesTransforms)
			{
				if (handledFaces.Contains(faceTransform.Key))
				{
					continue;
				}
				// The predicate passes members whose pattern was moved whole or that were
				// regenerated successfully above. Each returned face and its transform is written
				// into transTable, overwriting any earlier entry.
				IDictionary<INominalFace, Matrix> allOtherPatternedFaces = Pattern.GetAllOtherPatternedFaces(faceToMemberTable, faceTransform.Key, faceTransform.Value, (IPatternMember member) => wholePatternTransforms.ContainsKey(member.Parent) || (entireSelectedMemberTransform.ContainsKey(member) && !anchorUnsuccessful.Contains(member)), null);
				foreach (INominalFace otherFace in allOtherPatternedFaces.Keys)
				{
					result = true;
					transTable[otherFace] = allOtherPatternedFaces[otherFace];
				}
			}
			return result;
		}

		/// <summary>
		/// Null faces are ignored, so a member with no faces, or only null faces, counts as fully
		/// selected.
		/// </summary>
		private static bool AreAllFacesOfMemberSelected(IPatternMember member, IDictionary<INominalFace, Matrix> transTable)
		{
			foreach (INominalFace face in member.Faces)
			{
				if (face != null && !transTable.ContainsKey(face))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Maps each member reached from a selected face to the one transform shared by all its
		/// faces. Members that are already mapped, not fully selected, or in excludePatterns are
		/// skipped. A member whose faces carry different transforms, or whose faces are all null,
		/// gets no entry.
		/// </summary>
		private static IDictionary<IPatternMember, Matrix> GetEntireSelectedMemberTransform(ICollection<KeyValuePair<INominalFace, Matrix>> nomFacesTransforms, IDictionary<INominalFace, Matrix> transTable, IMultiValueDictionary<INominalFace, IPatternMember> faceToMember, ICollection<IPattern> excludePatterns)
		{
			IDictionary<IPatternMember, Matrix> memberTransforms = new Dictionary<IPatternMember, Matrix>();
			foreach (KeyValuePair<INominalFace, Matrix> nomFacesTransform in nomFacesTransforms)
			{
				foreach (IPatternMember member in faceToMember.GetValues(nomFacesTransform.Key))
				{
					if (memberTransforms.ContainsKey(member) || !AreAllFacesOfMemberSelected(member, transTable) || excludePatterns.Contains(member.Parent))
					{
						continue;
					}
					Matrix commonTransform = null;
					foreach (INominalFace face in member.Faces)
					{
						if (face != null)
						{
							// Uses Matrix's != operator; the first mismatch drops the member.
							if (commonTransform != null && transTable[face] != commonTransform)
							{
								commonTransform = null;
								break;
							}
							commonTransform = transTable[face];
						}
					}
					if (commonTransform != null)
					{
						memberTransforms.Add(member, commonTransform);
					}
				}
			}
			return memberTransforms;
		}

		/// <summary>
		/// Conjugates transform by the offset between the two members, M = from.Transform *
		/// to.Transform.Inverse, giving M.Inverse * transform * M. When both members have the same
		/// transform, M is identity and transform comes back unchanged.
		/// </summary>
		public static Matrix RecenterPatternMemberTransform(IPatternMember from, IPatternMember to, Matrix transform)
		{
			Matrix matrix = from.Transform * to.Transform.Inverse;
			return matrix.Inverse * transform * matrix;
		}

		/// <summary>
		/// Finds patterns that must move as a whole: a pattern with two members whose selected
		/// faces sit at the same index. Such a pair marks the pattern when the second face's
		/// transform differs from the first recentered onto its member, or when either member is
		/// fully selected. The two raw transforms must then be equal, and every pair for that
		/// pattern must agree, or FailedToMaintainPattern is thrown.
		/// </summary>
		private static IDictionary<IPattern, Matrix> GetWholePatternTransforms(ICollection<KeyValuePair<INominalFace, Matrix>> nomFacesTransforms, IDictionary<INominalFace, Matrix> transTable, IMultiValueDictionary<INominalFace, IPatternMember> faceToMember)
		{
			Dictionary<IPattern, Matrix> patternTransforms = new Dictionary<IPattern, Matrix>();
			Dictionary<IPattern, IDictionary<int, IPatternMember>> membersByPattern = new Dictionary<IPattern, IDictionary<int, IPatternMember>>();
			Dictionary<INominalFace, Matrix> faceTransforms = new Dictionary<INominalFace, Matrix>();
			foreach (KeyValuePair<INominalFace, Matrix> nomFacesTransform in nomFacesTransforms)
			{
				INominalFace key = nomFacesTransform.Key;
				Matrix value = nomFacesTransform.Value;
				if (!faceToMember.ContainsKey(key))
				{
					continue;
				}
				foreach (IPatternMember member in faceToMember.GetValues(key))
				{
					// Recorded before the lookup, so the first member's face at this index can
					// later be read back from faceTransforms.
					faceTransforms[key] = value;
					// Members are paired by the position of the selected face in their Faces list,
					// not by the face itself.
					int faceIndex = member.Faces.IndexOf(key);
					if (membersByPattern.TryGetValue(member.Parent, out var membersByIndex))
					{
						if (membersByIndex.ContainsKey(faceIndex))
						{
							IPatternMember patternMember = membersByIndex[faceIndex];
							Matrix matrix = faceTransforms[patternMember.Faces[faceIndex]];
							// If recentering the first member's transform onto this member gives
							// value, and neither member is fully selected, nothing is recorded for
							// the pair.
							if (RecenterPatternMemberTransform(patternMember, member, matrix) != value || AreAllFacesOfMemberSelected(patternMember, transTable) || AreAllFacesOfMemberSelected(member, transTable))
							{
								if (matrix != value)
								{
									throw CommandException.Create(Properties.Resources.FailedToMaintainPattern);
								}
								if (patternTransforms.ContainsKey(member.Parent))
								{
									if (patternTransforms[member.Parent] != value)
									{
										throw CommandException.Create(Properties.Resources.FailedToMaintainPattern);
									}
								}
								else
								{
									patternTransforms.Add(member.Parent, value);
								}
							}
						}
						else
						{
							// Only the first member seen at each face index is kept; later members
							// at that index are compared against it.
							membersByIndex.Add(faceIndex, member);
						}
					}
					else
					{
						membersByIndex = new Dictionary<int, IPatternMember>();
						membersByIndex.Add(faceIndex, member);
						membersByPattern.Add(member.Parent, membersByIndex);
					}
				}
			}
			return patternTransforms;
		}

		/// <summary>
		/// Repeats the one transform once per member and hands the list to the per-member overload.
		/// </summary>
		public static void TransformPatternMembers(IPatternBase pattern, Matrix transform, IDictionary<INominalFace, Matrix> transTable)
		{
			IList<Matrix> memberTransforms = new List<Matrix>(pattern.Members.Count);
			foreach (IPatternMemberBase member in pattern.Members)
			{
				memberTransforms.Add(transform);
			}
			TransformPatternMembers(pattern, memberTransforms, transTable);
		}

		/// <summary>
		/// Works on the master pattern and returns without changes, leaving transTable untouched,
		/// when the transform count differs from its member count. The first member is reset to
		/// identity, so each later member i becomes T_i * M_i * T_0.Inverse. Example: one transform
		/// T for every member gives T * M_i * T.Inverse.
		/// </summary>
		public static void TransformPatternMembers(IPatternBase pattern, IList<Matrix> transforms, IDictionary<INominalFace, Matrix> transTable)
		{
			Matrix matrix = null;
			pattern = Occurrence.GetMaster(pattern);
			if (transforms.Count != pattern.Members.Count)
			{
				return;
			}
			foreach (Pair<IPatternMemberBase, Matrix> item in Walk.InParallel(pattern.Members, transforms))
			{
				IPatternMemberBase first = item.First;
				Matrix second = item.Second;
				if (matrix == null)
				{
					first.Transform = Matrix.Identity;
					// first.Transform is identity here, so this is just second.Inverse.
					matrix = (second * first.Transform).Inverse;
				}
				else
				{
					first.Transform = second * first.Transform * matrix;
				}
				if (transTable != null && first is IPatternMember patternMember)
				{
					foreach (INominalFace face in patternMember.Faces)
					{
						if (face != null)
						{
							// Each non-null face of the member is mapped to that member's own
							// transform from the list.
							transTable[face] = second;
						}
					}
				}
			}
		}

		/// <summary>
		/// Asks the pattern's 2D generator to move member index moving by transform while keeping
		/// the anchored indices, then turns the new generator's transforms into one transform per
		/// member. It returns null with anchorUnsuccessful true when there is no 2D generator, or
		/// when generator.Transform fails with no anchors. A failure with anchors present returns
		/// null with anchorUnsuccessful false.
		/// </summary>
		public static IList<Matrix> GetTransformsWithAnchor(IPatternBase pattern, Matrix transform, int moving, ICollection<int> anchors, out bool anchorUnsuccessful, out PatternGenerator2D newGenerator)
		{
			anchorUnsuccessful = false;
			newGenerator = null;
			PatternGenerator2D generator = PatternBaseHelper.GetGenerator(pattern) as PatternGenerator2D;
			if (generator != null)
			{
				newGenerator = generator.Transform(transform, moving, anchors);
			}
			if (generator == null)
			{
				anchorUnsuccessful = true;
				return null;
			}
			if (newGenerator == null)
			{
				anchorUnsuccessful = (anchors.Count == 0);
				return null;
			}
			IList<Matrix> transforms = newGenerator.Transforms;
			IList<Matrix> result = new List<Matrix>(generator.Transforms.Count);
			Matrix movingTransform = pattern.Members[moving].Transform;
			Matrix newMovingTransform = transforms[moving];
			foreach (Pair<Matrix, Matrix> item in Walk.InParallel(pattern.Transforms, transforms))
			{
				Matrix first = item.First;
				Matrix second = item.Second;
				// For member i, the product takes the new generator transform, removes the moving
				// member's new generator transform, applies transform to the moving member's
				// current placement, and removes i's old pattern transform. When i equals moving,
				// the first two factors cancel, leaving transform * movingTransform *
				// first.Inverse.
				result.Add(second * newMovingTransform.Inverse * transform * movingTransform * first.Inverse);
			}
			return result;
		}

		/// <summary>
		/// Groups anchored faces by master pattern, listing for each the index of the face's master
		/// member among that master's members.
		/// </summary>
		public static IDictionary<IPattern, ICollection<int>> PatternAnchors(ICollection<INominalFace> anchoredPatternFaces)
		{
			Dictionary<IPattern, ICollection<int>> anchors = new Dictionary<IPattern, ICollection<int>>();
			foreach (IPatternMember member in Pattern.GetPatternMembersFromSelection(CollectionHelper.ConvertAll<INominalFace, IEvaluation>(anchoredPatternFaces)))
			{
				IPattern master = Occurrence.GetMaster(member.Parent);
				if (!anchors.ContainsKey(master))
				{
					anchors.Add(master, new List<int>());
				}
				anchors[master].Add(master.Members.IndexOf(Occurrence.GetMaster(member)));
			}
			return anchors;
		}

		/// <summary>
		/// Adds to foundFaces, through a modifier while foundFaces is being enumerated, the other
		/// patterned faces of each found face that already has a transform, and records their
		/// transforms in transTable. The predicate passes only members whose faces are all non-null
		/// and present in transTable. Returns true when any such face is found, even one already in
		/// the list.
		/// </summary>
		private static bool TryGetPatternDependences(IPart part, ICollection<INominalFace> foundFaces, IDictionary<INominalFace, Matrix> transTable)
		{
			IMultiValueDictionary<INominalFace, IPatternMember> faceToMemberTable = Pattern.GetFaceToMemberTable(part);
			bool result = false;
			using (CollectionModifier<INominalFace> collectionModifier = CollectionHelper.GetModifier(foundFaces))
			{
				foreach (INominalFace foundFace in foundFaces)
				{
					if (!transTable.TryGetValue(foundFace, out var patternTransform))
					{
						continue;
					}
					IDictionary<INominalFace, Matrix> allOtherPatternedFaces = Pattern.GetAllOtherPatternedFaces(faceToMemberTable, foundFace, patternTransform, delegate(IPatternMember member)
					{
						IList<INominalFace> faces = member.Faces;
						foreach (INominalFace face in faces)
						{
							if (face == null || !transTable.ContainsKey(face))
							{
								return false;
							}
						}
						return true;
					}, null);
					foreach (INominalFace key in allOtherPatternedFaces.Keys)
					{
						result = true;
						// Faces already in the collection keep their existing transTable entry.
						if (!collectionModifier.Contains(key))
						{
							transTable[key] = allOtherPatternedFaces[key];
							collectionModifier.Add(key);
						}
					}
				}
			}
			return result;
		}

		protected internal FaceRelationship(IEvalContext context, IFaceRelationshipDef def)
			: base(context, def)
		{
		}

		/// <summary>
		/// Face relationships have no occurrences; this returns null, and being sealed, subclasses
		/// cannot change that.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return null;
		}

		public IMoniker<IFaceRelationship> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IFaceRelationship>(sourceContext);
		}

		public IMoniker<IFaceRelationship> Moniker => GetMoniker<IFaceRelationship>(base.Context);

		public IFaceRelationshipDef Definition => (IFaceRelationshipDef)base.Definition;

		/// <summary>
		/// Narrows the base Parent to IPart; the getter casts, so a parent that is not an IPart
		/// throws InvalidCastException.
		/// </summary>
		public new IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		/// <summary>
		/// Hides rather than overrides the base Update, so a call through an Evaluation reference
		/// skips the face-state snapshot. The states are read after base.Update, so they reflect
		/// the faces after it has run.
		/// </summary>
		public new void Update()
		{
			base.Update();
			firstState = FirstFace.UpdateState;
			secondState = SecondFace.UpdateState;
		}

		protected IUpdateState FirstState => firstState;

		protected IUpdateState SecondState => secondState;

		public static bool ChangeThinOffsets(INominalBody nomBody, params KeyValuePair<INominalFace, double>[] nomFaceOffsets)
		{
			// The cast selects the collection overload; passing the array directly would bind back
			// to this params overload and recurse.
			return ChangeThinOffsets(nomBody, (ICollection<KeyValuePair<INominalFace, double>>)nomFaceOffsets);
		}

		/// <summary>
		/// Sets the offset of the offset relationship of each face (its thin offset) to the value given
		/// for the face. False, with nothing changed, when a face has no offset relationship in the body's part.
		/// </summary>
		public static bool ChangeThinOffsets(INominalBody nomBody, ICollection<KeyValuePair<INominalFace, double>> nomFaceOffsets)
		{
			// All lookups finish before any offset is written. Empty input returns true. A face
			// listed twice has its offsets set in order, so the last value stays.
			var relationshipOffsets = new List<KeyValuePair<IOffsetRelationship, double>>();
			foreach (KeyValuePair<INominalFace, double> nomFaceOffset in nomFaceOffsets)
			{
				IOffsetRelationship relationship = FaceRelationshipHelper.FindRelationship<IOffsetRelationship>(nomFaceOffset.Key, nomBody.Parent);
				if (relationship == null)
					return false;
				relationshipOffsets.Add(new KeyValuePair<IOffsetRelationship, double>(relationship, nomFaceOffset.Value));
			}
			foreach (KeyValuePair<IOffsetRelationship, double> relationshipOffset in relationshipOffsets)
				relationshipOffset.Key.Offset = relationshipOffset.Value;
			return true;
		}

		public static ModificationResult OffsetFaces(INominalBody nomBody, OffsetMode offsetMode, bool keepMirror, bool doRBI, out ICollection<INominalBody> additionalBodies, params KeyValuePair<INominalFace, double>[] nomFaceOffsets)
		{
			// Forwards to the collection overload, which takes the offsets before the out
			// parameter.
			return OffsetFaces(nomBody, offsetMode, keepMirror, doRBI, nomFaceOffsets, out additionalBodies);
		}

		public static ModificationResult OffsetFaces(INominalBody nomBody, OffsetMode offsetMode, bool keepMirror, bool doRBI, ICollection<KeyValuePair<INominalFace, double>> nomFaceOffsets, out ICollection<INominalBody> additionalBodies)
		{
			// Overlapping fillets are allowed for every mode except IgnoreRelationships (the plain offset).
			bool allowOverlaps = offsetMode != OffsetMode.IgnoreRelationships;
			// doRBI becomes the option's RepairBodyIntersections flag; the final overload's second
			// out value is discarded.
			OffsetFaceOption offsetOption = new OffsetFaceOption(offsetMode, new FilletSearchHelper(false, null, FilletSearchType.All, allowOverlaps), keepMirror)
			{
				RepairBodyIntersections = doRBI
			};
			return OffsetFaces(nomBody, nomFaceOffsets, offsetOption, out additionalBodies, out var _);
		}
	}
}
