/*
 * Builds the list of inferred relation items shown for a set of seed objects. The main
 * GetListItems first runs a per-seed search that sends each seed, by its kind, to a RelationSearch
 * method. It then runs a sketch-curve search over all seeds and, behind a legacy gate, a search
 * over the seeds as a set, wrapping each relation found as an InferredGroupItem. Items from
 * different face or edge seeds that describe the same relation are merged through a seed-keyed
 * dictionary and a side table of extra seeds, which is applied after the items are collected. A
 * RelationSearchCache and a set of already searched bodies live for one call, and an abort or any
 * exception yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
    /// <summary>
    /// Holds no fields; every method is static and all working state is created per call or passed
    /// in.
    /// </summary>
    public static class RelationSearchHelper
    {
        /// <summary>
        /// Convenience entry point that forwards to the full overload with a fresh seed-to-item
        /// dictionary, no custom relations and no active sketch plane, so sketch curve seeds are
        /// not filtered by plane. It creates a RelationSyncEvents when none is given. The arguments
        /// are reordered when forwarded, so check positions when changing either signature.
        /// </summary>
        public static List<InferredGroupItem> GetListItems(ICollection<IEvaluation> seedItems, bool searchAllBodies,
            IHasVisualOverride visualOverride, Set<IEvaluation> activeSelections, ICollection<INominalBody> allOtherNomBodies, IPart currentPart,
            Func<Set<IEvaluation>> getActiveSelection, Func<bool> isAborted, RelationCategoryWrapper category, Func<ICollection<INominalBody>> getAllNomBodies,
            ICollection<INominalBody> otherNomBodies, RelationSyncEvents syncEvents = null)
        {
            string searchText = string.Empty;
            MultiValueDictionary<IEvaluation, InferredGroupItem> seed2GroupItems = new MultiValueDictionary<IEvaluation, InferredGroupItem>();

            if (syncEvents == null)
                syncEvents = new RelationSyncEvents();

            return GetListItems(category, seedItems, searchAllBodies, syncEvents, searchText, seed2GroupItems, 
                activeSelections, allOtherNomBodies, null, currentPart, visualOverride, getActiveSelection, getAllNomBodies,
                isAborted, null, otherNomBodies);
        }

        /// <summary>
        /// Full search. seed2GroupItems is owned by the caller: it is used for merging and is
        /// emptied once its items have been copied into the result. activeSelections is passed by
        /// reference to AllSelected, so a selection fetched lazily from getActiveSelection is
        /// reused for every later item in this call. The method returns a new sorted list, or an
        /// empty one on a null category, an abort or any exception.
        /// </summary>
        public static List<InferredGroupItem> GetListItems(RelationCategoryWrapper relationCategory,
            ICollection<IEvaluation> seedItems,
            bool searchAllBodies, RelationSyncEvents relationalSyncEvents, string searchText,
            MultiValueDictionary<IEvaluation, InferredGroupItem> seed2GroupItems, 
            Set<IEvaluation> activeSelections, ICollection<INominalBody> allOtherNomBodies, 
            Func<IEvaluation, LazyList<IInferredRelation>> getCustomRelations, IPart currentPart, IHasVisualOverride visualOverride, Func<Set<IEvaluation>> getActiveSelection,
            Func<ICollection<INominalBody>> getAllBodies, Func<bool> isAborted, IPlane activeSketchPlane = null, ICollection<INominalBody> otherNomBodies = null)
        {
            List<InferredGroupItem> items = new List<InferredGroupItem>();
            // With no category nothing can be searched, so the method returns before creating any
            // search state.
            if (relationCategory == null)
                return items;

            // Any exception inside this block, including the SearchAbortedException thrown by the
            // abort checks, clears the list, so callers never receive a partial result.
            try
            {
                // Extra seeds to fold into items that were already kept; TryMergeGroupItem fills
                // this table and AddAdditionalEvals applies it only after all items are collected.
                MultiValueDictionary<InferredGroupItem, IEvaluation> additionalEvals = new MultiValueDictionary<InferredGroupItem, IEvaluation>();
                // One cache instance is handed to every face search made during this call.
                RelationSearchCache cache = new RelationSearchCache();
                // Bodies whose body relations were already searched. The set is shared across
                // seeds, so a body reached as a seed and again as a face's parent, or through two
                // faces, is searched once.
                Set<INominalBody> doneBodies = new Set<INominalBody>();
                // True only while the first seed is processed. That seed's items are kept without
                // a merge attempt, and the flag is also passed on to the searches.
                bool isFirst = true;
                // Set once any seed resolves to a beam; it switches the sketch pass to the beams'
                // sketch containers and merges that pass's results.
                bool quickMode = false; //bodies with beam inside

                {
                    // Per-seed pass. This loop checks for an abort before each seed, so
                    // cancellation takes effect between seeds.
                    foreach (IEvaluation seedItem in seedItems)
                    {
                        if (isAborted != null && isAborted())
                            throw new SearchAbortedException();

                        // Body seeds, or a search across all bodies, use every other body except
                        // the seed's own body. Otherwise the caller's otherNomBodies list is used.
                        // A null otherNomBodies falls back to an empty collection.
                        SearchInfo searchInfo = new SearchInfo(Traversal.Instances,
                            seedItem is INominalBody || searchAllBodies ? allOtherNomBodies.Where(nomBody => !ReferenceEquals(nomBody, (INominalBody)seedItem.GetParentOrSelf<INominalBody>())).ToList() : otherNomBodies?.ToList() ?? EmptyCollection<INominalBody>.Default, getAllBodies, searchAllBodies);

                        // Sends the seed to a search chosen by its kind; see the private
                        // FindRelations overload that takes a single IEvaluation.
                        var relations = FindRelations(seedItem,
                            searchInfo, relationCategory, cache, doneBodies, isFirst, relationalSyncEvents, currentPart, visualOverride);

                        // When the seed resolves to a beam, suppress relations are searched on the
                        // beam rather than on the seed itself.
                        var beam = BeamReferenceHelper.GetBeamFromEval(seedItem);
                        // Always returns a new HashSet, which also drops duplicate relations from
                        // the search result.
                        relations = AddSuppressedRelations(beam ?? seedItem, relations, relationCategory, relationalSyncEvents, currentPart);

                        if (beam != null)
                            quickMode = true;
                        
                        IEnumerable<IInferredRelation> relationsToUse = relations;
                        // Custom relations are appended after the suppress step, so they are not
                        // deduplicated against the search results.
                        if (getCustomRelations != null)
                        {
                            relationsToUse = relations.Concat(getCustomRelations(seedItem));
                        }

                        // Each relation becomes an item paired with the seed that produced it.
                        foreach (IInferredRelation relation in relationsToUse)
                        {
                            InferredGroupItem item = new InferredGroupItem(relation, seedItem);
                            // Mesh-state and block-volume items go straight into the result. They
                            // skip the deleted-seed check, the all-selected check and merging, and
                            // never enter seed2GroupItems.
                            if (relation.Category == RelationCategory.BodiesMeshState)
                            {
                                items.Add(item);
                            }
                            else if (relation.Category == RelationCategory.BlockVolume)
                            {
                                items.Add(item);
                            }
                            else
                            {
                                // Items whose seed has been deleted are dropped.
                                if (item.SeedItem.IsDeleted)
                                    continue;

                                // A relation flagged HideItIfAllItemsSelected is dropped when
                                // every design object it involves is already selected.
                                if (relation.HideItIfAllItemsSelected
                                    && AllSelected(ref activeSelections, item, getActiveSelection))
                                    continue;

                                // After the first seed, an item whose relation matches a kept item
                                // of another face or edge seed is recorded as an extra seed of
                                // that item instead of being kept. Example: seed F1 yields item I1
                                // involving F1 and F2. Seed F2 then yields I2 of the same type
                                // involving F2 and F1. F1 is already a key, so F2 is added to I1's
                                // extras and I2 is discarded.
                                if (isFirst || !TryMergeGroupItem(item, additionalEvals, seed2GroupItems))
                                    seed2GroupItems.Add(item.SeedItem, item);
                            }
                        }

                        // Cleared after the first seed even when that seed produced no relations.
                        isFirst = false;
                    }
                }

                // A final abort check runs before the sketch pass.
                if (isAborted != null && isAborted())
                    throw new SearchAbortedException();

                {
                    // Sketch pass over all seeds at once. Only sketch curve seeds contribute; with
                    // none of them, the result is an empty collection.
                    ICollection<IInferredRelation> relations = null;
                    if (quickMode)
                    {
                        Set<ISketchCurveContainer> actives = new Set<ISketchCurveContainer>();
                        RelationSearch.FindBeamsSketchContainers(currentPart, visualOverride, ref actives);

                        relations = FindRelations(seedItems, relationCategory, 
                            actives as ICollection<ISketchCurveContainer>, relationalSyncEvents, visualOverride);

                        // Rewrites the collection in place, folding relations of the same type and
                        // name into one.
                        MergeRelations(ref relations);
                    }
                    else
                    {
                        // With no active sketch plane every sketch curve seed is searched; with
                        // one, only the curves lying in that plane are searched.
                        relations = FindRelations(seedItems, relationCategory, 
                            activeSketchPlane, relationalSyncEvents, visualOverride);
                    }

                    foreach (IInferredRelation relation in relations)
                    {
                        // The seed is taken from the relation itself, since this pass is not tied
                        // to a single seed.
                        InferredGroupItem item = new InferredGroupItem(relation, relation.Seed);
                        if (!item.SeedItem.IsDeleted)
                        {
                            if (relation.HideItIfAllItemsSelected
                                && AllSelected(ref activeSelections, item, getActiveSelection))
                                continue;

                            // Added directly, without the merge step used in the per-seed pass.
                            seed2GroupItems.Add(item.SeedItem, item);
                        }
                    }
                }

                // Items are copied before AddAdditionalEvals runs. The extras are added to each
                // kept item's relation object, which the copied items share, so they still appear
                // in the returned items.
                items.AddRange(seed2GroupItems.Values);
                // The caller-supplied dictionary is left empty after a successful search.
                seed2GroupItems.Clear();

                AddAdditionalEvals(additionalEvals);

                // Set-level pass. It runs only when LegacyBehavior.IsCurrent(1.232) returns true
                // and there is at least one seed.
                if (LegacyBehavior.IsCurrent(1.232) && seedItems.Count > 0)
                {
                    // The search scope is all other bodies minus the parent body of every seed; a
                    // seed with no parent body removes nothing.
                    List<INominalBody> listOfNomBodies = new List<INominalBody>(allOtherNomBodies);
                    foreach (IEvaluation evaluation in seedItems)
                    {
                        // when in component context, don't ignore the bodies
                        var body = evaluation.GetParentOrSelf<INominalBody>();
                        if (body != null)
                            listOfNomBodies.Remove(body);
                    }

                    {
                        SearchInfo searchInfo = new SearchInfo(Traversal.Instances, listOfNomBodies,
                             getAllBodies, searchAllBodies);
                        // These items are added without the deleted-seed, all-selected or merge
                        // checks.
                        foreach (IInferredRelation relation in FindRelations(seedItems,
                            searchInfo, relationCategory, relationalSyncEvents))
                        {
                            InferredGroupItem item = new InferredGroupItem(relation, relation.Seed);
                            items.Add(item);    
                        }
                    }
                }

                // we want to sort so that by-face relations come before by-body relations
                items.Sort(InferredGroupItemComparer.Default);
            }
            catch (SearchAbortedException)
            {
                // An abort discards everything found so far.
                items.Clear();
            }
            catch (Exception e)
            {
                // Other failures are only traced by their message. The caller sees an empty list,
                // just as after an abort.
                Trace.WriteLine(e.Message);
                items.Clear();
            }

            return items;
        }

        /// <summary>
        /// Folds together relations that share a type and a name. The first such relation kept
        /// receives the friends of each later match, and the later one is dropped. Example: A
        /// (Parallel, friend e1), B (same type, Parallel, friend e2) and C (another type) become A
        /// with friends e1 and e2, plus C. A non-empty collection must be writable because it is
        /// cleared and refilled. An empty one is never touched. After refilling, the order follows
        /// the iteration of the Set.
        /// </summary>
        public static void MergeRelations(ref ICollection<IInferredRelation> relations)
        {
            // merge relations if sketch curves select to directly.
            Set<IInferredRelation> mergedRelations = new Set<IInferredRelation>();

            foreach (IInferredRelation newInfer in relations)
            {
                bool existSame = false;
                // Linear scan over the relations kept so far, so merging n relations can take up
                // to n squared comparisons.
                foreach (IInferredRelation mergedInfer in mergedRelations)
                {
                    if (mergedInfer.IsSameType(newInfer) && mergedInfer.Name.Equals(newInfer.Name))
                    {
                        // merge with this mergedInfer
                        ICollection<IEvaluation> friends = new List<IEvaluation>();
                        foreach (IEvaluation friend in mergedInfer.Friends)
                        {
                            friends.Add(friend);
                        }

                        foreach (IEvaluation friend in newInfer.Friends)
                        {
                            friends.Add(friend);
                        }

                        mergedInfer.ReplaceFriends(friends);
                        existSame = true;
                        break;
                    }
                }

                if (!existSame)
                    mergedRelations.Add(newInfer);
            }

            // write merged relations into variable relations.
            if (relations.Count > 0)
                relations.Clear();
            foreach (IInferredRelation relation in mergedRelations)
            {
                relations.Add(relation);
            }
        }

        /// <summary>
        /// Only faces and edges take part in merging; every other seed kind is never merged or
        /// added as an extra.
        /// </summary>
        static bool IsMergerable(IEvaluation eval)
        {
            if (eval is INominalFace)
                return true;

            if (eval is INominalEdge)
                return true;

            return false;
        }

        /// <summary>
        /// Applies the extras recorded by TryMergeGroupItem to the relation of the item each was
        /// merged into. A recorded seed is added only if it is itself a face or edge; any other
        /// kind is dropped along with its discarded item.
        /// </summary>
        static void AddAdditionalEvals(IMultiValueDictionary<InferredGroupItem, IEvaluation> additionalEvals)
        {
            foreach (var kvp in additionalEvals)
            {
                InferredGroupItem item = kvp.Key;
                foreach (IEvaluation eval in kvp.Value)
                {
                    if (IsMergerable(eval))
                        item.InferredRelation.Add(eval);
                }
            }
        }

        /// <summary>
        /// Returns true when the item was folded into an existing one. That happens when a face or
        /// edge among its design objects is already a seed key and one of that seed's items has a
        /// relation of the same type and a different seed. Only the first match found is used. An
        /// item without a relation returns false and is kept on its own.
        /// </summary>
        static bool TryMergeGroupItem(InferredGroupItem groupItem, 
            IMultiValueDictionary<InferredGroupItem, IEvaluation> additionalEvals,
            MultiValueDictionary<IEvaluation, InferredGroupItem> seed2groupItems)
        {
            // we use merging for directional patterns and quarry faces but only when
            // the seed selction has been dragged out. Because we don't oiorient the quarry faces
            if (groupItem.InferredRelation == null) return false;

            foreach (IEvaluation de in groupItem.DesignObjects)
            {
                if (IsMergerable(de) && seed2groupItems.ContainsKey(de))
                {
                    foreach (InferredGroupItem possibleMatch in seed2groupItems.GetValues(de))
                    {
                        if (   possibleMatch.InferredRelation != null
                            && groupItem.InferredRelation.IsSameType(possibleMatch.InferredRelation)
                            && !ReferenceEquals(groupItem.SeedItem, possibleMatch.SeedItem))
                        {
                            additionalEvals.Add(possibleMatch, groupItem.SeedItem);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Sketch-curve search with an optional plane. Evaluations that are not sketch curves are
        /// ignored. When a plane is given, it keeps only curves whose trimmed curve it contains and
        /// is also passed to the search.
        /// </summary>
        private static ICollection<IInferredRelation> FindRelations(ICollection<IEvaluation> evals, RelationCategoryWrapper relationCategoryWrapper,
            IPlane activeSketchPlane, RelationSyncEvents relationSyncEvents, IHasVisualOverride visualOverride)
        {
            Set<ISketchCurve> sketchCurves = new Set<ISketchCurve>();
            foreach (IEvaluation eval in evals)
            {
                if (eval is ISketchCurve sketchCurve)
                {
                    if (activeSketchPlane != null)
                    {
                        if (activeSketchPlane.ContainsCurve(sketchCurve.TrimmedCurve))
                            sketchCurves.Add(sketchCurve);
                    }
                    else
                    {
                        sketchCurves.Add(sketchCurve);
                    }
                }
            }

            if (sketchCurves.Count > 0)
            {
                List<IInferredRelation> inferredRelations = new List<IInferredRelation>();
                var sketchRelationSearch = new RelationSearch(relationSyncEvents);
                inferredRelations.AddRange(sketchRelationSearch.FindSketchCurveRelations(sketchCurves, relationCategoryWrapper, activeSketchPlane, visualOverride));
                return inferredRelations;
            }

            return EmptyCollection<IInferredRelation>.Default;
        }

        /// <summary>
        /// Works like the plane variant but is scoped to the given sketch containers and applies no
        /// plane filter to the seeds.
        /// </summary>
        private static ICollection<IInferredRelation> FindRelations(ICollection<IEvaluation> evals, 
            RelationCategoryWrapper relationCategoryWrapper,
            ICollection<ISketchCurveContainer> sketchContainers, RelationSyncEvents relationSyncEvents, IHasVisualOverride visualOverride)
        {
            Set<ISketchCurve> sketchCurves = new Set<ISketchCurve>();
            foreach (IEvaluation eval in evals)
            {
                if (eval is ISketchCurve sketchCurve)
                {
                    sketchCurves.Add(sketchCurve);
                }
            }

            if (sketchCurves.Count > 0)
            {
                List<IInferredRelation> inferredRelations = new List<IInferredRelation>();
                var sketchRelationSearch = new RelationSearch(relationSyncEvents);
                inferredRelations.AddRange(sketchRelationSearch.FindSketchCurveRelations(sketchCurves, relationCategoryWrapper, sketchContainers, visualOverride));
                return inferredRelations;
            }

            return EmptyCollection<IInferredRelation>.Default;
        }

        /// <summary>
        /// Picks one search for the seed by testing, in order: component, body, edge, face, mesh,
        /// hole, each sheet metal feature, beam, bolt and block volume. It returns the result of
        /// the first branch that matches, and an empty collection when none does. Components,
        /// beams, bolts and block volumes need currentPart and return empty without it.
        /// </summary>
        private static ICollection<IInferredRelation> FindRelations(IEvaluation eval, SearchInfo searchInfo, 
            RelationCategoryWrapper relationCategory, RelationSearchCache cache, ICollection<INominalBody> doneBodies, bool first, RelationSyncEvents relationSyncEvents, 
            IPart currentPart, IHasVisualOverride visualOverride)
        {
            IComponent component = eval as IComponent;
            if (component != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();

                if (currentPart != null)
                {
                    RelationSearch search = new RelationSearch(relationSyncEvents);
                    results.AddRange(search.FindComponentRelations(currentPart, component, searchInfo, relationCategory));
                }

                return results;
            }

            INominalBody body = eval as INominalBody;
            if (body != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                // A body already searched in this call, as a seed or as a face's parent, is
                // skipped and yields no relations; with a null doneBodies there is no such check.
                if (doneBodies == null || !doneBodies.Contains(body))
                {
                    results.AddRange(search.FindBodyRelations(body, true, searchInfo, relationCategory, first));
                    if (doneBodies != null)
                        doneBodies.Add(body);
                }
                return results;
            }

            INominalEdge nomEdge = eval as INominalEdge; 
            // A mesh edge control stands in for its first edge. A control with no edges falls
            // through to the face checks.
            if (nomEdge == null)
            {
                IAnalysisMeshEdgeControl edgeControl = eval as IAnalysisMeshEdgeControl;
                if (edgeControl != null)
                    nomEdge = edgeControl.Edges.FirstOrDefault();
            }
            if (nomEdge != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindEdgeRelations(nomEdge, searchInfo, relationCategory));
                return results;
            }
            
            INominalFace nomFace = eval as INominalFace;

            // When we have an mesh region selected, check the aprent mesh geometery control
            if (nomFace == null)
            {
                IAnalysisMeshFaceControl faceRegionControl = eval as IAnalysisMeshFaceControl;
                if (faceRegionControl != null)
                    nomFace = faceRegionControl.Faces.FirstOrDefault();
            }

            // When we have a mesh face style selected, check the faces of the face style geometery control
            if(nomFace == null)
            {
                IAnalysisMeshFaceStyleControl faceStyleControl = eval as IAnalysisMeshFaceStyleControl;
                if (faceStyleControl != null)
                    nomFace = faceStyleControl.Faces.FirstOrDefault();
            }

            // When we have a mesh layer selected, check the faces of the bounday layers geometery control
            if (nomFace == null)
            {
                IAnalysisMeshBoundaryLayersControl boundaryLayerControl = eval as IAnalysisMeshBoundaryLayersControl;
                if (boundaryLayerControl != null)
                    nomFace = boundaryLayerControl.Faces.FirstOrDefault();
            }
            
            // When we have a mesh match control selected, check the faces of the match control geometery control
            if (nomFace == null)
            {
                IAnalysisMeshMatchControl matchControl = eval as IAnalysisMeshMatchControl;
                if (matchControl != null)
                    nomFace = matchControl.Faces.FirstOrDefault();
            }
            
            // A face seed also yields its parent body's relations, once per body per call, so when
            // several faces of one body are seeds only the first adds body relations.
            if (nomFace != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                ICollection<IInferredRelation> nomFaceRelations = search.FindFaceRelations(nomFace, searchInfo, relationCategory, cache, first);
                results.AddRange(nomFaceRelations);

                INominalBody nomFaceBody = nomFace.Parent;
                if (doneBodies == null || !doneBodies.Contains(nomFaceBody))
                {
                    ICollection<IInferredRelation> bodyRelations = search.FindBodyRelations(nomFaceBody, false, 
                        searchInfo, relationCategory, first);
                    results.AddRange(bodyRelations);
                    if (doneBodies != null)
                        doneBodies.Add(nomFaceBody);
                }

                return results;
            }

            // The part and visual override reach the hole and sheet metal searches only when
            // searching all bodies; otherwise those searches receive null for both.
            IPart part = null;
            IHasVisualOverride override1 = null;
            if (searchInfo.SearchAllBodies)
            {
                override1 = visualOverride;
                part = currentPart;
            }

            IMesh mesh = eval as IMesh;
            if (mesh != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();

                // Mesh seeds are searched only when searching all bodies and a part is present;
                // otherwise the result is empty.
                if (currentPart != null && searchInfo.SearchAllBodies)
                {
                    RelationSearch search = new RelationSearch(relationSyncEvents);
                    results.AddRange(search.FindMeshRelations(mesh, relationCategory, currentPart, override1));
                }

                return results;
            }

            INominalHole nomHole = eval as INominalHole;
            if (nomHole != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindHoleRelations(nomHole, relationCategory, searchInfo.SearchAllBodies,
                    part, override1));

                return results;
            }

            ISheetMetalJunction sheetMetalJunction = eval as ISheetMetalJunction;
            if (sheetMetalJunction != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindSheetMetalJunctionRelations(sheetMetalJunction, relationCategory, searchInfo.SearchAllBodies,
                    part, override1));

                return results;
            }

            ISheetMetalForm sheetMetalForm = eval as ISheetMetalForm;
            if (sheetMetalForm != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindSheetMetalFormRelations(sheetMetalForm, relationCategory, searchInfo.SearchAllBodies,
                    part, override1));

                return results;
            }

            ISheetMetalHem sheetMetalHem = eval as ISheetMetalHem;
            if (sheetMetalHem != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindSheetMetalHemRelations(sheetMetalHem, relationCategory, searchInfo.SearchAllBodies,
                    part, override1));

                return results;
            }

            ISheetMetalNotch sheetMetalNotch = eval as ISheetMetalNotch;
            if (sheetMetalNotch != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindSheetMetalNotchRelations(sheetMetalNotch, relationCategory, searchInfo.SearchAllBodies,
                    part, override1));

                return results;
            }

            ISheetMetalMiter sheetMetalMiter = eval as ISheetMetalMiter;
            if (sheetMetalMiter != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindSheetMetalMiterRelations(sheetMetalMiter, relationCategory, searchInfo.SearchAllBodies,
                    part, override1));

                return results;
            }

            ISheetMetalHinge sheetMetalHinge = eval as ISheetMetalHinge;
            if (sheetMetalHinge != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindSheetMetalHingeRelations(sheetMetalHinge, relationCategory, searchInfo.SearchAllBodies,
                    part, override1));

                return results;
            }

            ISheetMetalCornerRelief cornerRelief = eval as ISheetMetalCornerRelief;
            if (cornerRelief != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindSheetMetalCornerReliefRelations(cornerRelief, relationCategory, searchInfo.SearchAllBodies,
                    part, override1));

                return results;
            }

            ISheetMetalBendRelief bendRelief = eval as ISheetMetalBendRelief;
            if (bendRelief != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindSheetMetalBendReliefRelations(bendRelief, relationCategory, searchInfo.SearchAllBodies,
                    part, override1));

                return results;
            }

            ISheetMetalGusset gusset = eval as ISheetMetalGusset;
            if (gusset != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindSheetMetalGussetRelations(gusset, relationCategory, searchInfo.SearchAllBodies,
                    part, override1));

                return results;
            }

            ISheetMetalTab tab = eval as ISheetMetalTab;
            if (tab != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindSheetMetalTabRelations(tab, relationCategory,
                    searchInfo.SearchAllBodies, part, override1));

                return results;
            }

            ISheetMetalBead bead = eval as ISheetMetalBead;
            if (bead != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindSheetMetalBeadRelations(bead, relationCategory, searchInfo.SearchAllBodies,
                    part, override1));

                return results;
            }

            ISheetMetalMiterCorner miterCorner = eval as ISheetMetalMiterCorner;
            if (miterCorner != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();
                RelationSearch search = new RelationSearch(relationSyncEvents);
                results.AddRange(search.FindSheetMetalMiterCornerRelations(miterCorner, relationCategory, searchInfo.SearchAllBodies,
                    part, override1));

                return results;
            }

            // The beam check comes after the face and edge checks, so an evaluation that matches
            // those is searched as a face or edge even if a beam can be derived from it.
            IBeam beam = BeamReferenceHelper.GetBeamFromEval(eval);
            if (beam != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();

                if (currentPart != null)
                {
                    RelationSearch search = new RelationSearch(relationSyncEvents);
                    // Unlike the hole and sheet metal searches, the beam and bolt searches always
                    // receive the visual override.
                    results.AddRange(search.FindBeamRelations(searchInfo, beam, relationCategory, currentPart, visualOverride));
                }

                return results;
            }

            IBolt bolt = eval as IBolt;
            if (bolt != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();

                if (currentPart != null)
                {
                    RelationSearch search = new RelationSearch(relationSyncEvents);
                    results.AddRange(search.FindBoltRelations(searchInfo, bolt, relationCategory, currentPart, visualOverride));
                }

                return results;
            }

            var blockVol = eval as IBlockVolume;
            if (blockVol != null)
            {
                List<IInferredRelation> results = new List<IInferredRelation>();

                if (currentPart != null)
                {
                    RelationSearch search = new RelationSearch(relationSyncEvents);
                    results.AddRange(search.FindBlockVolumeRelations(blockVol, searchInfo, relationCategory, currentPart, first));
                }

                return results;
            }

            return EmptyCollection<IInferredRelation>.Default;
        }

        /// <summary>
        /// Searches the seeds as a set, with one block for each category that applies. Same size
        /// and fillets need exactly two faces among the seeds. Edges are grouped by parent body and
        /// each group is searched separately. Bodies need exactly one body whose form is not closed
        /// and at least one other body in scope. Results from every applying category collect in
        /// one list.
        /// </summary>
        private static ICollection<IInferredRelation> FindRelations(ICollection<IEvaluation> evals,
            SearchInfo searchInfo, RelationCategoryWrapper relationCategory, RelationSyncEvents relationSyncEvents)
        {
            List<IInferredRelation> results = new List<IInferredRelation>();
            if (relationCategory.Applies(RelationCategory.SameSize))
            {
                ICollection<INominalFace> facesWithCorrectType = new List<INominalFace>(Walk.Filter<INominalFace>(evals));
                // Example: three selected faces skip this search entirely; exactly two faces run
                // it.
                if (facesWithCorrectType.Count == 2)
                {
                    RelationSearch search = new RelationSearch(relationSyncEvents);
                    results.AddRange(search.FindSameAreaFacesRelations(facesWithCorrectType, searchInfo));
                }
            }
            if (relationCategory.Applies(RelationCategory.Fillets))
            {
                ICollection<INominalFace> facesWithCorrectType = new List<INominalFace>(Walk.Filter<INominalFace>(evals));
                if (facesWithCorrectType.Count == 2)
                {
                    RelationSearch search = new RelationSearch(relationSyncEvents);
                    results.AddRange(search.FindRangeRadiusFilletsRelations(facesWithCorrectType, searchInfo));
                }
            }
            if (relationCategory.Applies(RelationCategory.Edges))
            {
                RelationSearch search = new RelationSearch(relationSyncEvents);
                MultiValueDictionary<INominalBody, INominalEdge> edgesPerBody = new MultiValueDictionary<INominalBody, INominalEdge>();
                // Edges from different bodies are never compared with each other.
                foreach (var edge in Walk.Filter<INominalEdge>(evals))
                    edgesPerBody.Add(edge.Parent, edge);

                //for each body, find matches
                foreach (var edges in edgesPerBody)
                    results.AddRange(search.FindEdgeRelations(edges.Value));
            }
            if (relationCategory.Applies(RelationCategory.Bodies))
            {
                ICollection<INominalBody> bodiesWithCorrectType = new List<INominalBody>(Walk.Filter<INominalBody>(evals));
                if (bodiesWithCorrectType.Count == 1 && !((INominalBody)bodiesWithCorrectType.FirstOrDefault()).Form.Body.IsClosedBody)
                {
                    if (searchInfo.OtherBodies.Count > 0)
                    {
                        RelationSearch search = new RelationSearch(relationSyncEvents);
                        // This search writes into results instead of returning a collection.
                        search.FindAllBodySurfaceAreas((INominalBody)bodiesWithCorrectType.FirstOrDefault(), searchInfo, results);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Wraps the search result in a HashSet. For an evaluation that has a suppress state, when
        /// a part is present, it also adds the suppress relations. The returned set is new even
        /// when nothing is added.
        /// </summary>
        private static ICollection<IInferredRelation> AddSuppressedRelations(IEvaluation eval,
            ICollection<IInferredRelation> relations,
            RelationCategoryWrapper relationCategory,
            RelationSyncEvents relationSyncEvents,
            IPart currentPart)
        {
            HashSet<IInferredRelation> inferredRelations = new HashSet<IInferredRelation>(relations);
            if (eval is IHasSuppressState && currentPart != null)
            {
                RelationSearch search = new RelationSearch(relationSyncEvents);
                inferredRelations.AddRange(search.FindSuppressRelations(eval, relationCategory, currentPart));
            }
            return inferredRelations;
        }

        /// <summary>
        /// Returns true when every design object of the item is in the active selection. The
        /// selection is fetched from getActiveSelection only when first needed and stored through
        /// the ref, so later items reuse it. With neither source the result is false, and an item
        /// with no design objects counts as all selected.
        /// </summary>
        static bool AllSelected(ref Set<IEvaluation> activeSelections, InferredGroupItem item, Func<Set<IEvaluation>> getActiveSelection)
        {
            if (activeSelections == null && getActiveSelection == null)
                return false;
            if (activeSelections == null)
                activeSelections = getActiveSelection();
            foreach (IEvaluation designObject in item.DesignObjects)
            {
                if (!activeSelections.Contains(designObject))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Groups items by their relation's category; every item must have a non-null relation,
        /// since its category is read without a check.
        /// </summary>
        public static IMultiValueDictionary<RelationCategory, InferredGroupItem> SortIntoCategories(ICollection<InferredGroupItem> items)
        {
            var map = new MultiValueDictionary<RelationCategory, InferredGroupItem>();
            foreach (var item in items)
                map.Add(item.InferredRelation.Category, item);

            return map;
        }
    }
}
