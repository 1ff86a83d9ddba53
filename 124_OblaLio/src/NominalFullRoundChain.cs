/*
 * Models a chain of full-round fillet faces, each blending one center face between two support
 * faces, that can be removed from the solid and later rebuilt. Delete first deletes the children.
 * It then removes the chain's live faces through DeleteInternal and records each resulting center
 * face with its two supports in centerToSupports, setting the removed flag. Apply does nothing to
 * this chain unless it is removed. If it is, Apply rebuilds a three-face blend per recorded center
 * and then links each new full-round face to the nearest old center face in the label tracker.
 * Children are handled around these steps: Delete goes in forward order, Apply in reverse.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio {
	public sealed class NominalFullRoundChain : NominalBlends {
		/// <summary>
		/// Maps each center face left after deletion to its left and right support faces; it is
		/// null until a successful Delete.
		/// </summary>
		Dictionary<INominalFace, Pair<INominalFace, INominalFace>> centerToSupports;
		NominalFullRoundChain() {
		}
		/// <summary>
		/// The radius is stored only when the first face's blend radius is constant, and the new
		/// chain registers itself with a non-null parent.
		/// </summary>
		public NominalFullRoundChain(INominalBlends parent, INominalFace nomFace) : this() {
			removed = false;
			this.parent = parent;
			IFilletInfo filletInfo = FilletFace.GetFilletInfo(((IDesignFace)nomFace).ModelerFace);
			isConstant = filletInfo.BlendRadius.IsConstant;
			if(isConstant)
				signedRadOrDist = filletInfo.BlendRadius.SignedRadius;
			AddFace(nomFace);
			if(parent != null) {
				parent.AddChild(this);
			}
		}//constructor
		public override BlendType BlendType {
			get { 
				return BlendType.ThreeFacesBlend;
			}
		}
		public double SignedRadius {
			get {
				return signedRadOrDist;
			}
		}
		public Dictionary<INominalFace, Pair<INominalFace, INominalFace>> CenterToSupports {
			get {
				return centerToSupports;
			}
		}
		/// <summary>
		/// The private constructor skips the face and parent setup, so the clone gets only the
		/// copied data and is not added to any parent here.
		/// </summary>
		public override INominalBlends IsolatedClone() {
			NominalFullRoundChain newChain = new NominalFullRoundChain();
			CopyDataTo(newChain);
			return newChain;
		}//IsolatedClone()
		void CopyDataTo(NominalFullRoundChain newChain) {
			base.CopyDataTo(newChain);
			if(centerToSupports != null) {
				newChain.centerToSupports = new Dictionary<INominalFace, Pair<INominalFace, INominalFace>>();
				// New Pair objects are made for the copy, but they refer to the same face objects
				// as the source.
				foreach(KeyValuePair<INominalFace, Pair<INominalFace, INominalFace>> pair in centerToSupports)
					newChain.centerToSupports[pair.Key] = new Pair<INominalFace, INominalFace>(pair.Value.First, pair.Value.Second);
			}
		}// CopyDataTo()
		public override bool Apply(INominalForm form, IReusableLabelTracker reusableLabelTracker) {
			// A chain that has not been removed only passes Apply on to its children.
			if(!removed) {
				bool childResult = false;
				foreach(INominalBlends child in Walk.InReverse(children)) {
					if(child.Apply(form, reusableLabelTracker))
						childResult = true;
				}
				return childResult;
			}
			bool result = false;
			ICollection<IBlend3Faces> details = GetDetails(reusableLabelTracker);
			// Midpoints are taken before any blending because the faces may be changed or deleted
			// afterwards; they are used later to match new faces to old centers.
			Dictionary<IFace, Point3D> middleToMidPoint = new Dictionary<IFace, Point3D>();
			Dictionary<IFace, Point3D> sideToMidPoint = new Dictionary<IFace, Point3D>();
			foreach(IBlend3Faces component in details) {
				IFace face = component.FacesToBlend.AtMiddle;
				middleToMidPoint[face] = face.MidPoint();
				face = component.FacesToBlend.AtLeft;
				sideToMidPoint[face] = face.MidPoint();
				face = component.FacesToBlend.AtRight;
				sideToMidPoint[face] = face.MidPoint();
			}
			Set<IFace> changedFaces = new Set<IFace>();
			foreach(IBlend3Faces newBlend in details) {
				FullBlendFaces full = newBlend.FacesToBlend;
				if(full.AtMiddle.IsDeleted || full.AtLeft.IsDeleted || full.AtRight.IsDeleted)
					continue;
				// A blend is skipped if a face it uses was already changed or created by an
				// earlier blend in this pass, so no face is blended twice.
				if(changedFaces.Contains(full.AtMiddle))
					continue;
				if(changedFaces.Contains(full.AtLeft))
					continue;
				if(changedFaces.Contains(full.AtRight))
					continue;
				ISolidBody resultBody = null;
				if(newBlend.BlendFull(out resultBody)) {
					// Any successful rebuild clears the removed flag, so a later Delete can remove
					// the chain again.
					removed = false;
					result = true;
					changedFaces.AddRange(reusableLabelTracker.ChangedFaces);
					changedFaces.AddRange(reusableLabelTracker.CreatedFaces);
				}
			}
			// Old faces that were only modified are taken out of both candidate sets, leaving only
			// newly created faces to match and only untouched centers to match them to.
			foreach(IFace face in new Set<IFace>(changedFaces)) {
				if(face.IsDeleted)
					changedFaces.Remove(face);
				else if(middleToMidPoint.ContainsKey(face) || sideToMidPoint.ContainsKey(face)) {
					changedFaces.Remove(face);
					middleToMidPoint.Remove(face);
					sideToMidPoint.Remove(face);
				}
			}
			foreach(IFace face in new Set<IFace>(changedFaces)) {
				if(FilletFace.GetFilletInfo(face).IsFullRound) {
					Point3D facePoint = face.MidPoint();
					IFace found = null;
					double minDist = Double.MaxValue;
					// Nearest-midpoint search: a new full-round face is tied to the remaining old
					// center whose stored midpoint is closest to its own.
					foreach(KeyValuePair<IFace, Point3D> pair in middleToMidPoint) {
						double localDist = Point3D.GetDistanceOfTwoPoints(facePoint, pair.Value);
						if(minDist > localDist) {
							minDist = localDist;
							found = pair.Key;
						}
					}
					if(found != null) {
						reusableLabelTracker.SetRelation(face, found);
						// Removing the matched center keeps any old center from being tied to more
						// than one new face.
						middleToMidPoint.Remove(found);
						changedFaces.Remove(face);
					}
				}
			}
			reusableLabelTracker.Apply();
			foreach(INominalBlends child in Walk.InReverse(children)) {
				if(child.Apply(form, reusableLabelTracker))
					result = true;
			}
			return result;
		}//Apply()
		/// <summary>
		/// Yields nothing unless the chain is removed and has a mapping. Centers that are deleted
		/// or already full round, and entries with a deleted support, are left out; the order
		/// passed to FullBlendFaces is left, center, right.
		/// </summary>
		IList<IBlend3Faces> GetDetails(ITracker tracker) {
			List<IBlend3Faces> blends = new List<IBlend3Faces>();
			if(!removed || centerToSupports == null)
				return blends;
			foreach(KeyValuePair<INominalFace, Pair<INominalFace, INominalFace>> pair in centerToSupports) {
				INominalFace center = pair.Key;
				INominalFace left = pair.Value.First;
				INominalFace right = pair.Value.Second;
				if(center.IsDeleted || FilletFace.GetFilletInfo(((IDesignFace)center).ModelerFace).IsFullRound || left.IsDeleted || right.IsDeleted)
					continue;
				IBlend3Faces newBlend = new Blend3Faces(new FullBlendFaces(((IDesignFace)left).ModelerFace, ((IDesignFace)center).ModelerFace, ((IDesignFace)right).ModelerFace), tracker);
				blends.Add(newBlend);
			}
			return blends;
		}//GetDetails()
		/// <summary>
		/// The chain's result is true if any child deletion succeeded, even when this chain's own
		/// deletion fails or it has no live faces.
		/// </summary>
		public override bool Delete(IReusableLabelTracker reusableLabelTracker, IModelerStatus status) {
			bool result = false;
			foreach(INominalBlends child in children) {
				if(child.Delete(reusableLabelTracker, status))
					result = true;
			}
			IList<INominalFace> full = Update();
			if(full.Count == 0)
				return result;
			Dictionary<INominalFace, Pair<INominalFace, INominalFace>> resultingFaceMapping;
			if(!DeleteInternal(full, reusableLabelTracker, out resultingFaceMapping, status))
				return result;
			// After success the face list is dropped and the chain is described only by
			// centerToSupports.
			faces = null;
			centerToSupports = resultingFaceMapping;
			result = removed = true;
			foreach(INominalFace nominalFace in centerToSupports.Keys) {
				IDesignFace designFace = (IDesignFace)nominalFace;
				// Clearing the cached fillet info and then calling GetFilletInfo makes it
				// recompute for the surviving center face.
				designFace.ModelerFace.FilletInfo = null;
				FilletFace.GetFilletInfo(designFace.ModelerFace);
			}
			return result;
		}//Delete()

		/// <summary>
		/// Collects the chain's nominal faces that are not deleted.
		/// </summary>
		IList<INominalFace> Update() {
			List<INominalFace> result = new List<INominalFace>();
			foreach(INominalFace nominalFace in NominalFaces) {
				if(nominalFace.IsDeleted)
					continue;
				result.Add(nominalFace);
			}
			return result;
		}//Update()
		/// <summary>
		/// Only another full-round chain can be merged, and only its faces are taken; its support
		/// mapping and children are not.
		/// </summary>
		public override bool Merge(INominalBlends other) {
			NominalFullRoundChain otherChain = other as NominalFullRoundChain;
			if(otherChain == null)
				return false;
			foreach(INominalFace face in other.AllFaces)
				AddFace(face);
			return true;
		}//Merge()
		/// <summary>
		/// Returns false, with an empty mapping, when there are no fillets, when supports are
		/// missing, when a face is no longer full round or when the modeler call fails. True means
		/// the body changed, though resultingFaces may still be empty.
		/// </summary>
		bool DeleteInternal(ICollection<INominalFace> fillets, IReusableLabelTracker reusableLabelTracker, out Dictionary<INominalFace, Pair<INominalFace, INominalFace>> resultingFaces, IModelerStatus status) {
			resultingFaces = new Dictionary<INominalFace, Pair<INominalFace, INominalFace>>();
			if(fillets.Count == 0)
		   		return false;
			//Determine the adjacent faces. It is assumed that the fillets belong to the same body.
			Dictionary<INominalFace, Pair<INominalFace, INominalFace>> roundToSideSupports = FindSideSupports(fillets);
			// Every fillet must have both supports found; a single miss aborts before the body is
			// touched.
			if(roundToSideSupports.Count < fillets.Count)
				return false;
			INominalFace face = fillets.GetFirstMember();
			IMultiValueDictionary<IFace, FilletGhost> midFaceToGhost;
			// Ghosts hold a surface for each middle face; they supply faceGeometries below and may
			// be used by the face-geometry fallback.
			if(!SetLostSupportsForImportedFullRounds(roundToSideSupports, out midFaceToGhost))
				return false;
			INominalBody body = face.Parent;
			Dictionary<IFace, Pair<IFace, IFace>> ourMapping = new Dictionary<IFace, Pair<IFace, IFace>>();
			Set<IEdge> allEdges = new Set<IEdge>();
			foreach(KeyValuePair<INominalFace, Pair<INominalFace, INominalFace>> pair in roundToSideSupports) {
				IFace local = ((IDesignFace)pair.Key).ModelerFace;
				allEdges.AddRange(local.Edges);
				ourMapping.Add(local, new Pair<IFace, IFace>(((IDesignFace)pair.Value.First).ModelerFace, ((IDesignFace)pair.Value.Second).ModelerFace));
			}
			// Edges and face labels are recorded before the body changes so the tracker can relate
			// new topology to old.
			foreach(IEdge edge in allEdges)
				reusableLabelTracker.Prepare(edge);
			reusableLabelTracker.StoreFaceLabels(fillets);
			// The merge tracker captures which surviving face each merged original face became;
			// that map drives the remapping loop below.
			MergeTracker mergeTracker = new MergeTracker(TrackerOptions.StitchedFacesToReplace);
			CompoundTracker compoundTracker = new CompoundTracker(reusableLabelTracker, mergeTracker);

			RemoveFilletOptions options = RemoveFilletOptions.RemoveDirectly;
			ICollection<IEdge> edges = null;

			bool isAbsolutelyFullRound = false;
			// A single face reported as full round skips the CheckVentFace pass on created faces.
			if(ourMapping.Keys.Count == 1)
				isAbsolutelyFullRound = ourMapping.Keys.GetFirstMember().FilletInfo.IsFullRound;
			ICollection<ITopology> resultTopologies = null;
			IMultiValueDictionary<IFace, IEdge> result = null;

			List<IFaceGeometry> faceGeometries = new List<IFaceGeometry>();
			foreach(IFace face2 in midFaceToGhost.Keys) {
				// Only the first ghost with a surface is taken per live middle face.
				if(face2 != null && !face2.IsDeleted) {
					foreach(FilletGhost ghost in midFaceToGhost.GetValues(face2)) {
						if(ghost.GhostSurf != null) {
							faceGeometries.Add(new FaceGeometry(face2, ghost.GhostSurf, null));
							break;
						}//if
					}//inner for
				}
			}//outer for
			// On Parasolid with ghost surfaces available, fillet deletion is skipped in favour of
			// replacing face geometry; otherwise the fillets are deleted directly.
			if(!DefaultModeler.IsParasolid || faceGeometries.IsEmpty())
				result = body.Form.Body.DeleteFilletFaces(ourMapping.Keys, options, compoundTracker, status, out edges, false, out resultTopologies);
			// it seams that after deleting we have new full round faces that are not marked as full round. We will mark them here.
			if(!isAbsolutelyFullRound && (result != null))
				foreach(IFace newFace in reusableLabelTracker.CreatedFaces) {
					newFace.CheckVentFace();
				}
			// Runs whenever DeleteFilletFaces did not run or returned null; success stands in an
			// empty result so the check below passes.
			if(result == null && body.Form.Body.ReplaceFaceGeometry(faceGeometries, EmptyCollection<IEdgeGeometry>.Default, EmptyCollection<IVertexGeometry>.Default, null, null, reusableLabelTracker)) {
				result = new MultiValueDictionary<IFace, IEdge>();
			}
			reusableLabelTracker.ResetFaceLabels(fillets);
			// Any entry in the result is treated as failure, as is a null result.
			if(result == null || result.KeyCount  != 0)
				return false;
			IDictionary<IFace, IFace> faceMapping = mergeTracker.OriginalFaceToMergedFace;
			Dictionary<IFace, Pair<IFace, IFace>> modifiedMapping = new Dictionary<IFace, Pair<IFace, IFace>>();
			foreach(KeyValuePair<IFace, Pair<IFace, IFace>> pair in ourMapping) {
				IFace middleFace = pair.Key;
				Pair<IFace, IFace> sides = pair.Value;
				IFace sideFace1 = sides.First;
				IFace sideFace2 = sides.Second;
				if(middleFace.IsDeleted) {
					IFace replaceFace = null;
					// A deleted face is replaced by the face it merged into; a middle whose
					// replacement is already mapped is skipped so two entries cannot share a
					// center.
					if(! faceMapping.TryGetValue(middleFace, out replaceFace) || modifiedMapping.ContainsKey(replaceFace))
						continue;
					reusableLabelTracker.SetRelation(replaceFace, middleFace);
					middleFace = replaceFace;
				}//if middle
				if(sideFace1.IsDeleted) { 
					IFace replaceFace = null;
					if(!faceMapping.TryGetValue(sideFace1, out replaceFace))
						continue;
					reusableLabelTracker.SetRelation(replaceFace, sideFace1);
					sideFace1 = replaceFace;
				}//if side1
				if(sideFace2.IsDeleted) {
					IFace replaceFace = null;
					if(!faceMapping.TryGetValue(sideFace2, out replaceFace))
						continue;
					reusableLabelTracker.SetRelation(replaceFace, sideFace2);
					sideFace2 = replaceFace;
				}//if side2
				if(!modifiedMapping.ContainsKey(middleFace))
					modifiedMapping.Add(middleFace, new Pair<IFace, IFace>(sideFace1, sideFace2));
			}//foraech
			// Applies the relations set above before converting modeler faces back to design
			// faces.
			reusableLabelTracker.Apply();
			foreach(KeyValuePair<IFace, Pair<IFace, IFace>> pair in modifiedMapping) {
				INominalFace middleFace = body.Form.GetDesignFace(pair.Key);
				INominalForm form = body.Form;
				INominalFace sideFace1 = form.GetDesignFace(pair.Value.First);
				form = body.Form;
				INominalFace sideFace2 = form.GetDesignFace(pair.Value.Second);
				// Entries whose faces have no design face are dropped silently.
				if(middleFace != null && sideFace1 != null && sideFace2 != null)
					resultingFaces.Add(middleFace, new Pair<INominalFace, INominalFace>(sideFace1, sideFace2));
			}
			return true;
		}//DeleteInternal()
		/// <summary>
		/// Returns supports for live, non-corner full-round faces only, taking the first face found
		/// on each side; faces without a support on both sides are left out.
		/// </summary>
		static Dictionary<INominalFace, Pair<INominalFace, INominalFace>> FindSideSupports(ICollection<INominalFace> fullRoundFaces) {
			Dictionary<INominalFace, Pair<INominalFace, INominalFace>> result = new Dictionary<INominalFace, Pair<INominalFace, INominalFace>>();
			if(fullRoundFaces == null || fullRoundFaces.Count == 0)
				return result;
			INominalForm form = null;
			// Tolerance passed to TryFindSupportFaces.
			double tol = 0.176327;
			foreach(INominalFace face3D in fullRoundFaces) {
				if(face3D.IsDeleted)
					continue;
				form = face3D.Parent.Form;
				IFace full = ((IDesignFace)face3D).ModelerFace;
				IFilletInfo fullRoundInfo = FilletFace.GetFilletInfo(full);
				if(!fullRoundInfo.IsFullRound || fullRoundInfo.IsCorner)
					continue;
				IList<IFace> left;
				IList<IFace> right;
				FilletFace.TryFindSupportFaces(full, fullRoundInfo.IsAlongU, tol, out left, out right);
				if(left.Count == 0 || right.Count == 0)
					continue;
				result[face3D] = new Pair<INominalFace, INominalFace>(form.GetDesignFace(left[0]), form.GetDesignFace(right[0]));
			}//for fullsRoundFaces
			return result;
		}//FindSideSupports()
		/// <summary>
		/// Fails as soon as any face is no longer full round, first calling SetBack on every ghost
		/// created so far; on success each face's ghosts are kept and unassigned ones applied.
		/// </summary>
		static bool SetLostSupportsForImportedFullRounds(Dictionary<INominalFace, Pair<INominalFace, INominalFace>> roundToSideSupports, out IMultiValueDictionary<IFace, FilletGhost> midFaceToFilletGhost) {
			midFaceToFilletGhost = new MultiValueDictionary<IFace, FilletGhost>();
			foreach(INominalFace roundPair in roundToSideSupports.Keys) {
				if(roundPair == null || roundPair.IsDeleted)
					continue;
				IFace middle = ((IDesignFace)roundPair).ModelerFace;
				IFilletInfo info = FilletFace.GetFilletInfo(middle);
				if(!info.IsFullRound) {
					foreach(FilletGhost ghost in midFaceToFilletGhost.Values)
						ghost.SetBack();
					return false;
				}//if(!info.IsFullRound)
				IList<FilletGhost> ghosts = FilletGhost.CreateForFullRound(middle, true, true);
				midFaceToFilletGhost.AddRange(middle, ghosts);
				foreach(FilletGhost ghost in ghosts)
					if(! ghost.IsAssigned)
						ghost.Apply();
			}//foreach(INominalFace roundPair
			return true;
		}//SetLostSupportsForImportedFullRounds()
	}//class NominalFullRoundChain
}//namespace
