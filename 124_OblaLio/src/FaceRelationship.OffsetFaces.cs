namespace OblaLio
{
	using System.Collections.Generic;

	using OblaLio.Collections;
	using OblaLio.Geometry;
	using OblaLio.Modeler;

	public abstract partial class FaceRelationship : Evaluation, IFaceRelationship
	{
		#region Public Methods - Static
		/// <summary>Offsets the global faces of a nominal body.</summary>
		/// <param name="nomBody">The nominal body whose faces to offset.</param>
		/// <param name="nomFaceOffsets">Nominal faces and their corresponding distance to offset.</param>
		/// <param name="option">OffsetFaceOption controlling the limits of the offset operation.</param>
		/// <param name="additionalBodies">Additional nominal bodies created or modified during this operation.</param>
		/// <param name="facesMerged">Whether faces merged or not during the offset faces operation.</param>
		/// <returns>Result of the modification.</returns>
		public static ModificationResult OffsetFaces(
			INominalBody nomBody,
			ICollection<KeyValuePair<INominalFace, double>> nomFaceOffsets,
			OffsetFaceOption option,
			out ICollection<INominalBody> additionalBodies,
			out bool facesMerged)
		{
			OffsetMode offsetMode = option.OffsetMode;
			bool keepMirror = option.KeepMirror;
			additionalBodies = EmptyCollection<INominalBody>.Default;
			facesMerged = false;

			if (nomFaceOffsets.Count == 0)
			{
				return new ModificationResult(true);
			}

			if (CheckEscape())
				return new ModificationResult(false, Properties.Resources.UserTermination, EmptyCollection<IEvaluation>.Default);

			IList<INominalFace> incomingNomFaces = new List<INominalFace>();
			foreach (KeyValuePair<INominalFace, double> item in nomFaceOffsets)
			{
				incomingNomFaces.Add(item.Key);
			}

			// A non-empty result means chamfers and fillets interact along split edges; in that
			// case border fillets are not sorted out and adjacent rounds are neither removed nor
			// expanded.
			bool roundChamferMix = AddChamferFilletSplitEdges(incomingNomFaces, EmptyCollection<INominalEdge>.Default).Count > 0;

			if (!roundChamferMix)
			{
				nomFaceOffsets = SortOutBorderFillets(nomFaceOffsets, false);
			}

			// get total faces offsets, including result from dependent offset faces
			nomFaceOffsets = GetTotalFaceOffsets(nomBody, nomFaceOffsets, option);

			// get total faces offsets, including result from pattern linear/circular/mirror faces
			nomFaceOffsets = GetTotalFaceRelationships(nomBody, nomFaceOffsets, option);

			// get total faces offsets, including result from mirror faces, must be the last one
			if (keepMirror)
			{
				nomFaceOffsets = GetTotalMirrorFaces(nomBody, nomFaceOffsets);
			}

			// Related faces may lie on other bodies, so the work is grouped per parent body and
			// each body is offset separately.
			MultiValueDictionary<INominalBody, INominalFace> bodyFacesTable = new MultiValueDictionary<INominalBody, INominalFace>();
			foreach (KeyValuePair<INominalFace, double> pair in nomFaceOffsets)
			{
				bodyFacesTable.Add(pair.Key.Parent, pair.Key);
			}

			// Collect the additional bodies from each iteration.
			List<INominalBody> separatedBodies = new List<INominalBody>();
			List<INominalBlends> removedBlends = new List<INominalBlends>();
			List<INominalFace> removedFaces = new List<INominalFace>();

			foreach (KeyValuePair<INominalBody, ICollection<INominalFace>> item in bodyFacesTable)
			{
				INominalBody nBody = item.Key;
				INominalForm nForm = nBody.Form;
				bool folded = nBody.Parent.Type == PartType.SheetMetalFolded;

				ICollection<INominalEdge> offsetChamferFilletSplitEdges = new List<INominalEdge>();
				IList<INominalFace> remainingNomFaces = new List<INominalFace>();

				List<INominalFace> oldChamferFilletSplitNomFaces = new List<INominalFace>();

				offsetChamferFilletSplitEdges = AddChamferFilletSplitEdges(item.Value, offsetChamferFilletSplitEdges);

				foreach (INominalEdge edge in offsetChamferFilletSplitEdges)
				{
					oldChamferFilletSplitNomFaces.AddRange(edge.Faces);
				}

				// Faces touching a chamfer-fillet split edge are left out of the round-removal
				// search.
				foreach (INominalFace nomFace in item.Value)
				{
					if (!oldChamferFilletSplitNomFaces.Contains(nomFace))
					{
						remainingNomFaces.Add(nomFace);
					}
				}

				bool facesOffset = false;
				ReusableLabelTracker tracker = null;

				using (tracker = new ReusableLabelTracker(nBody))
				{
					// Remove round faces that are not split edges.
					if (!roundChamferMix)
					{
						removedBlends.AddRange(GenericFillet3DHelper.RemoveAdjacentFillets(remainingNomFaces, option.FilletSearchHelper, tracker));
					}

					// The ModelerFaceGeometry storage for replacing the faces.
					IList<IFaceGeometry> impFaceGeoms;
					IList<IFaceGeometry> offFaceGeoms;
					// The replacement edges for preserving relationships intersecting the
					// replaced faces.
					IList<IEdgeGeometry> intersectionModelerEdges;
					// A dictionary of ModelerFace to offset value.
					IDictionary<IFace, double> modelerFaceOffsets;
					bool skipOffsetValuesInBody;
					// The full mapping of remaining blend effected modeler faces
					// to the modified versions of their geometry.
					IDictionary<IFaceGeometry, Pair<IFaceGeometry, IFaceRelationship>> effectedBlends;
					// The state of the success of the operation.
					ModelerStatus modelerStatus;

					// Collect round faces.
					foreach (INominalBlends fillet in removedBlends)
					{
						if (!fillet.IsRemoved)
						{
							removedFaces.AddRange(fillet.AllFaces);
						}
						else if (fillet is NominalEdgeBlends edgeFillet)
						{
							edgeFillet.SkipConflictEdges = true;
						}
					}
					if (CheckEscape())
						return new ModificationResult(false, Properties.Resources.UserTermination, EmptyCollection<IEvaluation>.Default);

					impFaceGeoms = new List<IFaceGeometry>();
					offFaceGeoms = new List<IFaceGeometry>();
					intersectionModelerEdges = new List<IEdgeGeometry>();
					// Convert to modeler faces
					modelerFaceOffsets = new Dictionary<IFace, double>();
					foreach (KeyValuePair<INominalFace, double> nomOffset in nomFaceOffsets)
					{
						if (item.Value.Contains(nomOffset.Key))
						{
							IFace modFace = nForm.GetModelerFace(nomOffset.Key);
							double offsetValue = nomOffset.Value;
							if (modFace != null)
							{
								bool isReversed = modFace.IsReversed;
								// The surface offset sign follows the modeler face sense, so a
								// reversed face gets the negated value. Subdivision faces have no
								// analytic surface, so no offset surface is made for them.
								ISurface offSurf = (modFace is ISubDivFace) ? null : ((IHasSurface)modFace).Surface.CreateOffsetSurface(isReversed ? -offsetValue : offsetValue);
								IFaceGeometry modGeom = new FaceGeometry(modFace, offSurf, isReversed);
								// Imprinted faces are kept apart because their dependents are
								// updated under their own skip rule below.
								if (IsImprintedFace(nomOffset.Key))
								{
									impFaceGeoms.Add(modGeom);
								}
								else
								{
									offFaceGeoms.Add(modGeom);
								}

								modelerFaceOffsets[modFace] = offsetValue;
							}
						}
					}

					if (offsetMode != OffsetMode.MoveFacesTogether)
					{
						UpdateOffsetValuesInBody(nBody, impFaceGeoms);
						UpdateOffsetValuesInBody(nBody, offFaceGeoms);
					}

					// Update the dependents of the imprinted faces.
					skipOffsetValuesInBody =
					option.IgnoreRelationshipOfImprintedFaces || offsetMode == OffsetMode.IgnoreRelationships;
					UpdateDependentFacesInBody(nBody, impFaceGeoms, keepMirror, skipOffsetValuesInBody);
					skipOffsetValuesInBody = offsetMode == OffsetMode.IgnoreRelationships;
					UpdateDependentFacesInBody(nBody, offFaceGeoms, keepMirror, skipOffsetValuesInBody);

					// Determine the total faces being offset.
					List<IFaceGeometry> modFaceGeoms =
						new List<IFaceGeometry>(
							MergeFaceGeometries(impFaceGeoms, offFaceGeoms));

					CheckThin(nBody, modFaceGeoms, out effectedBlends);

					if (!roundChamferMix)
					{
						ExpandGeomList(nBody, false, modFaceGeoms, effectedBlends, FilletSearchHelper.DefaultFillet);
					}
					foreach (IFaceGeometry faceGeom in modFaceGeoms)
					{
						FixTolerantEdges(nForm.Body, nForm.Body, faceGeom.Face, faceGeom.Surface, tracker);
					}

					modelerStatus = new ModelerStatus(false);

					// Store the edges of the initial body to compare them with the ones of the final body.
					HashSet<INominalEdge> originEdges = new HashSet<INominalEdge>(nBody.Edges);

					// OffsetFaces can be used only when no extra faces were added by dependents or
					// blend expansion; otherwise the counts differ and the whole set goes through
					// ReplaceFaceGeometry.
					if (modelerFaceOffsets.Count == modFaceGeoms.Count)
					{
						facesOffset = ((IBodyWithFacesInternal)nForm.Body).OffsetFaces(modelerFaceOffsets, false /*setAsShellConnectionAttr*/, option.RepairBodyIntersections, tracker, modelerStatus);
						if (!facesOffset && modelerFaceOffsets.Count == 1 && intersectionModelerEdges.Count == 0)
						{
							IFace suspect = CollectionHelper.GetFirstMember(modelerFaceOffsets.Keys);
							double offsetValue = modelerFaceOffsets[suspect];
							if (HasImprintEdges(suspect))
							{
								// A direct offset failed on a lone face with imprint edges, so it
								// is retried as two steps: first a tiny FitTolerance nudge in the
								// same sign, then the remainder. Example: offset 2.0 becomes
								// FitTolerance, then 2.0 minus FitTolerance, so the total is
								// unchanged.
								double smallValue = (offsetValue > 0) ? Accuracy.FitTolerance : -Accuracy.FitTolerance;
								// Adjust the single face by adding a small offset value
								modelerFaceOffsets.Clear();
								modelerFaceOffsets.Add(suspect, smallValue);

								facesOffset = ((IBodyWithFacesInternal)nForm.Body).OffsetFaces(modelerFaceOffsets, false, option.RepairBodyIntersections, tracker, modelerStatus);
								// The second step runs only if the nudge succeeded and the face
								// survived; a deleted face has no key to offset further.
								if (facesOffset && !suspect.IsDeleted)
								{
									// Adjust the face by subtracting the same small value
									modelerFaceOffsets.Clear();
									offsetValue -= smallValue;
									modelerFaceOffsets.Add(suspect, offsetValue);
									facesOffset = ((IBodyWithFacesInternal)nForm.Body).OffsetFaces(modelerFaceOffsets, false, option.RepairBodyIntersections, tracker, modelerStatus);
								}
							}

							// Last resort for a single face: replace its geometry with the
							// precomputed offset surface instead of offsetting it. The face
							// geometries are copied with the extra false argument rather than
							// passed as they are.
							if (!facesOffset && modelerFaceOffsets.Count == 1 && intersectionModelerEdges.Count == 0 && !suspect.IsDeleted)
							{
								IList<IFaceGeometry> copiedModFaceGeoms = new List<IFaceGeometry>();

								foreach (IFaceGeometry faceGeom in modFaceGeoms)
								{
									copiedModFaceGeoms.Add(new FaceGeometry(faceGeom.Face, faceGeom.Surface, faceGeom.IsReversed, false));
								}

								facesOffset = ((IBodyWithFacesInternal)nForm.Body).ReplaceFaceGeometry(copiedModFaceGeoms, intersectionModelerEdges, null, null, null, tracker, modelerStatus);
							}
						}
					}
					else
					{
						facesOffset = ((IBodyWithFacesInternal)nForm.Body).ReplaceFaceGeometry(modFaceGeoms, intersectionModelerEdges, null, null, null, tracker, modelerStatus);
					}
					if (CheckEscape())
						return new ModificationResult(false, Properties.Resources.UserTermination, EmptyCollection<IEvaluation>.Default);

					if (facesOffset)
					{
						facesMerged |= CollectionHelper.ContainsAny<IFace>(tracker.MergedFaces.Values, modelerFaceOffsets.Keys);

						// Check merge edges
						bool ensureMergable = !DefaultModeler.IsAcis;
						Set<IEdge> checkMergeableEdges = new Set<IEdge>(tracker.CreatedEdges);
						foreach (INominalEdge originEdge in originEdges)
						{
							if (!originEdge.IsDeleted)
							{
								checkMergeableEdges.Remove(originEdge.ModelerEdge);
							}
							else if (ensureMergable)
							{
								foreach (IEvaluation merged in originEdge.Survivors)
								{
									checkMergeableEdges.Remove((merged as INominalEdge).ModelerEdge);
								}
							}
						}

						if (ensureMergable)
						{
							((IBodyWithFacesInternal)nForm.Body).DeleteMergeableEdges(checkMergeableEdges, tracker);
						}
						else
						{
							((IBodyWithEdgesInternal)nForm.Body).SetEdgesMergeAttribute(checkMergeableEdges, true);
						}

						// Reapply fillets from last session.
						GenericFillet3DHelper.ReapplyFillets(removedBlends, nBody, tracker);

						foreach (INominalBlends blend in removedBlends)
						{
							foreach (INominalFace nomFace in blend.AllFaces)
							{
								if (!nomFace.IsDeleted)
								{
									IHasAxis cfg = nomFace.ModelerFace.GetGeometry<IHasAxisGeometry>();
									if (cfg != null)
									{
										// After blends are reapplied, a face coaxial with a
										// reapplied axis face is moved by the frame-to-frame
										// transform so that the coaxial group stays on one axis.
										// Faces offset directly, or belonging to a removed blend,
										// are not moved.
										ICoaxialFaceGroup coax = FaceGroupHelper.FindGroup<ICoaxialFaceGroup>(nomFace);
										if (coax != null)
										{
											Frame freeFrame = new Frame(coax.Axis.Origin, coax.Axis.Direction);
											Frame freezedFrame = new Frame(cfg.Axis.Origin, cfg.Axis.Direction);
											Matrix transfrom = Matrix.CreateTransformFromFrameToFrame(freeFrame, freezedFrame);

											foreach (INominalFace face in coax.Faces)
											{
												// Only create surface for non-directly offset
												if (!bodyFacesTable.Values.Contains(face))
												{
													bool invalidSurf = false;
													foreach (INominalBlends fillet in removedBlends)
													{
														if (fillet.AllFaces.Contains(face))
														{
															invalidSurf = true;
															break;
														}
													}

													if (!invalidSurf)
													{
														ISurface surf = ((IHasSurface)face.ModelerFace).Surface.CreateTransformedCopy(transfrom);
														IFaceGeometry geom = new FaceGeometry(face.ModelerFace, surf, face.IsReversed);
														((IBodyWithFacesInternal)face.Parent.Form.Body).ReplaceFaceGeometry(CollectionHelper.Create(geom), EmptyCollection<IEdgeGeometry>.Default, EmptyCollection<IVertexGeometry>.Default, null, null, tracker, null);
													}
												}
											}
										}
									}
								}
							}
						}

						// Completing the tracker must come before separating bodies, so the
						// split-off bodies reflect every change above.
						tracker.Complete();

						separatedBodies.AddRange(tracker.SeparateBodies(true));

						// The faces of the reapplied blends are no longer removed.
						foreach (INominalBlends blend in removedBlends)
						{
							foreach (INominalFace nomFace in blend.AllFaces)
							{
								removedFaces.Remove(nomFace);
							}
						}

						// For a folded sheet-metal part, any split-off body makes the whole
						// operation fail.
						if (folded && separatedBodies.Count > 0)
						{
							return new ModificationResult(false);
						}
					}
					else
					{
						// On failure, faces of rounds that were removed but not restored are added
						// to the status so they are reported with the failure.
						foreach (INominalFace nomFace in removedFaces)
						{
							if (!nomFace.IsDeleted)
							{
								if (!modelerStatus.Faces.Contains(nomFace.ModelerFace))
								{
									modelerStatus.AddFace(nomFace.ModelerFace);
								}
							}
						}

						return new ModificationResult(nForm,
							modelerStatus);
					}
				}

				if (facesOffset)
				{
					// Update the chamfer information of the changed faces and their neighbours.
					Set<INominalFace> changedNomFaces = new Set<INominalFace>();
					foreach (IFace changedFace in tracker.ChangedFaces)
					{
						if (changedFace != null && !changedFace.IsDeleted)
						{
							INominalFace changedNomFace = nForm.GetDesignFace(changedFace);
							if (changedNomFace == null)
							{
								// A changed face may now live on a split-off body, so its design
								// face is looked up there as well.
								foreach (INominalBody separatedBody in separatedBodies)
								{
									if (!separatedBody.IsDeleted)
									{
										changedNomFace = separatedBody.Form.GetDesignFace(changedFace);
									}
									if (changedNomFace != null)
									{
										break;
									}
								}
							}
							if (changedNomFace != null)
							{
								changedNomFaces.Add(changedNomFace);
								// Neighbours are included because a chamfer's data depends on its
								// side faces.
								changedNomFaces.AddRange(changedNomFace.AdjacentFaces);
							}
						}
					}
					foreach (INominalFace changedNomFace in changedNomFaces)
					{
						Chamfer3DHelper.UpdateChamferInfo(changedNomFace);
					}
				}
			}

			// Any round still removed at the end could not be restored, and this raises an
			// exception instead of returning a result.
			if (removedFaces.Count != 0)
			{
				throw CommandException.Create(
					Properties.Resources.FailedToRemoveRounds,
					removedFaces);
			}

			additionalBodies = separatedBodies;

			return ModificationResult.CollectUnfilletedEdges(removedBlends);
		}
		#endregion Public Methods - Static

		#region Private Methods - Static
		private static bool HasImprintEdges(IFace face)
		{
			foreach (IEdge edge in face.Edges)
			{
				if (Fillet3DHelper.IsImprintedEdge(edge))
				{
					return true;
				}
			}

			return false;
		}
		#endregion Private Methods - Static

		#region Private or protected Methods - Static

		///<summary>collect fillets that could have changed due to chamfers being too large, creating a longer chain of dependent fillets.</summary>
		public static ICollection<INominalEdge> AddChamferFilletSplitEdges(ICollection<INominalFace> nomFaces, ICollection<INominalEdge> incomingSplitEdges)
		{
			List<INominalEdge> offsetChamferFilletSplitEdges = new List<INominalEdge>(incomingSplitEdges);

			// work on the master faces of occurrences
			var offsetFaces = Occurrence.GetMasters(nomFaces);

			// collect split offset edge faces in case one is split twice from two chamfers
			Set<INominalFace> splitOffsetEdgeFaces = new Set<INominalFace>();

			foreach (var face in offsetFaces)
			{
				if (face.IsDeleted)
					continue;

				// collect adjacent faces that are equivalent, to see if any edges share from an outer-inner offseting face
				List<INominalFace> ouUnoffsetLoops = new List<INominalFace>();
				foreach (var adjToFace in face.AdjacentFaces)
				{
					if (adjToFace == null)
						continue;

					// Adjacent faces that are not being offset but share an equivalent form mark
					// an inner-outer pair; a blend touching one of them must move along with the
					// offset.
					if (!offsetFaces.Contains(adjToFace) && face.TryGetGeometry(out var a) && adjToFace.TryGetGeometry(out var b) && GeometryComparisonHelper.EquivalentForms(a, b))
						ouUnoffsetLoops.Add(adjToFace);
				}

				foreach (var edge in face.Edges)
				{
					if (offsetChamferFilletSplitEdges.Contains(edge) || edge == null)
						continue;

					// see if face is fillet
					var sharedFilletFace = face.ModelerFace.GetAdjacentFace(edge.ModelerEdge);
					if (sharedFilletFace != null)
					{
						var sharedFaceNom = face.Parent.Form.GetDesignFace(sharedFilletFace);

						if (sharedFaceNom != null && sharedFaceNom != face && !offsetFaces.Contains(sharedFaceNom))
						{
							// A fillet counts only if the edge is almost smooth within the
							// tolerance given as 10. A chamfer counts only if this face is one of
							// its side faces.
							if ((Fillet3DHelper.IsFilletFace(sharedFaceNom) && EdgeHelper.IsAlmostSmooth(edge.ModelerEdge, 10d)) || (Chamfer3DHelper.IsChamferFace(sharedFaceNom) && Chamfer3DHelper.TryGetSideFaces(sharedFaceNom).Contains(face)))
							{
								// A blend already recorded through an imprinted edge is taken
								// again, so a face split twice by two chamfers has both edges
								// collected.
								if (CollectionHelper.ContainsAny(sharedFaceNom.AdjacentFaces, ouUnoffsetLoops) || splitOffsetEdgeFaces.Contains(sharedFaceNom))
								{
									offsetChamferFilletSplitEdges.Add(edge);
								}
								// If faces adjacent to offsetFaces (here becomes sharedFaceNom) contains imprint edge, a separated split edge (occur due to imprinted edge) to offsetFaces has to be involved into the leading edges.
								else
								{
									foreach (INominalEdge sharedFaceEdge in sharedFaceNom.Edges)
									{
										if (Fillet3DHelper.IsImprintedEdge(sharedFaceEdge.ModelerEdge))
										{
											offsetChamferFilletSplitEdges.Add(edge);
											splitOffsetEdgeFaces.Add(sharedFaceNom);
											break;
										}
									}
								}
							}
						}
					}
				}
			}

			return offsetChamferFilletSplitEdges;
		}

		public static void FixTolerantEdges(ISolidBody targetBody, ISolidBody toolBody, IFace seedFace, ISurface faceSurface, ITracker tracker)
		{
			List<IEdge> workingEdges = new List<IEdge>();
			// Either 1) all edges of the body,
			if (faceSurface == null)
			{
				workingEdges.AddRange(targetBody.Edges);
			}
			// or 2) faces which are coincident with the given surface of the face on the tool body.
			else
			{
				Set<IEdge> faceSearchedEdges = new Set<IEdge>();
				foreach (IFace face in targetBody.Faces)
				{
					// Ignore the seed face.
					if ((seedFace == null || seedFace != face) && GeometryComparisonHelper.CoincidentForms(((IHasSurface)face).Surface, faceSurface))
					{
						foreach (IEdge edge in face.Edges)
						{
							if (!faceSearchedEdges.Contains(edge))
							{
								// With a seed face, only edges touching a face next to the seed
								// are kept, so the repair stays local to the offset area.
								if (seedFace == null || CollectionHelper.ContainsAny(edge.Faces, seedFace.AdjacentFaces))
								{
									faceSearchedEdges.Add(edge);
									workingEdges.Add(edge);
								}
							}
						}
					}
				}
			}

			Set<IEdge> optimizedEdges = new Set<IEdge>();
			for (int i = 0; i < workingEdges.Count; i++)
			{
				IEdge edge = workingEdges[i];
				// Filter the edges to check out.
				if (
					// Ignore trimmed conic or circular seam edge
					edge.Type != EdgeType.ClosedCurveSeam
					// Ignore degenerate edges
					&& !edge.IsDegenerate)
				{
					// For amalgamated body only.
					if (targetBody != toolBody)
					{
						// Ignore unrelated edges.
						Point3D edgeMidPoint = edge.MidPoint;
						// With separate bodies, edges whose midpoint lies outside the tool body
						// are unrelated and skipped.
						if (!toolBody.ContainsPoint(edgeMidPoint))
						{
							continue;
						}
					}

					// Ignore edges whose precision is expected tolerances
					if (edge.Precision >= (Accuracy.LengthAccuracy + Accuracy.DoubleAccuracy))
					{
						optimizedEdges.Add(edge);
					}
				}
			}

			// Fix and optimize the edge precision.
			foreach (IEdge edge in optimizedEdges)
			{
				// Optimizing one edge may delete another edge in the set, so each edge is checked
				// before use.
				if (!edge.IsDeleted)
				{
					edge.TryOptimizePrecision(tracker);
				}
			}
		}

		// Retains face geometries that are distinct by corresponding Modeler Faces.
		private static ICollection<IFaceGeometry> MergeFaceGeometries(params ICollection<IFaceGeometry>[] faceGeometriesArray)
		{
			Dictionary<IFace, IFaceGeometry> faceMap = new Dictionary<IFace, IFaceGeometry>();
			foreach (ICollection<IFaceGeometry> faceGeometries in faceGeometriesArray)
			{
				foreach (IFaceGeometry geometry in faceGeometries)
				{
					IFace modelerFace = geometry.Face;
					if (!faceMap.ContainsKey(modelerFace))
					{
						faceMap.Add(modelerFace, geometry);
					}
				}
			}

			return faceMap.Values;
		}

		/// <summary>
		/// Returns the partner faces of every offset relationship in the part that involves the
		/// face; the set removes duplicates.
		/// </summary>
		private static ICollection<INominalFace> GetAllOffsetFaces(IPart part, INominalFace nomFace)
		{
			Set<INominalFace> offsetFaces = new Set<INominalFace>();
			foreach (IFaceRelationship faceRel in part.GetChildren<IFaceRelationship>())
			{
				if (faceRel is IOffsetRelationship)
				{
					if (faceRel.FirstFace == nomFace)
						offsetFaces.Add(faceRel.SecondFace);
					else if (faceRel.SecondFace == nomFace)
						offsetFaces.Add(faceRel.FirstFace);
				}
			}
			return offsetFaces;
		}

		/// <summary>
		/// Adds the offsets of faces related to the given faces by offset relationships.
		/// </summary>
		/// <param name="nomBody">The nominal body.</param>
		/// <param name="nomFaceOffsets">Nominal faces and their corresponding distance to offset.</param>
		/// <param name="option">OffsetFaceOption controlling the offset operation.</param>
		/// <returns>Collection of nominal faces and double.</returns>
		public static ICollection<KeyValuePair<INominalFace, double>> GetTotalFaceOffsets(
			INominalBody nomBody,
			ICollection<KeyValuePair<INominalFace, double>> nomFaceOffsets,
			OffsetFaceOption option)
		{
			Dictionary<INominalFace, double> totalOffsets = new Dictionary<INominalFace, double>();

			foreach (KeyValuePair<INominalFace, double> item in nomFaceOffsets)
			{
				totalOffsets.Add(item.Key, item.Value);
			}

			IPart part = nomBody.Parent;

			// try to keep linear array pattern / circular pattern
			if (option.KeepPattern && TryGetPatternOffsets(part, nomFaceOffsets, totalOffsets))
				return totalOffsets;

			if (option.OffsetMode == OffsetMode.IgnoreRelationships)
				return totalOffsets;

			foreach (IFaceRelationship faceRel in part.GetChildren<IFaceRelationship>())
			{
				if (faceRel is IOffsetRelationship offsetRel)
				{
					// first face
					INominalFace firstFace = offsetRel.FirstFace;
					// second face
					INominalFace secondFace = offsetRel.SecondFace;

					// skip when the relationship does not belongs to the same body
					if (firstFace?.Parent != nomBody || secondFace?.Parent != nomBody)
						continue;

					double offsetValue;

					// For two planar faces, the partner's offset is negated when the planes face
					// opposite ways, or when the face senses and normals together show the two
					// faces point the same way.
					int directionFactor = 1;
					var firstFacePlane = firstFace.ModelerFace.GetSurface<IPlane>();
					var secondFacePlane = secondFace.ModelerFace.GetSurface<IPlane>();

					if (firstFacePlane != null && secondFacePlane != null)
					{
						if (FrameBase.CompareFrames(firstFacePlane.Frame, secondFacePlane.Frame) != GeometryComparison.Opposite)
						{
							bool sameSense = secondFace.IsReversed == firstFace.IsReversed;
							if ((sameSense && secondFacePlane.DirZ.IsSameAs(firstFacePlane.DirZ))
								|| (!sameSense && secondFacePlane.DirZ.IsOppositeTo(firstFacePlane.DirZ)))
							{
								directionFactor = -1;
							}
						}
						else
						{
							directionFactor = -1;
						}
					}

					bool skipImFace = option.IgnoreRelationshipOfImprintedFaces;
					if (totalOffsets.TryGetValue(firstFace, out offsetValue)
						&& (!skipImFace || !IsImprintedFace(firstFace))
						&& CollectionHelper.ContainsAll(totalOffsets.Keys, GetAllOffsetFaces(part, secondFace)))
					{
						offsetValue *= directionFactor;

						switch (option.OffsetMode)
						{
							case OffsetMode.MoveFacesTogether:
								// A relationship may be reached from either side; a face that
								// already has a value keeps it, and the first assignment wins.
								if (totalOffsets.ContainsKey(secondFace))  // call back from the other side
									continue;

								totalOffsets.Add(secondFace, offsetRel.GetSecondOffset(offsetValue));
								break;
							case OffsetMode.MoveFacesApart:
								if (totalOffsets.ContainsKey(secondFace))  // call back from the other side
									continue;

								totalOffsets.Add(secondFace, offsetValue);
								break;
							default:
								continue;
						}
					}
					else if (totalOffsets.TryGetValue(secondFace, out offsetValue)
						&& (!skipImFace || !IsImprintedFace(secondFace))
						&& CollectionHelper.ContainsAll(totalOffsets.Keys, GetAllOffsetFaces(part, firstFace)))
					{
						offsetValue *= directionFactor;

						switch (option.OffsetMode)
						{
							case OffsetMode.MoveFacesTogether:
								if (totalOffsets.ContainsKey(firstFace))  // call back from the other side
									continue;

								totalOffsets.Add(firstFace, offsetRel.GetFirstOffset(offsetValue));
								break;
							case OffsetMode.MoveFacesApart:
								if (!totalOffsets.ContainsKey(firstFace))
									totalOffsets.Add(firstFace, offsetValue);
								break;
							default:
								continue;
						}
					}
				}
			}
			return totalOffsets;
		}

		// A face counts as imprinted when all edges meeting its loops are smooth.
		public static bool IsImprintedFace(INominalFace nomFace)
		{
			// Subdivision faces are never treated as imprinted.
			if (nomFace.ModelerFace is ISubDivFace)
				return false;

			// loop through
			foreach (ILoop loop in nomFace.ModelerFace.Loops)
			{
				foreach (IFin fin in loop.Fins)
				{
					IVertex vertex = fin.Start;
					// iterate through all the edges of a vertex to check whether they are smooth
					if (vertex != null)
					{
						foreach (IEdge edge in vertex.Edges)
						{
							// Every edge at each loop vertex must be smooth, including edges
							// outside this face.
							if (!edge.IsSmooth)
							{
								return false;
							}
						}
						continue;
					}
					// if no vertex then that loop is of closed curve, use compare the edge only
					else if (!fin.Edge.IsSmooth)
					{
						return false;
					}
				}
			}
			return true;
		}
		#endregion
	}
}
