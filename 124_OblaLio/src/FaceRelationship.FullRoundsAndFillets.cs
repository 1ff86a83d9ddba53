/*
 * Computes how faces move together when some of them are moved, and rebuilds or checks fillets and
 * full rounds around moved faces. GetTotalFaceTransforms starts from the caller's face-to-matrix
 * map and spreads matrices in passes across face relationships, face groups and composite
 * relationships until a pass adds nothing; it then adds pattern transforms. ModifiedHalfRounds
 * builds a replacement cylinder or torus for a half-round face next to a shifted face. The fillet
 * helpers collect and delete full-round and fillet chains and record fillet support faces and
 * radius. TryDoFaceFaceFillet later blends two support faces, joining their bodies first when they
 * differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
	public abstract partial class FaceRelationship : Evaluation, IFaceRelationship
	{
		#region Helplers
		/// <summary>
		/// Returns new geometry for adjFace, or null when it is not a half cylinder or half torus
		/// or the new radius is not positive. The centre stays put for a mirror relationship whose
		/// first face touches adjFace, moves by the full shift for an offset relationship, and
		/// moves by half the shift otherwise. The radius grows by half a signed gap. Example:
		/// radius 5, shift length 2 pointing from the axis origin toward iniPlaneOrigin, no mirror:
		/// gap 2, radius 6, centre moved 1. For a touching mirror the gap doubles to 4, giving
		/// radius 7 with the centre unchanged.
		/// </summary>
		private static IFaceGeometry ModifiedHalfRounds(Point3D iniPlaneOrigin, IFaceGeometry faceGeom, Vector shift, IFace adjFace, Pair<IFaceGeometry, IFaceRelationship> relevantNomFaces)
		{
			// Check Face
			ICylinder cylindricalSurface = adjFace.GetSurface<ICylinder>();
			if (cylindricalSurface != null)
			{
				BoxUV boxUV = adjFace.BoxUV;
				Interval intervalU = boxUV.IntervalU;
				double spanU = intervalU.Span;
				// Only a face whose U interval spans π is treated as a half round here; any other
				// cylindrical face gets no replacement.
				if (!Accuracy.EqualAngles(Math.PI, spanU))
				{
					return null;
				}

				// The same mirror test is repeated below for the gap, so a touching mirror both
				// keeps the centre and doubles the gap.
				Point3D origin;
				// Check relation
				if (relevantNomFaces.Second is IMirrorRelationship
					&& adjFace.AdjacentFaces.Contains(relevantNomFaces.First.Face))
				{
					origin = cylindricalSurface.Origin;
				}
				else if (relevantNomFaces.Second is IOffsetRelationship)
				{
					origin = cylindricalSurface.Origin + shift;
				}
				else
				{
					origin = cylindricalSurface.Origin + 0.5 * shift;
				}

				// Check plane
				double spaceDistance;
				// An offset, or a shift lying in the plane of faceGeom's face (zero dot product
				// with its normal), leaves the radius unchanged.
				if (relevantNomFaces.Second is IOffsetRelationship)
				{
					spaceDistance = 0.0;
				}
				else if (Accuracy.EqualDoubles(0, Vector.Dot(FaceGeometry.Normal(faceGeom.Face), shift)))
				{
					spaceDistance = 0.0;
				}
				else
				{
					// The sign says whether the shift points from the cylinder origin toward
					// iniPlaneOrigin (+1) or away (−1). When the two are perpendicular within
					// tolerance, the sign is 0 and so is the gap.
					Vector midVec = new Vector(cylindricalSurface.Origin, iniPlaneOrigin);
					double cosValue = Vector.Dot(shift, midVec);
					int sign = 0;
					if (Accuracy.EqualDoubles(0, cosValue))
					{
						sign = 0;
					}
					else
					{
						sign = cosValue > 0 ? 1 : -1;
					}

					spaceDistance = shift.Magnitude * sign;
					if (relevantNomFaces.Second is IMirrorRelationship
						&& adjFace.AdjacentFaces.Contains(relevantNomFaces.First.Face))
					{
						spaceDistance *= 2.0;
					}
				}

				// Half of the gap goes to the radius because the centre also moves by half the
				// shift. A gap of −12 on radius 5 gives −1, which is rejected.
				double newRadius = cylindricalSurface.Radius + 0.5 * spaceDistance;
				if (!Accuracy.LengthIsPositive(newRadius))
				{
					return null;
				}

				ISurface surface = new Cylinder(origin, cylindricalSurface.DirZ, newRadius);
				return new FaceGeometry(adjFace, surface, adjFace.IsReversed);
			}

			// The torus case mirrors the cylinder case, but the half-round test uses the V
			// interval span instead of U.
			ITorus torus = adjFace.GetGeometry<ITorus>();
			if (torus == null)
			{
				return null;
			}

			BoxUV torusBoxUV = adjFace.BoxUV;
			Interval intervalV = torusBoxUV.IntervalV;
			double spanV = intervalV.Span;
			if (!Accuracy.EqualAngles(Math.PI, spanV))
			{
				return null;
			}

			// The centre is chosen by the same three relationship cases as for the cylinder.
			Point3D point;
			if (relevantNomFaces.Second is IMirrorRelationship
				&& adjFace.AdjacentFaces.Contains(relevantNomFaces.First.Face))
			{
				point = torus.Origin;
			}
			else if (relevantNomFaces.Second is IOffsetRelationship)
			{
				point = torus.Origin + shift;
			}
			else
			{
				point = torus.Origin + 0.5 * shift;
			}

			// The signed gap follows the same rules as the cylinder gap, measured from the torus
			// origin.
			double torusSpaceDistance;
			if (relevantNomFaces.Second is IOffsetRelationship)
			{
				torusSpaceDistance = 0.0;
			}
			else if (Accuracy.EqualDoubles(0, Vector.Dot(FaceGeometry.Normal(faceGeom.Face), shift)))
			{
				torusSpaceDistance = 0.0;
			}
			else
			{
				Vector midVec = new Vector(torus.Origin, iniPlaneOrigin);
				double cosValue = Vector.Dot(shift, midVec);
				int sign = 0;
				if (Accuracy.EqualDoubles(0, cosValue))
				{
					sign = 0;
				}
				else
				{
					sign = cosValue > 0 ? 1 : -1;
				}

				torusSpaceDistance = shift.Magnitude * sign;
				if (relevantNomFaces.Second is IMirrorRelationship
					&& adjFace.AdjacentFaces.Contains(relevantNomFaces.First.Face))
				{
					torusSpaceDistance *= 2.0;
				}
			}

			// Only the minor (tube) radius follows the gap; the major radius is kept. As in the
			// cylinder case, a non-positive result is rejected.
			double newMinorRadius = torus.MinorRadius + 0.5 * torusSpaceDistance;
			if (!Accuracy.LengthIsPositive(newMinorRadius))
			{
				return null;
			}

			// The axis direction and reversal flag are copied from the original face, so only the
			// centre and tube radius change.
			ISurface surface2 = new Torus(point, torus.DirZ, torus.MajorRadius, newMinorRadius);
			return new FaceGeometry(adjFace, surface2, adjFace.IsReversed);
		}
		#endregion

		/// <summary>
		/// Expands the given face transforms to every face that must move with them, and returns a
		/// new map. Each pass adds matrices only for faces that have none yet, so an existing entry
		/// is never overwritten and the first matrix found for a face wins. The loop ends when a
		/// pass adds nothing; pattern transforms are then merged into the result.
		/// </summary>
		private static ICollection<KeyValuePair<INominalFace, Matrix>> GetTotalFaceTransforms(INominalBody nomBody, ICollection<KeyValuePair<INominalFace, Matrix>> nomFacesTransforms, TransformCommandOptions options)
		{
			// Working copy, so the caller's collection is not changed. Dictionary.Add throws if
			// the input holds the same face twice.
			Dictionary<INominalFace, Matrix> temp = new Dictionary<INominalFace, Matrix>();
			foreach (var nomFacePair in nomFacesTransforms)
			{
				temp.Add(nomFacePair.Key, nomFacePair.Value);
			}

			// nomFacesToUpdate holds faces added in the previous pass; nomFacesToUpdateNext
			// collects this pass's additions.
			IList<INominalFace> nomFacesToUpdate = new List<INominalFace>();
			IList<INominalFace> nomFacesToUpdateNext = new List<INominalFace>();

			IPart parent = nomBody.Parent;
			// Relationships and groups are copied into sets so deleted ones can be pruned as they
			// are met without touching the parent's lists.
			ICollection<IFaceRelationship> faceRelationships = new Set<IFaceRelationship>(parent.GetChildren<IFaceRelationship>());
			ICollection<IFaceGroup> faceGroups = new Set<IFaceGroup>(parent.GetChildren<IFaceGroup>());

			bool isMoved = true;
			bool isFirstLoop = true;
			while (isMoved)
			{
				isMoved = false;
				// Removals go through the modifier rather than straight into the set being
				// enumerated.
				using (CollectionModifier<IFaceRelationship> modifier = CollectionHelper.GetModifier(faceRelationships))
				{
					foreach (var faceRelation in faceRelationships)
					{
						if (faceRelation.IsDeleted || faceRelation.FirstFace == null || faceRelation.FirstFace.IsDeleted
							|| faceRelation.SecondFace == null || faceRelation.SecondFace.IsDeleted)
						{
							modifier.Remove(faceRelation);
							continue;
						}

						// After the first pass, only relationships touching a face added in the
						// previous pass can yield anything new.
						if (!isFirstLoop && !nomFacesToUpdate.Contains(faceRelation.FirstFace)
							&& !nomFacesToUpdate.Contains(faceRelation.SecondFace))
						{
							continue;
						}

						if (!options.ModificationOptions.MaintainMirrorRelationships && faceRelation is IMirrorRelationship)
						{
							continue;
						}
						if (!options.ModificationOptions.MaintainOffsetRelationships && faceRelation is IOffsetRelationship)
						{
							continue;
						}

						INominalFace firstFace = faceRelation.FirstFace;
						INominalFace secondFace = faceRelation.SecondFace;
						// A matrix is derived for whichever side lacks one. When both sides
						// already have matrices, nothing changes.
						if (temp.TryGetValue(firstFace, out Matrix transform))
						{
							if (!temp.ContainsKey(secondFace))
							{
								temp[secondFace] = faceRelation.GetSecondFaceTransform(transform);
								nomFacesToUpdateNext.Add(secondFace);
								isMoved = true;
							}
						}
						else if (temp.TryGetValue(secondFace, out transform) && !temp.ContainsKey(firstFace))
						{
							temp[firstFace] = faceRelation.GetFirstFaceTransform(transform);
							nomFacesToUpdateNext.Add(firstFace);
							isMoved = true;
						}
					}
				}

				// Groups react only to faces added in the previous pass. Because nomFacesToUpdate
				// is empty during the first pass, no group moves in that pass.
				using (CollectionModifier<IFaceGroup> modifier = CollectionHelper.GetModifier(faceGroups))
				{
					foreach (var faceGroup in faceGroups)
					{
						if (faceGroup.IsDeleted)
						{
							modifier.Remove(faceGroup);
							continue;
						}

						bool shouldMove = false;
						foreach (INominalFace face in faceGroup.Faces)
						{
							if (nomFacesToUpdate.Contains(face))
							{
								shouldMove = true;
								break;
							}
						}

						if (!shouldMove)
						{
							continue;
						}

						foreach (INominalFace face in faceGroup.Faces)
						{
							// The first group member that has a matrix lends it unchanged to every
							// member without one; the break stops further members from being
							// consulted.
							if (temp.TryGetValue(face, out Matrix transform))
							{
								foreach (INominalFace faceToMove in faceGroup.Faces)
								{
									if (!temp.ContainsKey(faceToMove))
									{
										temp[faceToMove] = transform;
										nomFacesToUpdateNext.Add(faceToMove);
										isMoved = true;
									}
								}
								break;
							}
						}
					}
				}

				// Swaps in this pass's additions as the next frontier.
				nomFacesToUpdate.Clear();
				nomFacesToUpdate = new List<INominalFace>(nomFacesToUpdateNext);
				nomFacesToUpdateNext.Clear();

				// Faces tied by a composite relationship copy the matrix of a face that already
				// has one. These faces set isMoved but are not put in the frontier, so
				// relationships and groups see them only in a later pass where they are checked
				// against the frontier.
				using (DictionaryModifier<INominalFace, Matrix> tempModifier = DictionaryHelper.GetModifier(temp))
				{
					foreach (var nomFacePair in temp)
					{
						ICompositeFaceRelationship faceRelation = CompositeRelationshipHelper.FindFaceRelationship(nomFacePair.Key);
						if (faceRelation != null)
						{
							foreach (INominalFace fc in faceRelation.Faces)
							{
								if (!temp.ContainsKey(fc))
								{
									tempModifier.Add(fc, nomFacePair.Value);
									isMoved = true;
								}
							}
						}
					}
				}

				// Pattern dependences are only refreshed after a pass that added something, and
				// they use the frontier together with the working map.
				if (isMoved)
				{
					// Update Pattern Transforms
					FaceRelationship.TryGetPatternDependences(nomBody.Parent, nomFacesToUpdate, temp);
				}

				isFirstLoop = false;
			}

			// Anchored pattern faces are extended with their mirror partners, one level deep,
			// using only relationships that survived pruning.
			Set<INominalFace> anchoredFaces = new Set<INominalFace>(options.PatternOptions.AnchoredPatternFaces);

			foreach (IFaceRelationship faceRelation in faceRelationships)
			{
				if (faceRelation is MirrorRelationship)
				{
					if (options.PatternOptions.AnchoredPatternFaces.Contains(faceRelation.FirstFace))
					{
						anchoredFaces.Add(faceRelation.SecondFace);
					}
					else if (options.PatternOptions.AnchoredPatternFaces.Contains(faceRelation.SecondFace))
					{
						anchoredFaces.Add(faceRelation.FirstFace);
					}
				}
			}

			// Pattern transforms read the settled map temp and write into this separate copy,
			// which is what gets returned.
			Dictionary<INominalFace, Matrix> totalFaceTransforms = new Dictionary<INominalFace, Matrix>(temp);
			FaceRelationship.TryGetPatternTransforms(parent, temp, totalFaceTransforms, anchoredFaces, options);

			return totalFaceTransforms;
		}

		/// <summary>
		/// True when every face that is not deleted is a full round. It is also true for an empty
		/// collection or one with only deleted faces.
		/// </summary>
		private static bool IsOnlyMoveFullRound(ICollection<INominalFace> nomFaces)
		{
			foreach (INominalFace face in nomFaces)
			{
				if (face.IsDeleted)
				{
					continue;
				}
				if (!FilletFace.GetFilletInfo(face.ModelerFace).IsFullRound)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Deletes fillets adjoining the faces, then whole full-round chains through them. It then
		/// deletes fillets adjoining chain faces that are neither full round nor fillet. Every
		/// deleted chain is returned in that order.
		/// </summary>
		private static IList<INominalBlends> RemoveFilletChainsWhenOnlyMoveFullRounds(INominalBody nomBody, ReusableLabelTracker tracker, ICollection<INominalFace> nomFaces, FilletSearchHelper filter)
		{
			List<INominalBlends> nomFcs = new List<INominalBlends>();
			IList<INominalBlends> fcs = GenericFillet3DHelper.RemoveAdjacentFillets(nomFaces, filter, tracker, null, null);
			nomFcs.AddRange(fcs);

			Set<INominalFace> chainFaces = null;
			// chainFaces receives every face of the collected full-round chains and is used after
			// those chains are deleted.
			IList<INominalBlends> fullRounds = CollectFullRound(nomFaces, out chainFaces);

			foreach (INominalBlends fc in fullRounds)
			{
				fc.Delete(tracker, null);
			}
			nomFcs.AddRange(fullRounds);

			Set<INominalFace> otherFaces = new Set<INominalFace>();
			foreach (INominalFace nFace in chainFaces)
			{
				if (nFace.IsDeleted)
				{
					continue;
				}
				IFilletInfo info = FilletFace.GetFilletInfo(nFace.ModelerFace);
				if (!info.IsFullRound && !info.IsFillet)
				{
					otherFaces.Add(nFace);
				}
			}

			if (otherFaces.Count > 0)
			{
				IList<INominalBlends> otherChains = GenericFillet3DHelper.RemoveAdjacentFillets(otherFaces, filter, tracker, null, null);
				nomFcs.AddRange(otherChains);
			}

			return nomFcs;
		}

		/// <summary>
		/// Gathers one full-round chain per live face. Faces already taken into an earlier chain
		/// are skipped, so each chain is collected once. allRoundFaces ends up as the union of all
		/// chain faces.
		/// </summary>
		private static IList<INominalBlends> CollectFullRound(ICollection<INominalFace> nomFaces, out Set<INominalFace> allRoundFaces)
		{
			List<INominalBlends> fullRounds = new List<INominalBlends>();
			allRoundFaces = new Set<INominalFace>();
			foreach (INominalFace nomFace in nomFaces)
			{
				if (nomFace.IsDeleted || allRoundFaces.Contains(nomFace))
				{
					continue;
				}

				INominalBlends blends = NominalBlendsTracer.CollectFullRounds(nomFace, false);
				if (blends != null)
				{
					fullRounds.Add(blends);
					allRoundFaces.AddRange(blends.AllFaces);
				}
			}

			return fullRounds;
		}

		/// <summary>
		/// Blends the first two live support faces with the given radius and reports whether usable
		/// blend faces resulted. When the faces sit on different bodies, the bodies are first
		/// joined into the first body.
		/// </summary>
		private static bool TryDoFaceFaceFillet(IList<INominalFace> originalSupportFaces, IList<IFaceGeometry> faceGeomList, double radius)
		{
			if (originalSupportFaces == null)
			{
				return false;
			}

			INominalFace nomFace1 = null;
			INominalFace nomFace2 = null;
			foreach (INominalFace face in originalSupportFaces)
			{
				if (face.IsDeleted)
				{
					continue;
				}
				if (nomFace1 == null)
				{
					nomFace1 = face;
				}
				else if (nomFace2 == null)
				{
					nomFace2 = face;
					break;
				}
			}

			ICollection<INominalFace> firstGroup = null;
			ICollection<INominalFace> secondGroup = null;

			// Each group holds just the master of one support face.
			INominalFace firstFace = Occurrence.GetMaster(nomFace1);
			INominalFace secondFace = Occurrence.GetMaster(nomFace2);

			firstGroup = new List<INominalFace>();
			secondGroup = new List<INominalFace>();
			firstGroup.Add(firstFace);
			secondGroup.Add(secondFace);

			// The group checks pass once a face was added; in practice the result turns on whether
			// either master face is null.
			if (firstGroup == null || firstGroup.Count == 0 || secondGroup == null || secondGroup.Count == 0
				|| firstFace == null || secondFace == null)
			{
				return false;
			}

			INominalBody firstBody = firstFace.Parent;
			INominalBody secondBody = secondFace.Parent;
			bool isClosedBody = true;
			// Both bodies must be closed, or both open. Two closed bodies that touch are united,
			// and if that fails or does not apply, the second body is combined into the first as
			// disjoint pieces. A change in closedness after joining counts as failure.
			if (firstBody != secondBody)
			{
				if (firstBody.Form.Body.IsClosedBody != secondBody.Form.Body.IsClosedBody)
				{
					return false;
				}

				isClosedBody = firstBody.Form.Body.IsClosedBody;

				bool success = false;
				if (isClosedBody && IsInterfered(firstGroup, secondGroup))
				{
					success = FaceRelationship.UniteTwoBodiesToClosedBody(firstBody, secondBody, false, null);
				}

				if (!success)
				{
					ReusableLabelTracker tracker = new ReusableLabelTracker(true, firstBody, secondBody);
					if (!firstBody.Form.Body.CombineDisjoint(CollectionHelper.Create(secondBody.Form.Body), false, tracker))
					{
						return false;
					}
				}

				if (isClosedBody != firstBody.Form.Body.IsClosedBody)
				{
					return false;
				}
			}

			// After any join, all blending happens on the first body.
			INominalBody newNomBody = firstBody;
			isClosedBody = newNomBody.Form.Body.IsClosedBody;
			IList<IFace> firstGroupModelerFaces = GetModelerFaces(firstGroup);
			IList<IFace> secondGroupModelerFaces = GetModelerFaces(secondGroup);
			EdgeConvexity blendType = EdgeConvexity.All;
			Point3D? helpPos = null;
			ReusableLabelTracker newTracker = new ReusableLabelTracker(true, newNomBody);
			INominalFace nFace1 = firstGroup.GetFirstMember();
			INominalFace nFace2 = secondGroup.GetFirstMember();
			// A help position exists only when one face is spherical; otherwise newFaces stays
			// null and the method returns false.
			helpPos = GetHelpPosition(nFace1, nFace2);
			ICollection<IFace> newFaces = null;
			if (helpPos != null)
			{
				newFaces = newNomBody.Form.Body.BlendFaces(firstGroupModelerFaces, secondGroupModelerFaces, radius, blendType, helpPos, newTracker);
				// One retry with identical arguments is made when the first attempt gives null, or
				// gives nothing on a closed body.
				if (newFaces == null || (newFaces.Count == 0 && isClosedBody))
				{
					newFaces = newNomBody.Form.Body.BlendFaces(firstGroupModelerFaces, secondGroupModelerFaces, radius, blendType, helpPos, newTracker);
				}
			}

			if (newFaces == null)
			{
				return false;
			}

			IList<INominalFace> blendFaces = new List<INominalFace>();
			foreach (IFace face in newFaces)
			{
				INominalFace nFace = newNomBody.Form.GetDesignFace(face);
				if (nFace != null && !nFace.IsDeleted)
				{
					blendFaces.Add(nFace);
				}
			}

			// Fails when no live blend face was produced or the blend does not meet both groups as
			// CheckBlends requires.
			if (!CheckBlends(blendFaces, firstGroup, secondGroup) || blendFaces.Count == 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Collects the support faces around every live fillet face in the chains. Each fillet
		/// found overwrites radius, so the last one wins, and radius keeps its incoming value when
		/// no fillet is found. Support faces are gathered only when both spring fins are found.
		/// </summary>
		private static IList<INominalFace> StoreSupportFaceForFFBlend(IList<INominalBlends> chains, ref double radius)
		{
			IList<INominalFace> nomSupportFaces = new List<INominalFace>();
			IFace face = null;
			foreach (INominalBlends chain in chains)
			{
				foreach (INominalFace nomFace in chain.NominalFaces)
				{
					if (nomFace.IsDeleted)
					{
						continue;
					}
					face = nomFace.Parent.Form.GetModelerFace(nomFace);
					if (FilletFace.IsFilletFace(face))
					{
						FilletFace.GetFilletFace(face, out FilletFace filletFace);
						if (filletFace != null)
						{
							radius = filletFace.Radius;
							FilletFace.TryFindSpringFins(face, filletFace.Info, out IFin firstSpringFin, out IFin lastSpringFin);
							if (firstSpringFin != null && lastSpringFin != null)
							{
								ICollection<IFin> springFins = new Set<IFin>();
								springFins.Add(firstSpringFin);
								springFins.Add(lastSpringFin);

								TryGetSupportFaces(face, nomFace.Parent, springFins, nomSupportFaces);
							}
						}
					}
				}
			}

			return nomSupportFaces;
		}

		/// <summary>
		/// For each spring fin, walks every fin of its loop and adds the face across each smooth
		/// edge. Faces already listed are not added again.
		/// </summary>
		private static void TryGetSupportFaces(IFace faceToDelete, INominalBody nomBody, ICollection<IFin> supportFins, IList<INominalFace> originalSupportFaces)
		{
			foreach (IFin supportFin in supportFins)
			{
				foreach (IFin fin in supportFin.Loop.Fins)
				{
					IEdge edge = fin.Edge;
					IFace face = null;
					INominalFace nomSupportFace = null;
					if (edge.EdgeIsSmooth())
					{
						face = faceToDelete.GetAdjacentFace(edge);
					}

					if (face != null)
					{
						nomSupportFace = nomBody.Form.GetDesignFace(face);
						if (nomSupportFace != null && !originalSupportFaces.Contains(nomSupportFace))
						{
							originalSupportFaces.Add(nomSupportFace);
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps nominal faces to modeler faces in order and skips null faces and faces without a
		/// modeler face.
		/// </summary>
		private static IList<IFace> GetModelerFaces(ICollection<INominalFace> group)
		{
			IList<IFace> modelerFaces = new List<IFace>();
			foreach (INominalFace nomFace in group)
			{
				if (nomFace != null)
				{
					IFace face = nomFace.ModelerFace;
					if (face != null)
					{
						modelerFaces.Add(face);
					}
				}
			}
			return modelerFaces;
		}

		/// <summary>
		/// Gives a reference point only when the first or second face is a sphere, with the first
		/// checked first. The point is two radii from the sphere centre, perpendicular to the
		/// surface normal at the centre's projection. Radius 3 puts it 6 units away.
		/// </summary>
		private static Point3D? GetHelpPosition(INominalFace nomFace1, INominalFace nomFace2)
		{
			INominalFace sphericalFace = null;
			if (nomFace1.ModelerFace.SurfaceType == SurfaceType.Sphere)
			{
				sphericalFace = nomFace1;
			}
			else if (nomFace2.ModelerFace.SurfaceType == SurfaceType.Sphere)
			{
				sphericalFace = nomFace2;
			}

			if (sphericalFace != null)
			{
				ISphere sphere = sphericalFace.ModelerFace.GetGeometry<ISphere>();
				Point3D origin = sphere.Origin;
				ISurfaceEvaluation projectPoint = sphericalFace.ModelerFace.ProjectPointToSurface(origin);
				if (projectPoint != null)
				{
					Direction arbitraryPerpendicular = projectPoint.Normal.ArbitraryPerpendicular;
					return origin + 2.0 * (sphere.Radius * arbitraryPerpendicular);
				}
			}
			return null;
		}

		/// <summary>
		/// Checks whether an edge midpoint of either face lies on the other face. Reaching any pair
		/// on the same body returns false at once, without checking later pairs.
		/// </summary>
		private static bool IsInterfered(ICollection<INominalFace> group1, ICollection<INominalFace> group2)
		{
			foreach (INominalFace nomFace1 in group1)
			{
				foreach (INominalFace nomFace2 in group2)
				{
					if (nomFace1.Parent == nomFace2.Parent)
					{
						return false;
					}
					foreach (INominalEdge nomEdge in nomFace1.Edges)
					{
						if (nomFace2.ContainsPoint(nomEdge.ModelerEdge.MidPoint))
						{
							return true;
						}
					}
					foreach (INominalEdge nomEdge in nomFace2.Edges)
					{
						if (nomFace1.ContainsPoint(nomEdge.ModelerEdge.MidPoint))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Unites the tool body into the target inside a transaction that is committed only when
		/// the boolean succeeds, splits off no extra bodies, and leaves the target alive. Any extra
		/// bodies are deleted and still count as failure.
		/// </summary>
		public static bool UniteTwoBodiesToClosedBody(INominalBody targetNomBody, INominalBody toolNomBody, bool acceptOpenBody, IModelerStatus modelerStatus)
		{
			BooleanOperation operation = BooleanOperation.Unite;
			BooleanOptions options = new BooleanOptions();
			options.NeedsClosedBody = true;
			options.AcceptOpenBody = acceptOpenBody;
			options.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);

			// Disjoint results are allowed whenever either body already has more than one piece.
			if (targetNomBody.Form.Body.PieceCount > 1 || toolNomBody.Form.Body.PieceCount > 1)
			{
				options.AllowDisjoint = true;
			}

			using (Transaction transaction = new Transaction())
			{
				ISolidBody targetSolidBody = targetNomBody.Form.Body;
				ISolidBody toolSolidBody = toolNomBody.Form.Body;
				BodyModificationAndCreationTracker tracker = new BodyModificationAndCreationTracker(targetNomBody, toolNomBody);
				bool success = targetSolidBody.Boolean(toolSolidBody, operation, options, tracker, modelerStatus);
				if (success)
				{
					ICollection<INominalBody> newBodies = tracker.SeparateBodies();
					foreach (INominalBody nomBody in newBodies)
					{
						nomBody.Delete();
					}

					if (newBodies.Count > 0)
					{
						success = false;
					}

					if (success && !targetSolidBody.IsDeleted)
					{
						transaction.Commit();
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true for null. If any fillet face has a spring edge that is not smooth, the
		/// blend must touch both groups. A face adjacent to a blend that is in both groups marks
		/// only the first group.
		/// </summary>
		private static bool CheckBlends(ICollection<INominalFace> blendFaces, ICollection<INominalFace> firstGroup, ICollection<INominalFace> secondGroup)
		{
			if (blendFaces == null)
			{
				return true;
			}

			bool reservedFirst = false;
			bool reservedSecond = false;
			bool isHalfRound = true;
			foreach (INominalFace nomFace in blendFaces)
			{
				foreach (INominalFace adjFace in nomFace.AdjacentFaces)
				{
					if (!reservedFirst && firstGroup.Contains(adjFace))
					{
						reservedFirst = true;
						continue;
					}
					if (!reservedSecond && secondGroup.Contains(adjFace))
					{
						reservedSecond = true;
					}
				}

				if (isHalfRound)
				{
					IFilletInfo info = FilletFace.GetFilletInfo(nomFace.ModelerFace);
					if (info.IsFillet && FilletFace.TryFindSpringFins(nomFace.ModelerFace, info, out IFin firstSpringFin, out IFin lastSpringFin))
					{
						if (!firstSpringFin.Edge.IsSmooth || !lastSpringFin.Edge.IsSmooth)
						{
							isHalfRound = false;
						}
					}
				}
			}

			if (!isHalfRound)
			{
				if (!reservedFirst || !reservedSecond)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Null when the relationship's live faces share no common body.
		/// </summary>
		public INominalBody ParentBody
		{
			get
			{
				INominalBody nomBody = null;
				if (!NominalHelper.TryGetCommonNominalBody(NominalHelper.GetAliveNomFaces(Walk.Over(this.FirstFace, this.SecondFace)), out nomBody))
				{
					return null;
				}
				return nomBody;
			}
		}

		/// <summary>
		/// If the walk yields no faces, All returns true for any body.
		/// </summary>
		public bool IsParentBody(INominalBody body)
		{
			return NominalHelper.GetAliveNomFaces(Walk.Over(this.FirstFace, this.SecondFace)).All(body.IsImmediateParentOf);
		}

	}
}
