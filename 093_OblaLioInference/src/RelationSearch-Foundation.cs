/*
 * Builds inferred relations, which are groups of sketch curves, edges, faces or bodies that share
 * a property with a seed. The shared properties are color, thickness, missing thickness, volume,
 * inner face loops, laminar edge chains, sheet metal sharp edges and recognized patterns. The
 * Legacy entry points choose finder methods by category and return a fresh list, while the private
 * finders append to a collection the caller supplies. Face searches keep the occurrence body for
 * nominal lookups, but read modeler geometry from master objects obtained through
 * Occurrence.GetMaster. The static Create methods wrap the reference value in an update delegate,
 * so the search recomputes it when the find runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Color = System.Drawing.Color;

namespace OblaLio.Inference
{
	public partial class RelationSearch
	{
		/// <summary>
		/// Groups visible sketch curves on the active sketch plane by color. Seeds are first
		/// reduced to one per color. Each remaining seed is then compared with its siblings from
		/// GetSiblingSketchCurves, and a SameColor relation is added only when at least one visible
		/// sibling has exactly the seed's color.
		/// </summary>
		private void FindAllSameColorSketchCurves(ICollection<ISketchCurve> seedsSketchCurve, ICollection<IInferredRelation> relations, IPlane activeSketchPlane, IHasVisualOverride windowVisualOverride)
		{
			// Only the first seed of each color is kept. For seeds red, red and blue, two entries
			// result, and the second red seed is never a seed itself, though it can still join the
			// red group as a sibling.
			Dictionary<Color, ISketchCurve> seedsByColor = new Dictionary<Color, ISketchCurve>();
			foreach (ISketchCurve seed in seedsSketchCurve)
			{
				Color color = seed.GetColor();
				if (!seedsByColor.ContainsKey(color))
				{
					seedsByColor.Add(color, seed);
				}
			}

			foreach (KeyValuePair<Color, ISketchCurve> seedItem in seedsByColor)
			{
				ISketchCurve seed = seedItem.Value;
				var otherSketchCurves = GetSiblingSketchCurves(seed, activeSketchPlane);
				if (otherSketchCurves.Count > 0)
				{
					// Starting the set with the seed means a sibling list that contains the seed
					// does not double count it, so a count above one always means at least one
					// distinct other curve.
					HashSet<ISketchCurve> relationSketchCurves = new HashSet<ISketchCurve>() { seed };
					Color seedColor = seed.GetColor();
					foreach (ISketchCurve otherSketchCurve in otherSketchCurves)
					{
						// Visibility is tested only on the other curves. The seed joins its group
						// whether or not it is visible in the window.
						if (otherSketchCurve.GetColor() == seedColor && otherSketchCurve.IsVisible(windowVisualOverride))
						{
							relationSketchCurves.Add(otherSketchCurve);
						}
					}

					if (relationSketchCurves.Count > 1)
					{
						IInferredRelation relation = new SketchCurveInferredRelation(SketchCurveInferredRelation.RelationType.SameColor, seed, relationSketchCurves, 100);
						relations.Add(relation);
					}
				}
			}
		}

		/// <summary>
		/// Works like the plane overload, but searches each container separately. Containers form
		/// the outer loop, so one relation can be produced for every pair of container and color.
		/// The same seed can therefore head several relations, one per container where same-colored
		/// visible curves exist.
		/// </summary>
		private void FindAllSameColorSketchCurves(ICollection<ISketchCurve> seedsSketchCurve, ICollection<IInferredRelation> relations, ICollection<ISketchCurveContainer> sketchContainers, IHasVisualOverride windowVisualOverride)
		{
			Dictionary<Color, ISketchCurve> seedsByColor = new Dictionary<Color, ISketchCurve>();
			foreach (ISketchCurve seed in seedsSketchCurve)
			{
				Color color = seed.GetColor();
				if (!seedsByColor.ContainsKey(color))
				{
					seedsByColor.Add(color, seed);
				}
			}

			foreach (ISketchCurveContainer sketchCurveContainer in sketchContainers)
			{
				foreach (var seedItem in seedsByColor)
				{
					ISketchCurve seed = seedItem.Value;
					ICollection<ISketchCurve> otherSketchCurves = GetOtherSketchCurves(seedItem.Value, sketchCurveContainer);
					if (otherSketchCurves.Count > 0)
					{
						HashSet<ISketchCurve> relationSketchCurves = new HashSet<ISketchCurve> { seed };
						Color seedColor = seed.GetColor();
						foreach (var otherSketchCurve in otherSketchCurves)
						{
							if (otherSketchCurve.GetColor() == seedColor && otherSketchCurve.IsVisible(windowVisualOverride))
							{
								relationSketchCurves.Add(otherSketchCurve);
							}
						}
						if (relationSketchCurves.Count > 1)
						{
							var r = new SketchCurveInferredRelation(SketchCurveInferredRelation.RelationType.SameColor, seed, relationSketchCurves, 100);
							relations.Add(r);
						}
					}
				}
			}
		}

		/// <summary>
		/// Each category is tested independently with Applies, unlike the switch in the face
		/// search. A wrapper that applies to several categories runs several finders, and their
		/// results are appended in the order surface edge loops, inner faces, sheet metal sharp
		/// edges.
		/// </summary>
		public ICollection<IInferredRelation> LegacyFindBodyRelations(INominalBody nomBody, Traversal searchType, RelationCategoryWrapper relationCategory)
		{
            List<IInferredRelation> relations = new List<IInferredRelation>();

            if (relationCategory.Applies(LegacyRelationCategory.SurfaceEdgeLoops))
                FindAllSurfaceEdgeLoops(nomBody, relations);
            if (relationCategory.Applies(LegacyRelationCategory.InnerFaces))
                FindAllInnerFaces(nomBody, relations);
            if (relationCategory.Applies(LegacyRelationCategory.SheetMetalSharpEdges))
                FindAllSheetMetalSharpEdges(nomBody, relations);

            return relations;
        }

        /// <summary>
        /// Only the SameLengthEdges category produces anything here. Any other category returns an
        /// empty list.
        /// </summary>
        public ICollection<IInferredRelation> LegacyFindEdgeRelations(INominalEdge nomEdge, Traversal searchType, RelationCategoryWrapper relationCategory)
		{
            List<IInferredRelation> relations = new List<IInferredRelation>();
            if (relationCategory.Applies(LegacyRelationCategory.SameLengthEdges))
                FindSameLengthEdges(nomEdge, SearchInfo.CreateLegacy(searchType), relations);

            return relations;
        }

        /// <summary>
        /// Resolves the master body and face and their modeler counterparts before the switch, so
        /// every case can use them. The explicit casts throw if the body form or face does not have
        /// the expected interface. Dispatch uses the single LegacyRelationCategory value, and an
        /// unlisted category yields an empty list.
        /// </summary>
        public ICollection<IInferredRelation> LegacyFindFaceRelations(INominalFace nomFace, Traversal searchType, RelationCategoryWrapper relationCategory, RelationSearchCache cache)
        {
            INominalBody occBody = nomFace.Parent;
            INominalBody body = Occurrence.GetMaster<INominalBody>(occBody);
            INominalFace face = Occurrence.GetMaster<INominalFace>(nomFace);
            ISolidBody modelerBody = ((IBodyForm)body.Form).Body;
            IFace modelerFace = ((IDesignFace)face).ModelerFace;

            List<IInferredRelation> relations = new List<IInferredRelation>();
            switch (relationCategory.LegacyRelationCategory)
            {
                case LegacyRelationCategory.All:
                    relations.AddRange(LegacyFindAllFaceRelations(nomFace, SearchInfo.CreateLegacy(searchType)));
                    break;

                case LegacyRelationCategory.CoaxialHole:
				case LegacyRelationCategory.CoaxialProtrusion:
                case LegacyRelationCategory.CoaxialCylinder:
                case LegacyRelationCategory.EqualRadiusFillet:
                case LegacyRelationCategory.EqualRadiusCylinder:
                case LegacyRelationCategory.EqualRadiusHole:
                case LegacyRelationCategory.EqualRadiusProtrusion:
                case LegacyRelationCategory.SamePlane:
					{
						// Several cases share one sorted face array taken through the cache, so
						// repeated searches on the same body need not sort its faces again.
						IFace[] sortedModelerFaces = RelationSearchCache.GetSortedFaces(cache, modelerBody);

						// The lambda lets AnalyzeIndividualFaces poll this instance's IsAborted
						// flag while it works through the sorted faces.
						AnalyzeIndividualFaces(nomFace, occBody, sortedModelerFaces, relations, relationCategory, () => { return this.IsAborted; });
						break;
					}
                case LegacyRelationCategory.Enclosure:
                    FindEnclosures(occBody, modelerFace, relations);
                    // For element traversal the enclosures are expanded one level. Each relation
                    // with Priority below 2 has its friend faces searched again. New results go
                    // into relations2, because adding to the list being enumerated would make
                    // List<T> throw. They are appended afterwards and are not expanded further.
                    if (searchType == Traversal.Element)
                    {
                        ICollection<IInferredRelation> relations2 = new List<IInferredRelation>();
                        foreach (var relation in relations)
                        {
                            // An abort returns the relations found so far and drops any second
                            // pass results already gathered.
                            if (this.IsAborted)
                                return relations;
                            if (relation.Priority < 2)
                            {
                                foreach (var f in NominalHelper.GetModelerFaces(relation.GetTypedFriends<INominalFace>()))
                                {
                                    FindEnclosures(occBody, f, relations2);
                                }
                            }
                        }
                        foreach (var r in relations2)
                        {
                            relations.Add(r);
                        }
                    }
                    break;
                case LegacyRelationCategory.EqualOrSmallerRadiusFillet:
					{
						IFace[] sortedModelerFaces = RelationSearchCache.GetSortedFaces(cache, modelerBody);
						FindEqualOrSmallerRadiusFillets(nomFace, NominalHelper.GetNominalFaces(occBody, sortedModelerFaces), SearchInfo.CreateLegacy(searchType), relations);
						break;
					}
                case LegacyRelationCategory.EqualOrSmallerSizedChamfer:
					{
						IFace[] sortedModelerFaces = RelationSearchCache.GetSortedFaces(cache, modelerBody);
						FindEqualOrSmallerChamfers(nomFace, NominalHelper.GetNominalFaces(occBody, sortedModelerFaces), SearchInfo.CreateLegacy(searchType), relations);
						break;
					}
                case LegacyRelationCategory.Protrusion:
                    {
                        // Only a non-null result is added, so a face that is not part of a
                        // protrusion adds nothing.
                        var relation = FindProtrusion(occBody, modelerFace, null);
                        if (relation != null)
                        {
                            relations.Add(relation);
                        }
                        break;
                    }
                case LegacyRelationCategory.Depression:
                {
                    var relation = FindDepression(occBody, modelerFace);
                    if (relation != null)
                    {
                        relations.Add(relation);
                    }
                    break;
                }
                case LegacyRelationCategory.CoaxialSurfaces:
                    FindCoaxialSurfaces(nomFace, occBody, relations);
                    break;
				// Both thin face categories go to the same finder, and the wrapper is passed along
				// so the finder can tell them apart.
				case LegacyRelationCategory.AdjacentThinFaces:
				case LegacyRelationCategory.AdjacentThinFacesSameOffset:
					FindAdjacentThinFaces(nomFace, relations, relationCategory);
					break;
				case LegacyRelationCategory.AllThinBaselineFaces:
					FindAllThinBaselineFaces(nomFace, relations, relationCategory);
					break;
				case LegacyRelationCategory.PatternMember:
					FindPatternMember(nomFace, relations);
					break;
				case LegacyRelationCategory.AllPatternMembers:
					FindAllPatternMembers(nomFace, relations);
					break;
				default:
					break;
            }

            return relations;
        }

        /// <summary>
        /// Runs every face finder in a fixed order into one list. This is the path for
        /// LegacyRelationCategory.All. It sorts the body faces itself with FaceComparer.Default
        /// instead of using the cache.
        /// </summary>
        private ICollection<IInferredRelation> LegacyFindAllFaceRelations(INominalFace nomFace, SearchInfo searchInfo)
		{
			ICollection<IInferredRelation> relations = new List<IInferredRelation>();

			INominalBody occBody = nomFace.Parent;
			INominalBody body = Occurrence.GetMaster<INominalBody>(occBody);
			INominalFace face = Occurrence.GetMaster<INominalFace>(nomFace);
			ISolidBody modelerBody = ((IBodyForm)body.Form).Body;
			IFace modelerFace = ((IDesignFace)face).ModelerFace;

			// The faces are copied to an array before sorting, so the body's own face collection
			// is not reordered.
			IFace[] sortedModelerFaces = CollectionHelper.ToArray(((IBodyWithFacesInternal)modelerBody).Faces);
			Array.Sort(sortedModelerFaces, (IComparer<IFace>)FaceComparer.Default);
			// The fillet, hole and chamfer finders below all reuse this one sorted nominal face
			// collection.
			ICollection<INominalFace> sortedNominalFaces = NominalHelper.GetNominalFaces(occBody, sortedModelerFaces);

			AnalyzeIndividualFaces(nomFace, occBody, sortedModelerFaces, relations, RelationCategoryWrapper.All, () => { return IsAborted; });
			FindCoaxialSurfaces(nomFace, occBody, relations);
			FindEnclosures(occBody, modelerFace, relations);
			IInferredRelation relation = FindProtrusion(occBody, modelerFace, null);
			if (relation != null)
			{
				relations.Add(relation);
			}
			{
				IInferredRelation r = FindDepression(occBody, modelerFace);
				if (r != null)
				{
					relations.Add(r);
				}
			}
			FindEqualOrSmallerRadiusFillets(nomFace, sortedNominalFaces, searchInfo, relations);
			FindEqualOrSmallerRadiusHoles(nomFace, sortedNominalFaces, searchInfo, relations);
			FindEqualOrSmallerChamfers(nomFace, sortedNominalFaces, searchInfo, relations);
			// The enclosure expansion only sees relations produced before this point. The thin
			// face and pattern relations are appended after it and are never expanded.
			if (searchInfo.SearchType == Traversal.Element)
			{
				ICollection<IInferredRelation> relations2 = new List<IInferredRelation>();
				foreach (var r in relations)
				{
					if (IsAborted)
					{
						// Returning here on abort skips the expansion results and all remaining
						// finders.
						return relations;
					}
					if (r.Priority < 2)
					{
						foreach (var f in NominalHelper.GetModelerFaces(r.GetTypedFriends<INominalFace>()))
						{
							FindEnclosures(occBody, f, relations2);
						}
					}
				}
				foreach (var r in relations2)
				{
					relations.Add(r);
				}
			}
			FindAdjacentThinFaces(nomFace, relations, RelationCategoryWrapper.All);
			FindAllThinBaselineFaces(nomFace, relations, RelationCategoryWrapper.All);
			FindPatternMember(nomFace, relations);
			FindAllPatternMembers(nomFace, relations);

			return relations;
		}

		/// <summary>
		/// Turns each face loop from GetInnerFaces into one InnerFaces relation with no seed. The
		/// search bodies are the parents of the loop faces, collected in a set so that each parent
		/// is listed once even when many loop faces share it.
		/// </summary>
		private void FindAllInnerFaces(INominalBody nomBody, ICollection<IInferredRelation> relations)
		{
			var bodyLoops = ((IBodyWithFacesInternal)((IBodyForm)nomBody.Form).Body).GetInnerFaces();
			foreach (var faceLoop in bodyLoops)
			{
				ICollection<INominalFace> nomFaceLoop = NominalHelper.GetNominalFaces(nomBody, faceLoop);

				Set<INominalBody> friendBodies = new Set<INominalBody>();
				foreach (INominalFace nomFace in nomFaceLoop)
				{
					friendBodies.Add(nomFace.Parent);
				}

				SearchInfo searchInfo = new SearchInfo(Traversal.Face, friendBodies);
				IInferredRelation relation = new FaceInferredRelation(FaceInferredRelation.RelationType.InnerFaces, null, nomFaceLoop, searchInfo, 99);

				relations.Add(relation);
			}
		}

		/// <summary>
		/// Adds one SurfaceEdgeLoops relation per laminar edge chain of the body. All of these
		/// relations share a single SearchInfo limited to this body. A null chain collection adds
		/// nothing.
		/// </summary>
		private void FindAllSurfaceEdgeLoops(INominalBody nomBody, ICollection<IInferredRelation> relations)
		{
			ISolidBody modelerBody = ((IBodyForm)nomBody.Form).Body;
			SearchInfo searchInfo = new SearchInfo(Traversal.Face, ListHelper.List(nomBody));

			var loops = ((IBodyWithFacesInternal)modelerBody).GetLaminarEdgeChains();
			if (loops != null)
			{
				foreach (var edgeLoop in loops)
				{
					IInferredRelation relation = new EdgeInferredRelation(EdgeInferredRelation.RelationType.SurfaceEdgeLoops, null, NominalHelper.GetNominalEdges(nomBody, edgeLoop), searchInfo, 99);
					relations.Add(relation);
				}
			}
		}

		/// <summary>
		/// Recognizes a pattern from selected faces plus exactly one secondary object, which is
		/// either a face or something an axis can be taken from. It returns null when there are no
		/// faces or they lack a common body. It also returns null when the secondary selection is
		/// not a single item, a secondary face is on another body, no axis is found, no finder can
		/// be created or no features are found.
		/// </summary>
		private static IInferredRelation RecognizePattern(ICollection<INominalFace> nomFaces, ICollection<IEvaluation> secondarySelection)
		{
			if (nomFaces.Count == 0)
			{
				return null;
			}

			PatternFinder patternFinder = null;
			// The relation's seed is simply the first member of the selection. It is taken before
			// the common body check.
			INominalFace closestNomFace = CollectionHelper.GetFirstMember(nomFaces);
			INominalBody nomBody;
			if (!NominalHelper.TryGetCommonNominalBody(nomFaces, out nomBody))
			{
				return null;
			}

			// The inverse of the transform from the master is applied to an axis secondary, so the
			// axis can be used with the master modeler body passed to PatternFinder.
			Matrix bodyToBodyOccMatrix = TransformOcc.GetTransformFromMaster(nomBody).Inverse;
			var modelerFaces = NominalHelper.GetModelerFaces(Occurrence.GetMasters(nomFaces));

			// Find symmetry direction.
			IEvaluation secondary;
			if (!CollectionHelper.TryGetSingleMember(secondarySelection, out secondary))
			{
				return null;
			}

			if (secondary is INominalFace)
			{
				INominalFace nomFace = (INominalFace)secondary;
				// Membership is checked against the occurrence body's faces before both objects
				// are mapped to their masters.
				if (!nomBody.Faces.Contains(nomFace))
				{
					return null;
				}

				INominalBody b = Occurrence.GetMaster(nomBody);
				INominalFace f = Occurrence.GetMaster(nomFace);
				ISolidBody body = ((IBodyForm)b.Form).Body;
				IFace face = ((IDesignFace)f).ModelerFace;
				patternFinder = PatternFinder.TryCreatePatternFinder(body, face);
			}
			else
			{
				ILine axis = LineFactory.GetAxisFromObject(secondary);
				if (axis == null) return null;
				INominalBody b = Occurrence.GetMaster(nomBody);
				ISolidBody body = ((IBodyForm) b.Form).Body;
				var transformedAxis = axis.CreateTransformedCopy(bodyToBodyOccMatrix);
				patternFinder = PatternFinder.TryCreatePatternFinder(body, transformedAxis);
			}

			if (patternFinder == null)
			{
				return null;
			}

			// The search runs on the master modeler faces of the selection, not on the occurrence
			// faces.
			var features = patternFinder.FindPattern(CollectionHelper.ToArray(modelerFaces));
			if (features == null || features.Count == 0)
			{
				return null;
			}

			// The highlight covers every face of every found feature, not just the selected faces,
			// and is mapped back onto the occurrence body.
			var facesToHighlight = new List<IFace>();
			foreach (var feature in features)
			{
				foreach (var f in feature.Faces)
				{
					facesToHighlight.Add(f);
				}
			}
			return new PatternFaceRelation(FaceInferredRelation.RelationType.RecognizedPattern, closestNomFace, NominalHelper.GetNominalFaces(nomBody, facesToHighlight), nomBody, features);
		}

		/// <summary>
		/// Produces up to two relations from one sheet metal search, one for sharp outer edges and
		/// one for sharp corner edges. Nothing is added when the search returns false. Each
		/// relation is added only when its edge collection is non-empty.
		/// </summary>
		private void FindAllSheetMetalSharpEdges(INominalBody nomBody, ICollection<IInferredRelation> relations)
		{
			ICollection<INominalEdge> sharpEdges;
			ICollection<INominalEdge> sharpEdgesCorners;

			SearchInfo searchInfo = new SearchInfo(Traversal.Face, ListHelper.List(nomBody));
			if (OblaLio.SheetMetal.SheetMetalHelper.SearchSharpOuterEdges(nomBody, out sharpEdges, out sharpEdgesCorners))
			{
				if (sharpEdges.Count > 0)
				{
					IInferredRelation relation = new EdgeInferredRelation(EdgeInferredRelation.RelationType.SheetMetalSharpEdges, null, sharpEdges, searchInfo, 99);
					relations.Add(relation);
				}

				if (sharpEdgesCorners.Count > 0)
				{
					IInferredRelation relation = new EdgeInferredRelation(EdgeInferredRelation.RelationType.SheetMetalSharpCornerEdges, null, sharpEdgesCorners, searchInfo, 99);
					relations.Add(relation);
				}
			}
		}

		/// <summary>
		/// Collects faces whose midsurface thickness is at most the seed face's thickness, checked
		/// both on the seed's body and on other midsurface bodies in the search. Faces with no
		/// thickness are skipped. For a reference of 2.0, faces of 1.5 and 2.0 join and a face of
		/// 2.5 does not.
		/// </summary>
		private void FindAllMidsurfaceFaceThicknesses(INominalFace seedNomMidsurfaceFace, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
		{
			double referenceThickness;
			INominalMidsurfaceBody seedBody = seedNomMidsurfaceFace.Parent as INominalMidsurfaceBody;
			if (seedBody.TryGetFaceThickness(seedNomMidsurfaceFace, out referenceThickness))
			{
				Set<INominalFace> hitNomFaces = new Set<INominalFace>() { seedNomMidsurfaceFace };
				double thickness;
				foreach (INominalFace faceIter in seedBody.Faces)
				{
					// The seed is skipped here because it is already in the set, so the final
					// count only exceeds one when some other face matched.
					if ((object)faceIter != (object)seedNomMidsurfaceFace)
					{
						if (seedBody.TryGetFaceThickness(faceIter, out thickness))
						{
							if (FitsMidsurfaceFaceThicknessRelation(thickness, referenceThickness, MidsurfaceFaceThicknessRelation.ThicknessComparison.SmallerOrEqual))
							{
								hitNomFaces.Add(faceIter);
							}
						}
					}
				}

				// Other bodies that are not midsurface bodies are ignored rather than treated as
				// failures.
				foreach (INominalBody otherNomBody in searchInfo.OtherBodies)
				{
					INominalMidsurfaceBody otherMidsurfaceBody = otherNomBody as INominalMidsurfaceBody;
					if (otherMidsurfaceBody != null)
					{
						foreach (INominalFace faceIter in otherMidsurfaceBody.Faces)
						{
							double t;
							if (otherMidsurfaceBody.TryGetFaceThickness(faceIter, out t))
							{
								if (FitsMidsurfaceFaceThicknessRelation(t, referenceThickness, MidsurfaceFaceThicknessRelation.ThicknessComparison.SmallerOrEqual))
								{
									hitNomFaces.Add(faceIter);
								}
							}
						}
					}
				}

				if (hitNomFaces.Count > 1)
				{
					MidsurfaceFaceThicknessRelation r = new MidsurfaceFaceThicknessRelation(seedNomMidsurfaceFace, hitNomFaces, referenceThickness, searchInfo);
					relations.Add(r);
				}
			}
		}

		/// <summary>
		/// Builds a body thickness search. When a seed is given, it is added to the search bodies
		/// of the passed info object itself, which the caller also holds, and the update delegate
		/// uses the seed's BodyThickness. Otherwise the update delegate returns the thickness
		/// argument. Either way the delegate reports success.
		/// </summary>
		public static IInferredRelation CreateMidsurfaceBodyThicknessRelation(SearchInfo info, INominalMidsurfaceBody seedNomMidsurfaceBody = null, double thickness = 0.0, MidsurfaceBodyThicknessRelation.ThicknessComparison comparison = MidsurfaceBodyThicknessRelation.ThicknessComparison.SmallerOrEqual)
		{
			if (seedNomMidsurfaceBody != null)
			{
				info.AddSearchBodies(new List<INominalBody>() { seedNomMidsurfaceBody });
			}

			SearchInfoWithUpdate<double> infoWithUpdate = new SearchInfoWithUpdate<double>(info, (sInfo) =>
			{
				if (seedNomMidsurfaceBody != null)
				{
					return new Tuple<bool, double>(true, seedNomMidsurfaceBody.BodyThickness);
				}
				return new Tuple<bool, double>(true, thickness);
			});

			double referenceThickness = thickness;
			SearchCriteriaWithUpdate<INominalBody, double> criteria = new SearchCriteriaWithUpdate<INominalBody, double>(infoWithUpdate, (body) =>
			{
				return new List<INominalBody>() { body };
			},
			(body, otherBody, searchThickness) =>
			{
				INominalMidsurfaceBody otherMidsurfaceBody = otherBody as INominalMidsurfaceBody;
				if ((otherMidsurfaceBody == null))
				{
					return false;
				}

				double t;
				if (otherMidsurfaceBody.TryGetCommonThickness(out t))
				{
					return FitsMidsurfaceBodyThicknessRelation(t, searchThickness, comparison);
				}

				return false;
			});
			ICollection<INominalBody> hitBodies = criteria.ExecuteFind();

			// No relation is returned when the search finds no bodies.
			if (hitBodies.Any())
			{
				return new MidsurfaceBodyThicknessRelation(seedNomMidsurfaceBody, hitBodies.Cast<INominalMidsurfaceBody>().ToList(), referenceThickness, info);
			}
			return null;
		}

		/// <summary>
		/// Groups the seed with other midsurface bodies whose common thickness is at most the
		/// seed's. Nothing is added when the seed has no common thickness or no other body matched.
		/// </summary>
		private void FindAllMidsurfaceBodyThicknesses(INominalMidsurfaceBody seedNomMidsurfaceBody, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
		{
			double referenceThickness;
			if (seedNomMidsurfaceBody.TryGetCommonThickness(out referenceThickness))
			{
				Set<INominalMidsurfaceBody> hitBodies = new Set<INominalMidsurfaceBody>();
				hitBodies.Add(seedNomMidsurfaceBody);

				double t;
				foreach (INominalBody otherNomBody in searchInfo.OtherBodies)
				{
					INominalMidsurfaceBody otherMidsurfaceBody = otherNomBody as INominalMidsurfaceBody;
					if (otherMidsurfaceBody != null)
					{
						if (otherMidsurfaceBody.TryGetCommonThickness(out t))
						{
							if (FitsMidsurfaceBodyThicknessRelation(t, referenceThickness, MidsurfaceBodyThicknessRelation.ThicknessComparison.SmallerOrEqual))
							{
								hitBodies.Add(otherMidsurfaceBody);
							}
						}
					}
				}

				if (hitBodies.Count > 1)
				{
					MidsurfaceBodyThicknessRelation r = new MidsurfaceBodyThicknessRelation(seedNomMidsurfaceBody, hitBodies, referenceThickness, searchInfo);
					relations.Add(r);
				}
			}
		}

		/// <summary>
		/// Groups open bodies that are not midsurface bodies. A closed seed ends the search at
		/// once. An open midsurface seed is still allowed to start the search, but it is left out
		/// of the group. For that reason, one matching other body alone gives a count of one and no
		/// relation.
		/// </summary>
		private void FindAllSurfaceBodiesWithNoThickness(INominalBody seedNomBody, BodyInferredRelation.RelationType relationType, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
		{
			if (((IBodyWithFacesInternal)((IBodyForm)seedNomBody.Form).Body).IsClosedBody)
			{
				return;
			}

			Set<INominalBody> hitBodies = new Set<INominalBody>();
			if (!(seedNomBody is INominalMidsurfaceBody))
			{
				hitBodies.Add(seedNomBody);
			}

			foreach (INominalBody otherNomBody in searchInfo.OtherBodies)
			{
				if ((!((IBodyWithFacesInternal)((IBodyForm)otherNomBody.Form).Body).IsClosedBody && !(otherNomBody is INominalMidsurfaceBody)))
				{
					hitBodies.Add(otherNomBody);
				}
			}

			if (hitBodies.Count > 1)
			{
				var relation = new BodyInferredRelation(relationType, seedNomBody, hitBodies, searchInfo, 100);
				relations.Add(relation);
			}
		}

		/// <summary>
		/// Collects faces of midsurface bodies that have no thickness. The seed face is included
		/// only when it also lacks thickness. The threshold is zero, so a seed with thickness and
		/// one other face without thickness yields a relation holding just that other face.
		/// </summary>
		private void FindAllMidsurfaceFacesWithNoThickness(INominalFace seedNomFace, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
		{
			double referenceThickness;
			INominalMidsurfaceBody seedMidsurfaceBody = seedNomFace.Parent as INominalMidsurfaceBody;
			if (seedMidsurfaceBody == null)
			{
				return;
			}

			Set<INominalFace> hitNomFaces = new Set<INominalFace>();
			if (!seedMidsurfaceBody.TryGetFaceThickness(seedNomFace, out referenceThickness))
			{
				hitNomFaces.Add(seedNomFace);
			}

			double thickness;
			foreach (INominalFace faceIter in seedMidsurfaceBody.Faces)
			{
				if ((object)faceIter != (object)seedNomFace)
				{
					if (!seedMidsurfaceBody.TryGetFaceThickness(faceIter, out thickness))
					{
						hitNomFaces.Add(faceIter);
					}
				}
			}

			foreach (INominalBody otherNomBody in searchInfo.OtherBodies)
			{
				INominalMidsurfaceBody otherMidsurfaceBody = otherNomBody as INominalMidsurfaceBody;
				if (otherMidsurfaceBody != null)
				{
					foreach (INominalFace faceIter in otherMidsurfaceBody.Faces)
					{
						if (!otherMidsurfaceBody.TryGetFaceThickness(faceIter, out thickness))
						{
							hitNomFaces.Add(faceIter);
						}
					}
				}
			}

			if (hitNomFaces.Count > 0)
			{
				MidsurfaceFaceInferredRelation r = new MidsurfaceFaceInferredRelation(MidsurfaceFaceInferredRelation.RelationType.FacesWithNoMidSurfaceThickness, seedNomFace, hitNomFaces, 100);
				relations.Add(r);
			}
		}

		/// <summary>
		/// Builds a volume search on a copy of the info, so the caller's object is not changed. The
		/// update delegate uses the volume argument when there is no seed. It fails when the seed
		/// is deleted, and otherwise uses the seed's volume only when the seed's master body is
		/// closed and a volume can be read.
		/// </summary>
		public static IInferredRelation CreateVolumeRelation(SearchInfo info, INominalBody seed = null, double volume = 0.0, BodyVolumeRelation.VolumeComparison comparison = BodyVolumeRelation.VolumeComparison.SmallerOrEqual)
		{
			SearchInfo clonedInfo = new SearchInfo(info);
			if (seed != null)
			{
				clonedInfo.Seed = new List<IEvaluation>() { seed };
			}
			SearchInfoWithUpdate<double> infoWithUpdate = new SearchInfoWithUpdate<double>(clonedInfo, (sInfo) =>
			{
				double searchVolume = volume;
				if (seed == null)
				{
					return new Tuple<bool, double>(true, searchVolume);
				}
				else if (seed.IsDeleted)
				{
					return new Tuple<bool, double>(false, 0);
				}

				if (((IBodyWithFacesInternal)((IBodyForm)Occurrence.GetMaster(seed).Form).Body).IsClosedBody && RelationSearch.TryGetVolume(seed, out searchVolume))
				{
					return new Tuple<bool, double>(true, searchVolume);
				}

				return new Tuple<bool, double>(false, /* not used*/ 0);
			});
			SearchCriteriaWithUpdate<INominalBody, double> criteria = new SearchCriteriaWithUpdate<INominalBody, double>(infoWithUpdate, (body) =>
			{
				return new List<INominalBody>() { body };
			},
			(otherBody, otherBody2, searchVolume) =>
			{
				if (otherBody != seed)
				{
					double t;
					if (TryGetVolume(otherBody, out t))
					{
						return FitsVolumeRelation(t, searchVolume, comparison);
					}
				}
				return false;
			}, true);
			ICollection<INominalBody> hitBodies = criteria.ExecuteFind();

			if (hitBodies.Any())
			{
				// The stored volume comes from calling the update delegate once more. A failed
				// update gives the value 0.
				return new BodyVolumeRelation(seed, hitBodies, infoWithUpdate.Update().Item2, infoWithUpdate, criteria);
			}
			return null;
		}

		/// <summary>
		/// The 0.0 volume only matters without a seed. With a seed, the update delegate replaces it
		/// with the seed's own volume.
		/// </summary>
		private void FindAllBodyVolumes(INominalBody seedNomBody, SearchInfo searchInfo, ICollection<IInferredRelation> relations)
		{
			IInferredRelation r = CreateVolumeRelation(searchInfo, seedNomBody, 0.0, BodyVolumeRelation.VolumeComparison.SmallerOrEqual);
			if (r != null)
			{
				relations.Add(r);
			}
		}

		/// <summary>
		/// SmallerOrEqual accepts strictly smaller values plus values that Accuracy.EqualLengths
		/// treats as equal, and LargerOrEqual works the same way in the other direction. For
		/// thickness 1.0 against a reference of 2.0, SmallerOrEqual gives true and LargerOrEqual
		/// gives false. An unlisted comparison returns false.
		/// </summary>
		private static bool FitsMidsurfaceFaceThicknessRelation(double thickness, double referenceThickness, MidsurfaceFaceThicknessRelation.ThicknessComparison comparison)
		{
			switch (comparison)
			{
				case MidsurfaceFaceThicknessRelation.ThicknessComparison.SmallerOrEqual:
					return ((thickness < referenceThickness) || Accuracy.EqualLengths(thickness, referenceThickness));
				case MidsurfaceFaceThicknessRelation.ThicknessComparison.Equal:
					return Accuracy.EqualLengths(thickness, referenceThickness);
				case MidsurfaceFaceThicknessRelation.ThicknessComparison.LargerOrEqual:
					return ((thickness > referenceThickness) || Accuracy.EqualLengths(thickness, referenceThickness));
			}
			return false;
		}
	}
}
