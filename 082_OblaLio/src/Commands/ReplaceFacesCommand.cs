/*
 * Replaces the geometry of one or more selected target faces with the surfaces of replacement
 * faces or planes, then reports success or failure in the status queue. Prepare collects fillets
 * to remove around the targets, Apply chooses a strategy through HandleMultipleTargetFaces, and
 * Complete finishes the fillet groups. A single target and a single replacement go straight to
 * HandleSingleTargetFace. Other cases go through coincident-group replacement, a merged
 * replacement sheet, per-face replacement, and a last one-at-a-time retry, in that order. Holes
 * that reference a planar target face are moved and rotated so that they follow the new plane.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using Matrix = OblaLio.Geometry.Matrix;
using Vector = OblaLio.Geometry.Vector;
using Direction = OblaLio.Geometry.Direction;
using Line = OblaLio.Geometry.Line;
using CollectionHelper = OblaLio.Collections.CollectionHelper;
namespace OblaLio.Commands
{
	public sealed class ReplaceFacesCommand : ContextCommand, ICommand, OblaLio.ICommandBase
	{
		/// <summary>
		/// Stores both collections as given, without copying; Prepare can later replace
		/// targetNomFaces with a filtered collection, and HandleMultipleTargetFaces can remove
		/// items from it.
		/// </summary>
		public ReplaceFacesCommand(IRootContext context, ICollection<INominalFace> targetNomFaces, ICollection<IEvaluation> replacementSurfaceEvals) : base(context)
		{
			this.targetNomFaces = targetNomFaces;
			this.replacementSurfaceEvals = replacementSurfaceEvals;
		}

		public string Name
		{
			get
			{
				return global::OblaLio.Properties.Resources.ReplaceFaceCommandName;
			}
		}

		/// <summary>
		/// Must run before Apply, because it fills filletGroups and refreshes targetNomFaces; if it
		/// is skipped, filletGroups stays null and Apply leaves fillets alone.
		/// </summary>
		public void Prepare()
		{
			// This option is passed by reference, so PrepareRemoveFillets can change it; the
			// changed value is not used afterwards in this method.
			OffsetFaceOption option = new OffsetFaceOption(OffsetMode.FaceOffsetExtend, FilletSearchHelper.DefaultAll, false, true, false, false);
			ICollection<INominalEdge> nomEdges = new List<INominalEdge>();
			// Gathers the edges shared by each target face and each replacement face next to it,
			// so the fillet search also covers the seams between them; replacement evaluations
			// that are not nominal faces add no edges.
			foreach (IEvaluation evaluation in replacementSurfaceEvals)
			{
				INominalFace nomFace = evaluation as INominalFace;
				if (nomFace != null)
				{
					foreach (INominalFace targetNomFace in targetNomFaces)
					{
						if (targetNomFace.AdjacentFaces.Contains(nomFace))
						{
							CollectionHelper.AddRange<INominalEdge>(nomEdges, ConnectivityHelper.GetCommonEdges(targetNomFace, nomFace));
						}
					}
				}
			}
			PullHelper.PrepareRemoveFillets(targetNomFaces, nomEdges, false, out this.filletGroups, ref option);
			// Keeps only the faces that GetAliveNomFaces still reports as alive after fillet
			// preparation, so Apply never works on a face that preparation has removed.
			this.targetNomFaces = NominalHelper.GetAliveNomFaces(targetNomFaces);
		}

		public void Apply()
		{
			Set<INominalFace> failedReplacedFaces = new Set<INominalFace>();
			// The count is read before the call because HandleMultipleTargetFaces can remove
			// coincident groups from this same collection.
			int targetFaceCount = this.targetNomFaces.Count;
			// In the single-target, single-replacement case a failure throws from
			// HandleSingleTargetFace, so the set of failed faces is only filled on the other
			// paths.
			bool isAllFaceReplaceSuccessful = ReplaceFacesCommand.HandleMultipleTargetFaces(this.targetNomFaces, this.replacementSurfaceEvals, failedReplacedFaces);
			if (isAllFaceReplaceSuccessful)
			{
				Session.Current.StatusQueue.ReportStatus(global::OblaLio.Properties.Resources.ReplaceFaceSuccesses, StatusMessageType.Positive);
			}
			else
			{
				int failedReplacedFaceCount;
				// Throws only when every original target failed; a partial failure is reported as
				// a non-fatal ModificationResult that lists the failed faces.
				if (failedReplacedFaces.Count == targetFaceCount)
				{
					ICollection<IEvaluation> joinedEvals = CompoundCollection<IEvaluation>.Create(new CollectionConverter<INominalFace, IEvaluation>(this.targetNomFaces), this.replacementSurfaceEvals);
					throw CommandException.Create<IEvaluation>(global::OblaLio.Properties.Resources.FailedToReplaceFaceGeometryException, joinedEvals);
				}
				failedReplacedFaceCount = failedReplacedFaces.Count;
				string messageText = string.Format(global::OblaLio.Properties.Resources.FailedToReplaceFacesGeometry, failedReplacedFaceCount);
				ModificationResult result = new ModificationResult(false, messageText, CollectionHelper.ConvertAll<INominalFace, IEvaluation>(failedReplacedFaces));
				Session.Current.StatusQueue.ReportStatus(result);
			}
			// Fillet groups are applied after the face replacement, whichever outcome was
			// reported.
			if (this.filletGroups != null)
			{
				FilletGroup.ApplyWithCloneChains(this.filletGroups);
			}
		}

		/// <summary>
		/// Returns the surface that an evaluation offers and a sample normal for choosing
		/// orientation. For a nominal face the normal is taken at the projection of refPoint when
		/// that projection lies on the face; otherwise, or with no refPoint, it is taken at the
		/// face's parametric middle (0.5, 0.5). For a planar evaluation the normal is the plane's Z
		/// direction. Any other evaluation gives null and a zero normal, which callers must handle.
		/// </summary>
		private static IHasSurface GetSurface(IEvaluation eval, global::OblaLio.Geometry.Point3D? refPoint, out Direction sampleNormal)
		{
			INominalFace nomFace = eval as INominalFace;
			if (nomFace != null)
			{
				if (refPoint != null)
				{
					ISurfaceEvaluation eval2 = nomFace.ModelerFace.ProjectPointToSurface(refPoint.Value);
					global::OblaLio.Geometry.Point3D point = eval2.Point;
					if (nomFace.ModelerFace.ContainsPoint(point))
					{
						sampleNormal = eval2.Normal;
					}
					else
					{
						sampleNormal = nomFace.ModelerFace.EvalProportion(0.5, 0.5).Normal;
					}
				}
				else
				{
					sampleNormal = nomFace.ModelerFace.EvalProportion(0.5, 0.5).Normal;
				}
				return nomFace.ModelerFace;
			}
			IPlanarEvaluation evaluation = eval as IPlanarEvaluation;
			if (evaluation != null)
			{
				sampleNormal = evaluation.Plane.DirZ;
				return evaluation.Plane;
			}
			sampleNormal = Direction.Zero;
			return null;
		}

		/// <summary>
		/// Works only when both the target face and the replacement surface are planes; otherwise
		/// both dictionaries come back empty. Every hole of the target's grandparent that is not
		/// deleted and uses the target as its reference face gets one transform, and every face of
		/// that hole is mapped to the same matrix.
		/// </summary>
		private static void FindNominalHolesTransforms(INominalFace targetNomFace, OblaLio.Geometry.ISurface replacementSurface, out Dictionary<INominalHole, Matrix> nomHoleTransforms, out Dictionary<INominalFace, Matrix> holeFaceTransforms)
		{
			nomHoleTransforms = new Dictionary<INominalHole, Matrix>();
			holeFaceTransforms = new Dictionary<INominalFace, Matrix>();
			OblaLio.Geometry.IPlane sourcePlane = targetNomFace.ModelerFace.GetSurface<OblaLio.Geometry.IPlane>();
			OblaLio.Geometry.IPlane targetPlane = replacementSurface as OblaLio.Geometry.IPlane;
			if (sourcePlane != null && targetPlane != null)
			{
				// The holes are looked up two levels up, on targetNomFace.Parent.Parent, and then
				// filtered by ReferenceFace.
				foreach (INominalHole nomHole in targetNomFace.Parent.Parent.GetChildren<INominalHole>())
				{
					if (!nomHole.IsDeleted && nomHole.ReferenceFace == targetNomFace)
					{
						global::OblaLio.Geometry.Point3D projPt1 = targetPlane.ProjectPoint(nomHole.Point).Point;
						global::OblaLio.Geometry.Point3D projPt2 = sourcePlane.ProjectPoint(projPt1).Point;
						Matrix rotateTransform = Matrix.Identity;
						// The rotation turns the source normal onto the replacement normal around
						// an axis through the hole point. A negative dot product flips the target
						// direction first, so the angle is always acute; for example, normals
						// (0,0,1) and (0,-1,-1)/√2 give cos -0.707, which is flipped to 0.707,
						// giving 45° rather than 135°.
						if (!sourcePlane.Direction.IsParallelTo(targetPlane.Direction))
						{
							double cosTheta = Vector.Dot(sourcePlane.Direction, targetPlane.Direction);
							Direction dir2 = targetPlane.Direction;
							if (cosTheta < 0.0)
							{
								cosTheta = -cosTheta;
								dir2 = -dir2;
							}
							Vector crossVect = Vector.Cross(sourcePlane.Direction, dir2);
							Line rotateLine = new Line(nomHole.Point, crossVect.Direction);
							double theta = Math.Acos(Math.Abs(cosTheta));
							rotateTransform = Matrix.CreateRotationAboutAxis(rotateLine, theta);
						}
						// Distance to move the hole along the source normal: |d1|² / |d2|, where
						// d1 runs from the hole point to its projection on the replacement plane
						// and d2 from that projection back onto the source plane. With parallel
						// planes d1 and d2 have equal length, so the result is just the gap; e.g.
						// planes 4 apart give 16 / 4 = 4. If the hole point already lies on the
						// replacement plane, d2 has zero length and no move is made.
						double d2Length = (projPt2 - projPt1).Magnitude;
						double offRefDist = (d2Length > 0.0) ? ((projPt1 - nomHole.Point).MagnitudeSquared / d2Length) : 0.0;
						// The sign follows d1: the move is positive along the source normal when
						// the replacement plane lies on that side of the hole point, and negative
						// otherwise.
						offRefDist = (Vector.Dot(projPt1 - nomHole.Point, sourcePlane.Direction) >= 0.0) ? offRefDist : (-offRefDist);
						Matrix translateTransform = Matrix.CreateTranslation(offRefDist * sourcePlane.Direction);
						Matrix holeTransform = translateTransform * rotateTransform;
						nomHoleTransforms[nomHole] = holeTransform;
						foreach (INominalFace face in nomHole.Faces)
						{
							holeFaceTransforms[face] = holeTransform;
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a transformed copy of each hole face's surface, so that the hole faces can be
		/// replaced in the same call as the target face.
		/// </summary>
		private static ICollection<FaceGeometry> GetHoleFaceReplacementGeometry(Dictionary<INominalFace, Matrix> holeFaceTransforms)
		{
			ICollection<FaceGeometry> replacements = new OblaLio.Collections.Set<FaceGeometry>();
			foreach (KeyValuePair<INominalFace, Matrix> pair in holeFaceTransforms)
			{
				IFace modFace = pair.Key.ModelerFace;
				OblaLio.Geometry.ISurface modSurface = modFace.Surface.CreateTransformedCopy(pair.Value);
				// The third argument is always true for hole faces, while the target face passes
				// its own computed orientation.
				replacements.Add(new FaceGeometry(modFace, modSurface, true));
			}
			return replacements;
		}

		/// <summary>
		/// Replaces one face in the master body of targetNomFace. Returns false at once if either
		/// argument is deleted or no surface can be obtained. A failure after both orientation
		/// attempts and the fillet fallback throws only when throwException is set.
		/// </summary>
		private static bool HandleSingleTargetFace(INominalFace targetNomFace, IEvaluation replacementSurfaceEval, bool throwException)
		{
			if (targetNomFace.IsDeleted || replacementSurfaceEval.IsDeleted)
			{
				return false;
			}
			INominalFace targetMaster = Occurrence.GetMaster<INominalFace>(targetNomFace);
			IFace targetFace = targetMaster.ModelerFace;
			global::OblaLio.Geometry.Point3D targetFacePoint = FaceGeometry.MidPoint(targetFace);
			// Maps replacement geometry from the replacement's master space into the target's
			// master space: first out of the replacement occurrence, then back through the inverse
			// of the target occurrence. For two plain masters both factors are identity and no
			// copy is made.
			Matrix transformInRefBody = TransformOcc.GetTransformFromMaster(targetNomFace).Inverse * TransformOcc.GetTransformFromMaster(replacementSurfaceEval);
			Direction sampleNormal;
			// The sample normal is measured near the target face's midpoint, so the normal of a
			// curved or trimmed replacement is taken at the place that matters.
			IHasSurface replacementHasSurface = ReplaceFacesCommand.GetSurface(Occurrence.GetMaster<IEvaluation>(replacementSurfaceEval), new global::OblaLio.Geometry.Point3D?(targetFacePoint), out sampleNormal);
			ITrimmedSurface trimmedSurface = replacementHasSurface as ITrimmedSurface;
			OblaLio.Geometry.ISurface replacementSurface;
			if (trimmedSurface != null)
			{
				replacementSurface = trimmedSurface.Surface;
			}
			else
			{
				replacementSurface = (replacementHasSurface as OblaLio.Geometry.ISurface);
			}
			if (replacementSurface == null)
			{
				return false;
			}
			if (!transformInRefBody.IsIdentity)
			{
				replacementSurface = replacementSurface.CreateTransformedCopy(transformInRefBody);
				sampleNormal = transformInRefBody * sampleNormal;
			}
			Dictionary<INominalHole, Matrix> nomHoleTransforms;
			Dictionary<INominalFace, Matrix> holeFaceTransforms;
			ReplaceFacesCommand.FindNominalHolesTransforms(targetNomFace, replacementSurface, out nomHoleTransforms, out holeFaceTransforms);
			ICollection<FaceGeometry> holeFaceReplaces = ReplaceFacesCommand.GetHoleFaceReplacementGeometry(holeFaceTransforms);
			bool isOriginalChamferFace = Chamfer3DHelper.IsChamferFace(targetMaster);
			// Setbacks are kept only when a planar chamfer face is replaced by a parallel plane,
			// so the chamfer keeps its shape and only moves; any other replacement drops the
			// chamfer information after success.
			bool needReserveSetbacks = false;
			if (isOriginalChamferFace)
			{
				OblaLio.Geometry.IPlane originalPlane = targetFace.GetSurface<OblaLio.Geometry.IPlane>();
				OblaLio.Geometry.IPlane replacePlane = replacementSurface as OblaLio.Geometry.IPlane;
				if (originalPlane != null && replacePlane != null && originalPlane.Direction.IsParallelTo(replacePlane.Direction))
				{
					needReserveSetbacks = true;
				}
			}
			IFaceGeometry targetGeometry = targetFace.Geometry;
			// Reversal is set when the target's mid normal and the replacement's sample normal
			// point in opposite directions. It is then XORed with the current geometry's
			// IsReversed flag, so an already reversed face keeps a consistent orientation.
			bool reversed = Accuracy.LengthIsNegative(Vector.Dot(targetFace.EvalProportion(0.5, 0.5).Normal, sampleNormal)) ^ targetGeometry.IsReversed;
			bool regularizationRequired = true;
			bool needOffsetAtSmoothEdge = false;
			// When the replacement differs from the current face, a smooth edge between two
			// coincident faces can block replacement. In that case the target is first offset by
			// FitTolerance inside the same transaction.
			if (!GeometryComparisonHelper.CoincidentForms(targetFace, replacementSurface))
			{
				foreach (IEdge edge in targetFace.Edges)
				{
					if (edge.Type == EdgeType.Smooth && edge.Faces.Count == 2 && edge.IsSmooth && GeometryComparisonHelper.CoincidentForms(CollectionHelper.GetFirstMember<IFace>(edge.Faces), CollectionHelper.GetLastMember<IFace>(edge.Faces)))
					{
						needOffsetAtSmoothEdge = true;
						break;
					}
				}
			}
			IModelerStatus modelerStatus = new ModelerStatus(false);
			// Tries the computed orientation first and its opposite second. The first attempt
			// whose ReplaceFaceGeometry reports success is committed and returns true; a failed
			// attempt is never committed.
			foreach (bool trialReversed in Walk.Over<bool>(new bool[]
			{
				reversed,
				!reversed
			}))
			{
				using (Transaction transaction = new Transaction())
				{
					FaceGeometry targetFaceReplacement = new FaceGeometry(targetFace, replacementSurface, trialReversed);
					INominalBody targetBody = targetMaster.Parent;
					BodyTracker orgTracker = new BodyTracker(targetBody, Array.Empty<INominalBody>());
					if (needOffsetAtSmoothEdge)
					{
						IDictionary<IFace, double> facesToOffset = new Dictionary<IFace, double>();
						facesToOffset[targetFace] = Accuracy.FitTolerance;
						targetBody.Form.Body.OffsetFaces(facesToOffset, false, true, orgTracker, modelerStatus);
					}
					ICollection<IFaceGeometry> trialReplacement = new OblaLio.Collections.Set<IFaceGeometry>(holeFaceReplaces);
					trialReplacement.Add(targetFaceReplacement);
					regularizationRequired = targetBody.Form.Body.ReplaceFaceGeometry(trialReplacement, EmptyCollection<IEdgeGeometry>.Default, null, null, null, orgTracker, modelerStatus);
					// Moves the nominal holes to match the transforms found above, inside the same
					// transaction as the face change.
					NominalHoleHelper.UpdateNomHoleToMatch(nomHoleTransforms);
					if (regularizationRequired)
					{
						transaction.Commit();
						if (isOriginalChamferFace)
						{
							if (!needReserveSetbacks)
							{
								Chamfer3DHelper.RemoveChamferInfo(targetBody.Parent, targetMaster);
							}
							else if (!targetMaster.IsDeleted)
							{
								Chamfer3DHelper.ChamferInformation info = null;
								// After the replacement the setbacks are measured again from the
								// new face's midpoint and written back, so the chamfer records the
								// distances of its new position.
								if (Chamfer3DHelper.IsChamferFaceCheckByRefPoint(targetMaster, FaceGeometry.MidPoint(targetMaster.ModelerFace), false, out info))
								{
									Chamfer3DHelper.SetLeftSetback(targetMaster, info.LeftDist);
									Chamfer3DHelper.SetRightSetback(targetMaster, info.RightDist);
								}
							}
						}
						return true;
					}
				}
			}
			// Fallback for two adjacent fillet faces: deleting the fillet chain that contains the
			// target master is accepted as the result, in a separate transaction that is committed
			// only when Delete succeeds.
			if (regularizationRequired == false)
			{
				INominalFace nomFace = replacementSurfaceEval as INominalFace;
				if (nomFace != null)
				{
					if (Fillet3DHelper.IsFilletFace(targetMaster) && Fillet3DHelper.IsFilletFace(nomFace) && targetMaster.AdjacentFaces.Contains(nomFace))
					{
						using (Transaction transactionFillet = new Transaction())
						{
							NominalFilletChain nomChain = new NominalFilletChain(null, targetMaster);
							IReusableLabelTracker tracker2 = new ReusableLabelTracker(targetMaster.Parent, Array.Empty<INominalBody>());
							regularizationRequired = nomChain.Delete(tracker2, null);
							if (regularizationRequired)
							{
								transactionFillet.Commit();
							}
						}
					}
				}
			}
			if (regularizationRequired == false && throwException)
			{
				throw CommandException.Create(global::OblaLio.Properties.Resources.FailedToReplaceFaceGeometryException, targetNomFace, replacementSurfaceEval);
			}
			return regularizationRequired;
		}

		/// <summary>
		/// Returns true only when every attempted replacement succeeded; faces that failed on the
		/// coincident-group pass or the retry pass are added to failedReplacedFaces, and faces that
		/// succeed on retry are removed from it.
		/// </summary>
		private static bool HandleMultipleTargetFaces(ICollection<INominalFace> targetNomFaces, ICollection<IEvaluation> replacementSurfaceEvals, Set<INominalFace> failedReplacedFaces)
		{
			// Only this path lets HandleSingleTargetFace throw; every other call passes false and
			// collects failures instead.
			if (targetNomFaces.Count == 1 && replacementSurfaceEvals.Count == 1)
			{
				return ReplaceFacesCommand.HandleSingleTargetFace(targetNomFaces.GetSingleMember<INominalFace>(), replacementSurfaceEvals.GetSingleMember<IEvaluation>(), true);
			}
			List<INominalFace> replacementNomFaces = new List<INominalFace>(Walk.Filter<INominalFace>(replacementSurfaceEvals));
			bool isAllFaceReplaced = true;
			if (replacementSurfaceEvals.Count == 1)
			{
				// With one replacement, each connected group of target faces that share one
				// surface is replaced face by face. The group is removed from targetNomFaces
				// first, so the sheet and per-face strategies below only see what remains.
				foreach (ICollection<INominalFace> toReplacedFaces in ConnectivityHelper.GetConnectedFaceGroups(targetNomFaces))
				{
					if (ReplaceFacesCommand.AreCoincident(toReplacedFaces))
					{
						CollectionHelper.RemoveRange<INominalFace>(targetNomFaces, toReplacedFaces);
						foreach (INominalFace nomFace in toReplacedFaces)
						{
							if (!nomFace.IsDeleted)
							{
								bool result = ReplaceFacesCommand.HandleSingleTargetFace(nomFace, replacementSurfaceEvals.GetSingleMember<IEvaluation>(), false);
								if (!result)
								{
									failedReplacedFaces.Add(nomFace);
								}
								isAllFaceReplaced &= result;
							}
						}
					}
				}
			}
			if (CollectionHelper.IsEmpty<INominalFace>(targetNomFaces))
			{
				return isAllFaceReplaced;
			}
			// The || means per-face replacement runs only when the sheet method fails, and a
			// success of either returns the result of the coincident pass.
			if (ReplaceFacesCommand.DoReplaceFacesWithSheet(targetNomFaces, replacementNomFaces) || ReplaceFacesCommand.DoReplaceFacesIndividually(targetNomFaces, replacementSurfaceEvals, failedReplacedFaces))
			{
				return isAllFaceReplaced;
			}
			if (replacementSurfaceEvals.Count == 1)
			{
				bool remainingReplacementSuccess = true;
				// Iterates over a copy because faces are removed from failedReplacedFaces during
				// the loop; faces deleted in the meantime are skipped and do not count against
				// success.
				foreach (INominalFace nomFace2 in CollectionHelper.Copy<INominalFace>(failedReplacedFaces))
				{
					if (!nomFace2.IsDeleted)
					{
						bool result2 = ReplaceFacesCommand.HandleSingleTargetFace(nomFace2, replacementSurfaceEvals.GetSingleMember<IEvaluation>(), false);
						if (result2)
						{
							failedReplacedFaces.Remove(nomFace2);
						}
						remainingReplacementSuccess &= result2;
					}
				}
				return remainingReplacementSuccess;
			}
			return false;
		}

		/// <summary>
		/// A group of fewer than two faces is never treated as coincident, so single faces go on to
		/// the sheet and per-face strategies. Otherwise each face's surface is compared with the
		/// first face's surface.
		/// </summary>
		private static bool AreCoincident(ICollection<INominalFace> nomFaces)
		{
			if (nomFaces.Count < 2)
			{
				return false;
			}
			IFace firstFace = nomFaces.GetFirstMember<INominalFace>().ModelerFace;
			OblaLio.Geometry.ISurface firstSurface = firstFace.Surface;
			foreach (INominalFace nomFace in nomFaces)
			{
				if (nomFace != firstFace && !GeometryComparisonHelper.CoincidentForms(nomFace.ModelerFace.Surface, firstSurface))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Groups target faces by their master body and replaces all faces of one body in a single
		/// modeler transaction. For each face the replacement whose reference point lies nearest
		/// the face's midpoint is used. The result counts the whole failure set, so failures
		/// recorded earlier by the caller also make it return false.
		/// </summary>
		private static bool DoReplaceFacesIndividually(IEnumerable<INominalFace> targetNomFaces, IEnumerable<IEvaluation> replacementSurfaceEvals, Set<INominalFace> failedReplacedFaces)
		{
			Dictionary<INominalBody, Dictionary<INominalFace, Matrix>> bodyToFaceTransformDict = new Dictionary<INominalBody, Dictionary<INominalFace, Matrix>>();
			Dictionary<INominalFace, INominalFace> targetFaceCache = new Dictionary<INominalFace, INominalFace>();
			foreach (INominalFace nomFace in targetNomFaces)
			{
				if (!nomFace.IsDeleted)
				{
					INominalFaceOcc occ = nomFace as INominalFaceOcc;
					INominalFace targetFace = ((occ == null) ? nomFace : occ.Master);
					INominalBody targetBody = targetFace.Parent;
					Dictionary<INominalFace, Matrix> targetFaceToMatDict;
					if (!bodyToFaceTransformDict.TryGetValue(targetBody, out targetFaceToMatDict))
					{
						targetFaceToMatDict = new Dictionary<INominalFace, Matrix>();
						bodyToFaceTransformDict.Add(targetBody, targetFaceToMatDict);
					}
					// Meeting the same master face twice, for example through two occurrences,
					// makes the method give up before anything is changed.
					if (targetFaceToMatDict.ContainsKey(targetFace))
					{
						return false;
					}
					// Remembers the first face that led to each master, so a failure is reported
					// against the face the caller passed in rather than the master.
					if (!targetFaceCache.ContainsKey(targetFace))
					{
						targetFaceCache.Add(targetFace, nomFace);
					}
					// The stored matrix is the inverse of the occurrence's transform from master,
					// which takes world geometry into master space; a face that is not an
					// occurrence gets identity.
					targetFaceToMatDict.Add(targetFace, (occ == null) ? Matrix.Identity : occ.TransformFromMaster.Inverse);
				}
			}
			foreach (KeyValuePair<INominalBody, Dictionary<INominalFace, Matrix>> bodyPair in bodyToFaceTransformDict)
			{
				List<IFaceGeometryReplacement> orgFaceReplacements = new List<IFaceGeometryReplacement>();
				foreach (KeyValuePair<INominalFace, Matrix> faceTransformPair in bodyPair.Value)
				{
					global::OblaLio.Geometry.Point3D targetFacePoint = FaceGeometry.MidPoint(faceTransformPair.Key.ModelerFace);
					OblaLio.Geometry.ISurface replacementSurface = null;
					Direction sampleNormal = Direction.Zero;
					double? leastDist = null;
					foreach (IEvaluation replacementSurfaceEval in replacementSurfaceEvals)
					{
						Direction localSampleNormal;
						IHasSurface replacementHasSurface = ReplaceFacesCommand.GetSurface(replacementSurfaceEval, new global::OblaLio.Geometry.Point3D?(targetFacePoint), out localSampleNormal);
						global::OblaLio.Geometry.Point3D refPoint;
						ITrimmedSurface trimmedSurface = replacementHasSurface as ITrimmedSurface;
						if (trimmedSurface != null)
						{
							refPoint = FaceGeometry.MidPoint(trimmedSurface);
						}
						else
						{
							refPoint = replacementHasSurface.ProjectPointToSurface(targetFacePoint).Point;
						}
						refPoint = faceTransformPair.Value * refPoint;
						double thisDist = (refPoint - targetFacePoint).Magnitude;
						// A later candidate wins only if it is shorter by more than the length
						// tolerance, so near ties keep the earlier replacement. For example,
						// distances 5.0 and then 5.0 plus an amount below tolerance keep the
						// first.
						if (leastDist == null || Accuracy.LengthIsNegative(thisDist - leastDist.Value))
						{
							leastDist = new double?(thisDist);
							replacementSurface = ((trimmedSurface == null) ? (replacementHasSurface as OblaLio.Geometry.ISurface) : trimmedSurface.Surface);
							sampleNormal = localSampleNormal;
						}
					}
					if (replacementSurface == null)
					{
						return false;
					}
					if (!faceTransformPair.Value.IsIdentity)
					{
						replacementSurface = replacementSurface.CreateTransformedCopy(faceTransformPair.Value);
						sampleNormal = faceTransformPair.Value * sampleNormal;
					}
					// Here the face is reversed when the target normal at the midpoint points
					// against the replacement's sample normal. Unlike HandleSingleTargetFace, this
					// method makes one attempt and tries no second orientation.
					bool isReversed = Vector.Dot(FaceGeometry.Normal(faceTransformPair.Key.ModelerFace, targetFacePoint), sampleNormal) < 0.0;
					FaceGeometry faceReplacement = new FaceGeometry(faceTransformPair.Key.ModelerFace, replacementSurface, isReversed);
					orgFaceReplacements.Add(faceReplacement);
					Dictionary<INominalHole, Matrix> nomHoleTransforms;
					Dictionary<INominalFace, Matrix> holeFaceTransforms;
					ReplaceFacesCommand.FindNominalHolesTransforms(faceTransformPair.Key, replacementSurface, out nomHoleTransforms, out holeFaceTransforms);
					orgFaceReplacements.AddRange(ReplaceFacesCommand.GetHoleFaceReplacementGeometry(holeFaceTransforms));
				}
				bool result = true;
				using (ModelerTransaction mt = new ModelerTransaction())
				{
					BodyTracker replacedBodyTracker = new BodyTracker(bodyPair.Key, Array.Empty<INominalBody>());
					result = ReplaceFaceHelper.ReplaceFaceGeometry(bodyPair.Key.Form.Body, orgFaceReplacements, EmptyCollection<IEdgeGeometry>.Default, replacedBodyTracker, null);
					if (result)
					{
						mt.Commit();
						replacedBodyTracker.SeparateBodies(true);
					}
				}
				if (!result)
				{
					foreach (INominalFace targetNomFace in bodyPair.Value.Keys)
					{
						INominalFace orgTargetNomFace;
						if (targetFaceCache.TryGetValue(targetNomFace, out orgTargetNomFace))
						{
							failedReplacedFaces.Add(orgTargetNomFace);
						}
					}
				}
			}
			return failedReplacedFaces.Count == 0;
		}

		/// <summary>
		/// Copies the replacement faces into sheet bodies, merges them into one open sheet, and
		/// replaces each target body's selected faces with that sheet. Returns false if the faces
		/// come from two occurrences of one master body, if there are no replacement faces, if
		/// merging fails, if the merged sheet is closed, or if any target body is not closed.
		/// </summary>
		private static bool DoReplaceFacesWithSheet(IEnumerable<INominalFace> targetNomFaces, IEnumerable<INominalFace> replacementFaces)
		{
			MultiValueDictionary<INominalBody, INominalFace> targetBodyToFaceMap = new MultiValueDictionary<INominalBody, INominalFace>();
			Dictionary<INominalBody, Matrix> targetBodyInverseTransforms = new Dictionary<INominalBody, Matrix>();
			Set<INominalBody> cachTargetBodyMgr = new Set<INominalBody>();
			foreach (INominalFace face in targetNomFaces)
			{
				INominalFaceOcc occ = face as INominalFaceOcc;
				INominalBody parent = face.Parent;
				INominalFace face2 = ((occ == null) ? face : occ.Master);
				INominalBody targetBody = face2.Parent;
				// A master body that is already mapped is allowed again only when this face shares
				// a parent with a face seen before; faces of one master reached through a
				// different parent make the method return false.
				if (targetBodyToFaceMap.ContainsKey(targetBody) && !cachTargetBodyMgr.Contains(parent))
				{
					return false;
				}
				cachTargetBodyMgr.Add(parent);
				targetBodyToFaceMap.Add(targetBody, face2);
				if (!targetBodyInverseTransforms.ContainsKey(targetBody))
				{
					targetBodyInverseTransforms.Add(targetBody, (occ == null) ? Matrix.Identity : occ.TransformFromMaster.Inverse);
				}
			}
			MultiValueDictionary<INominalBody, INominalFace> replacementBodyToFaceMap = new MultiValueDictionary<INominalBody, INominalFace>();
			foreach (INominalFace face3 in replacementFaces)
			{
				replacementBodyToFaceMap.Add(face3.Parent, face3);
			}
			using (UsingMany many = new UsingMany())
			{
				List<ISolidBody> replacementSheetBodies = new List<ISolidBody>();
				foreach (KeyValuePair<INominalBody, ICollection<INominalFace>> pair in replacementBodyToFaceMap)
				{
					INominalBodyOcc occ2 = pair.Key as INominalBodyOcc;
					INominalBody refInnerNomBody = (((occ2 == null) ? pair.Key : occ2.Master));
					ICollection<IFace> replacementFaceModelers = NominalHelper.GetModelerFaces((occ2 == null) ? pair.Value : Occurrence.GetMasters<INominalFace>(pair.Value));
					// Sheet bodies are copied from the master body and then moved by the
					// occurrence transform, so all sheets end up in one common space before
					// merging.
					ISolidBody replacementSheetBody = refInnerNomBody.Form.Body.CopyFaces(replacementFaceModelers, null);
					if (occ2 != null && !occ2.TransformFromMaster.IsIdentity)
					{
						replacementSheetBody.Transform(occ2.TransformFromMaster);
					}
					many.Add(replacementSheetBody);
					replacementSheetBodies.Add(replacementSheetBody);
				}
				if (replacementSheetBodies.Count == 0)
				{
					return false;
				}
				ISolidBody refSheetBody = replacementSheetBodies[0];
				if (replacementSheetBodies.Count > 1)
				{
					refSheetBody = replacementSheetBodies[0];
					replacementSheetBodies.RemoveAt(0);
					BooleanOperation op = BooleanOperation.Union;
					BooleanOptions option = new BooleanOptions
					{
						AllowDisjoint = NominalBody.GetAllowDisjoint(op),
						NeedsClosedBody = true,
						AcceptOpenBody = true
					};
					using (CollectionModifier<ISolidBody> modifier = replacementSheetBodies.GetModifier<ISolidBody>())
					{
						foreach (ISolidBody sheetBody in replacementSheetBodies)
						{
							if (refSheetBody.Boolean(sheetBody, op, option, null, null) && sheetBody.IsDeleted)
							{
								modifier.Remove(sheetBody);
							}
							else if (refSheetBody.Fuse(ArrayHelper.Array<ISolidBody>(sheetBody), false, false, true, null, null) && sheetBody.IsDeleted)
							{
								modifier.Remove(sheetBody);
							}
						}
					}
					BooleanFailureInfo booleanFailureInfo = new BooleanFailureInfo();
					// Sheets that are still left over are combined non-manifold with the
					// reference; if that fails the whole sheet method fails.
					if (replacementSheetBodies.Count > 0 && !CombineMultipleBodies.NonManifoldCombine(refSheetBody, replacementSheetBodies, null, null, ref booleanFailureInfo, true))
					{
						return false;
					}
					refSheetBody.DeleteMergeableTopology(null);
				}
				// Only an open sheet can stand in for a set of faces, so a merged sheet that
				// closes up is rejected.
				if (refSheetBody.IsClosedBody)
				{
					return false;
				}
				foreach (KeyValuePair<INominalBody, ICollection<INominalFace>> pair2 in targetBodyToFaceMap)
				{
					if (!pair2.Key.Form.Body.IsClosedBody)
					{
						return false;
					}
					// One target body takes the merged sheet itself, while several target bodies
					// each get their own copy. The body is taken out of many before it is handed
					// to NominalBody.Create.
					ISolidBody replacementSheetBody2 = ((targetBodyToFaceMap.KeyCount == 1) ? refSheetBody : refSheetBody.Copy(null));
					many.Remove(replacementSheetBody2);
					INominalBody replacedNomBody = NominalBody.Create(pair2.Key.Parent, replacementSheetBody2);
					Matrix transform = targetBodyInverseTransforms[pair2.Key];
					if (!transform.IsIdentity)
					{
						// Moves the sheet into the target's master space with the inverse
						// transform stored for that master body.
						replacementSheetBody2.Transform(transform);
					}
					BodyTracker orgTracker = new BodyTracker(pair2.Key, new INominalBody[]
					{
						replacedNomBody
					});
					ICollection<IFace> orgTargetFaces = NominalHelper.GetModelerFaces(pair2.Value);
					if (!ReplaceFacesWithSheet.Replace(pair2.Key.Form.Body, orgTargetFaces, replacementSheetBody2, orgTracker))
					{
						// The temporary nominal body that wraps the sheet is deleted on both
						// failure and success, so it never stays in the document.
						if (!replacedNomBody.IsDeleted)
						{
							((IEvaluation)replacedNomBody).Delete();
						}
						return false;
					}
					if (!replacedNomBody.IsDeleted)
					{
						((IEvaluation)replacedNomBody).Delete();
					}
					orgTracker.SeparateBodies(true);
				}
			}
			return true;
		}

		/// <summary>
		/// Finishes the fillet groups that Prepare set up; nothing happens if Prepare found none.
		/// </summary>
		public void Complete()
		{
			if (this.filletGroups != null)
			{
				FilletGroup.Complete(this.filletGroups.Values);
			}
		}

		public void Finally(bool succeeded)
		{
		}

		/// <summary>
		/// Targets come from the primary selection and replacements from the secondary selection,
		/// keeping nominal faces only. All targets must share one body, and so must all
		/// replacements. Both bodies need the same parent, and with more than one target they must
		/// also be different bodies.
		/// </summary>
		public static bool TryGetArguments(IDesignContext context, out ICollection<INominalFace> targetNomFaces, out ICollection<IEvaluation> replacementSurfaceEvals)
		{
			targetNomFaces = new List<INominalFace>(Walk.Filter<INominalFace>(context.Selection));
			replacementSurfaceEvals = new List<IEvaluation>();
			foreach (IEvaluation replacementSurfaceEval in context.SecondarySelection)
			{
				if (replacementSurfaceEval is INominalFace)
				{
					replacementSurfaceEvals.Add(replacementSurfaceEval);
				}
			}
			if (targetNomFaces.Count == 0 || replacementSurfaceEvals.Count == 0)
			{
				return false;
			}
			INominalBody targetBody;
			if (!NominalHelper.TryGetCommonNominalBody(targetNomFaces, out targetBody))
			{
				return false;
			}
			INominalBody refBody;
			if (!NominalHelper.TryGetCommonNominalBody<IEvaluation>(replacementSurfaceEvals, out refBody))
			{
				return false;
			}
			if (targetNomFaces.Count == 1)
			{
				return targetBody.Parent == refBody.Parent;
			}
			return targetBody != refBody && targetBody.Parent == refBody.Parent;
		}

		/// <summary>
		/// Runs the same checks as TryGetArguments and discards the collected faces.
		/// </summary>
		public static bool ValidateArguments(IDesignContext context)
		{
			ICollection<INominalFace> targetFaces;
			ICollection<IEvaluation> replacementFaces;
			return ReplaceFacesCommand.TryGetArguments(context, out targetFaces, out replacementFaces);
		}

		/// <summary>
		/// Not readonly, because Prepare assigns a filtered collection here.
		/// </summary>
		private ICollection<INominalFace> targetNomFaces;

		/// <summary>
		/// Filled with nominal faces by TryGetArguments, although GetSurface also accepts planar
		/// evaluations.
		/// </summary>
		private readonly ICollection<IEvaluation> replacementSurfaceEvals;

		/// <summary>
		/// Stays null until Prepare sets it; Apply and Complete skip fillet work while it is null.
		/// </summary>
		private IDictionary<INominalBody, FilletGroup> filletGroups;
	}
}
