/*
 * Gathers nominal blend faces (fillets, chamfers and full rounds) into chains that start from a
 * set of seed faces, then consolidates and orders those chains. SortOutAdjacentFillets drives the
 * pipeline. CollectFilletChains finds first faces next to the seeds and grows a chain from each
 * one with the breadth-first walkers CollectRounds, CollectVarRounds and CollectChamfers. These
 * walkers nest child chains under a parent when they meet roll-on fillets or chamfers, and record
 * fillet junctions in a connector set that LabelBranchs turns into branch fillet points.
 * Consolidation then drops contained chains, merges single-face corner chains, aligns chamfer
 * directions and merges disjoint equal-radius chains. The FilletSearchHelper filter picks the
 * blend kinds searched and whether offset (thickness) partners are paired.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;

using CollectionHelper = OblaLio.Collections.CollectionHelper;
using Accuracy = OblaLio.Geometry.Accuracy;
using Point3D = OblaLio.Geometry.Point3D;
using BoxUV = OblaLio.Geometry.BoxUV;
using Direction = OblaLio.Geometry.Direction;
using Vector = OblaLio.Geometry.Vector;
using ILine = OblaLio.Geometry.ILine;
using IPlane = OblaLio.Geometry.IPlane;
using ICircle = OblaLio.Geometry.ICircle;
using SetBack = System.Double;

namespace OblaLio
{
   #region NominalBlendsTracer

   /// <summary>
   /// Holds no static fields: every method works only on its arguments and on the nominal model
   /// they reach, so state passes from step to step only through parameters and the chain objects.
   /// </summary>
   public static class NominalBlendsTracer
   {
      #region Consolidation of Disjoin of Chains

      /// <summary>
      /// Collect chains of adjacent chamfers/fillets. The chamfers/fillets may be disjoint.
      /// In the beginning a bone (the main body) of the chamfer/fillet should be found.
      /// 1. start with parts of one or more chamfer/fillet bodies
      /// 2. collect chamfer/fillet faces transitively starting from the faces in the given list
      /// 3. organize the chamfer/fillet faces into one or to many chamfer/fillet bodies
      /// </summary>
      public static IList<INominalBlends> SortOutAdjacentFillets(
         ICollection<INominalFace> nomFaces, FilletSearchHelper filter,
         IDictionary<INominalFace, BlendType> roundsToBeChanged = null)
      {
         // Empty when the filter searches nothing or when no seed touches a qualifying blend face;
         // those cases stop the pipeline here.
         ICollection<INominalBlends> chains = CollectFilletChains(nomFaces, filter, roundsToBeChanged);
         if (chains.Count == 0)
         {
            // The shared EmptyList default is handed back rather than a new list when no chain was
            // found.
            return EmptyList<INominalBlends>.Default;
         }

         // OrderChains works on a Set copy, so duplicates and contained chains are dropped without
         // touching the collection returned by CollectFilletChains.
         ICollection<INominalBlends> orderedChains = OrderChains(chains, filter);
         if (filter.MaintainThickness)
         {
            foreach (INominalBlends chain in orderedChains)
            {
               // Offset relations are stored only after ordering, because MergeDisjointChains may
               // have merged several chains into one and the relation must refer to the surviving
               // chain objects.
               chain.StoreUpOffsetRelation();
            }
         }
         // Copied into a List so the result satisfies the IList return type, whatever collection
         // OrderChains produced.
         return new List<INominalBlends>(orderedChains);
      }

      /// <summary>
      /// Collect chains of adjacent chamfers/fillets.
      /// </summary>
      /// <param name="nomFaces">The start faces for the searching</param>
      /// <param name="filter">filters</param>
      /// <param name="roundsToBeChanged">A dictionary whose keys are the nominal round faces will be changed to chamfer/variable radius round</param>
      private static ICollection<INominalBlends> CollectFilletChains(ICollection<INominalFace> nomFaces,
         FilletSearchHelper filter, IDictionary<INominalFace, BlendType> roundsToBeChanged)
      {
         // The same list is returned on every exit path, so an empty list means no chain was
         // found.
         List<INominalBlends> result = new List<INominalBlends>();
         // A search type of None means no blend kind is wanted, so nothing is walked at all.
         if (filter.SearchType == FilletSearchType.None)
         {
            return result;
         }

         // First faces are the blend faces that seed chain collection; the walkers later grow each
         // chain outward from them.
         List<INominalFace> firstFaces = new List<INominalFace>();
         // In AsIs mode the seeds themselves are first faces. They are placed ahead of any face
         // found across their edges, so they seed chains first.
         if (filter.AsIs)
         {
            // rounds that are created in point edit mode and changed to chamfer/variable radius round mode
            foreach (INominalFace newRound in nomFaces)
            {
               // Seeds may repeat in the input; the Contains check keeps each face once, at the
               // cost of a linear search per seed.
               if (!firstFaces.Contains(newRound))
               {
                  firstFaces.Add(newRound);
               }
            }
         }

         // find first face of the chain
         foreach (INominalFace seedFace in nomFaces)
         {
            // Deleted seeds have no valid topology to inspect, so their edges are not examined.
            if (seedFace.IsDeleted)
            {
               continue;
            }

            // Each edge of a live seed is tested: when the face across it is a fillet, chamfer or
            // full round that the filter accepts, that face becomes a first face.
            foreach (INominalEdge seedEdge in seedFace.Edges)
            {
               INominalFace firstFace;
               // The exclusion collection is built anew for each edge from the seeds and the first
               // faces found so far, so a blend face reached through several seed edges is added
               // only once.
               if (IsFilletOnOtherSide(seedFace, seedEdge,
                  CompoundCollection<INominalFace>.Create(nomFaces, firstFaces),
                  filter, out firstFace))
               {
                  // In AsIs mode a blend face found outside the given seed set does not start a
                  // chain.
                  if (filter.AsIs && !nomFaces.Contains(firstFace))
                  {
                     continue;
                  }
                  // The caller's filter can veto any face by its modeler face before it seeds a
                  // chain.
                  if (filter.SkipFace(firstFace.ModelerFace))
                  {
                     continue;
                  }
                  // firstFace is non-null here because IsFilletOnOtherSide sets it before any true
                  // return.
                  firstFaces.Add(firstFace);
               }
            }
         }

         // No blend face next to any seed means there is nothing to chain.
         if (firstFaces.Count == 0)
         {
            return result;
         }

         // Chamfer faces that touch a non-chamfer seed are parked here and chained only after the
         // main pass, so a chamfer already absorbed by another chain is not chained twice.
         List<INominalFace> restarts = new List<INominalFace>();

         // used in var. rad. dialog box: a bone not normal connected to the current chain should be separated from the current chain and start from it
         // used in chamfer dialog box: a chamfer face normal connected to a fillet face will be searched from the fillet face
         foreach (INominalFace seedFace in CollectionHelper.Copy(firstFaces))
         {
            // The loop runs over a copy because this step both removes and appends first faces;
            // faces appended here are not revisited in the same pass.
            if (seedFace.IsDeleted)
            {
               firstFaces.Remove(seedFace);
            }
            else if (!Fillet3DHelper.IsFilletFace(seedFace) || !Chamfer3DHelper.IsChamferFace(seedFace))
            {
               foreach (INominalFace face in seedFace.AdjacentFaces)
               {
                  // Only neighbours that are neither seeds nor already first faces can be
                  // promoted.
                  if (!nomFaces.Contains(face) && !firstFaces.Contains(face))
                  {
                     // A chamfer next to a non-chamfer seed is postponed to the restart list
                     // instead of becoming a first face, when chamfers are being searched.
                     if (!Chamfer3DHelper.IsChamferFace(seedFace) && Chamfer3DHelper.IsChamferFace(face)
                        && (filter.SearchType & FilletSearchType.OnlyChamfer) != 0)
                     {
                        restarts.Add(face);
                        continue;
                     }

                     FilletFace modelerFilletFace;
                     ICollection<FilletPoint> filletPoints;
                     bool selectExtremes;

                     // A fillet neighbour that yields both its modeler FilletFace and its fillet
                     // points becomes a first face after its points are re-added to its blend
                     // radius.
                     if (Fillet3DHelper.GetFilletFace(face, out modelerFilletFace)
                        && Fillet3DHelper.GetFilletPoints(face, out filletPoints, out selectExtremes))
                     {
                        foreach (FilletPoint point in filletPoints)
                        {
                           // A new FilletPoint is built from the reference point, proportion and
                           // signed radius of each returned point before it is added to the blend
                           // radius.
                           modelerFilletFace.BlendRadius.AddPoint(new FilletPoint(point.RefPoint, point.Proportion, point.SignedRadius));
                        }

                        firstFaces.Add(face);
                     }
                  }
               }
            }
         }

         // For constant-round editing in AsIs mode, corner faces are moved to the end of the list.
         // Edge fillets therefore seed chains first, and a corner already taken into one of their
         // chains is skipped through usedSeedFaces.
         if (filter.AsIs && filter.EditingType == EditingType.ConstantRound)
         {
            // Iterates over a copy because each corner is removed and re-appended inside the loop.
            foreach (INominalFace corner in CollectionHelper.Copy(firstFaces))
            {
               if (FilletFace.GetFilletInfo(corner.ModelerFace).IsCorner)
               {
                  firstFaces.Remove(corner);
                  firstFaces.Add(corner);
               }
            }
         }

         // Faces already inside a built chain; a first face listed here would only rebuild a chain
         // that already exists.
         List<INominalFace> usedSeedFaces = new List<INominalFace>();
         foreach (INominalFace seedFace in firstFaces)
         {
            // Deleted faces and faces absorbed by an earlier chain are skipped, so each face ends
            // up in at most one top-level chain from this loop.
            if (seedFace.IsDeleted || usedSeedFaces.Contains(seedFace))
            {
               continue;
            }

            if (!Fillet3DHelper.IsFilletFace(seedFace) || !Chamfer3DHelper.IsChamferFace(seedFace))
            {
               INominalBlends blendsChain = null;

               // The variable-round collector is used only when fillets are searched, the editing
               // type is ToVriableRound and IncubatorOptions.NewVarRound is set; otherwise fillets
               // go through the constant edge-round collector.
               if ((filter.SearchType & FilletSearchType.OnlyFillet) != 0 &&
                  filter.EditingType == EditingType.ToVriableRound &&
                        IncubatorOptions.NewVarRound)
               {
                  blendsChain = CollectVarEdgeRounds(seedFace, roundsToBeChanged, filter);
               }
               else if ((filter.SearchType & FilletSearchType.OnlyFillet) != 0)
               {
                  blendsChain = CollectEdgeRounds(seedFace, roundsToBeChanged, filter);
               }

               // Chamfer and full-round collection are fallbacks tried in that order only while no
               // chain exists, so a face that already gave a fillet chain is never read as a
               // chamfer.
               if (blendsChain == null &&
                  (filter.SearchType & FilletSearchType.OnlyChamfer) != 0)
               {
                  blendsChain = CollectChamfers(seedFace, filter.MaintainThickness);
               }
               if (blendsChain == null &&
                  (filter.SearchType & FilletSearchType.OnlyFullRound) != 0)
               {
                  blendsChain = CollectFullRounds(seedFace, filter.MaintainThickness);
               }

               if (blendsChain != null)
               {
                  result.Add(blendsChain);
                  // Marking every face of the new chain as used stops later first faces in the
                  // same chain from producing copies.
                  usedSeedFaces.AddRange(blendsChain.AllFaces);
               }
            }
         }

         // chamfer faces normal connected to fillet faces
         foreach (INominalFace seedFace in restarts)
         {
            // A parked chamfer already swallowed by a fillet or chamfer chain is not collected
            // again.
            if (seedFace.IsDeleted || usedSeedFaces.Contains(seedFace))
            {
               continue;
            }

            if (!Fillet3DHelper.IsFilletFace(seedFace) || !Chamfer3DHelper.IsChamferFace(seedFace))
            {
               // The restart chain is built from the chamfer face itself, honouring the thickness
               // setting the same way as the main pass.
               INominalBlends blendsChain = CollectChamfers(seedFace, filter.MaintainThickness);
               if (blendsChain != null)
               {
                  // A restart chain is kept only when at least one face is not planar; for example
                  // a chain of three planar chamfer faces is discarded, while a chain with one
                  // curved face is kept.
                  bool chainHasPlanarOnly = true;
                  foreach (INominalFace face in blendsChain.AllFaces)
                  {
                     if (face.GetGeometry<IPlane>() == null)
                     {
                        chainHasPlanarOnly = false;
                        break;
                     }
                  }
                  if (!chainHasPlanarOnly)
                  {
                     result.Add(blendsChain);
                     usedSeedFaces.AddRange(blendsChain.AllFaces);
                  }
               }
            }
         }

         // Deleted faces removed earlier can leave the list empty even after the earlier check,
         // and the next line reads its first element.
         if (firstFaces.Count == 0)
         {
            return result;
         }

         // The first face of the list is passed as the reference used to orient the chamfer
         // chains.
         ConsolidateFilletChains(result, firstFaces[0], filter);

         return result;
      }

      /// <summary>
      /// Rebuilds the given collection in place: contained chains are dropped, corner fillet chains
      /// are merged, chamfer chains are aligned, and the result is refilled grouped by kind.
      /// </summary>
      private static void ConsolidateFilletChains(ICollection<INominalBlends> chains, INominalFace firstFace, FilletSearchHelper filter)
      {
         // A null collection leaves nothing to consolidate.
         if (chains == null)
         {
            return;
         }

         // Chains are marked in a separate set and removed after the scan, because the set being
         // enumerated cannot change during the loops.
         Set<INominalBlends> consolidatedChains = new Set<INominalBlends>(chains);
         Set<INominalBlends> removals = new Set<INominalBlends>();
         foreach (INominalBlends chain in consolidatedChains)
         {
            if (removals.Contains(chain))
            {
               continue;
            }
            // The inner scan ignores chains already marked, so when two chains each contain the
            // other's faces only one is dropped.
            foreach (INominalBlends otherChain in consolidatedChains)
            {
               if (!ReferenceEquals(chain, otherChain) && !removals.Contains(otherChain))
               {
                  // A chain whose faces are reported as held among another chain's children is
                  // redundant and is marked for removal.
                  if (otherChain.ChildrenContains(chain.AllFaces))
                  {
                     removals.Add(chain);
                     break;
                  }
               }
            }
         }
         // Removal happens only after both scans have finished.
         consolidatedChains.RemoveRange(removals);

         // Chains are split by concrete type; only these three kinds are put back into the
         // collection below.
         ICollection<NominalFullRoundChain> fullRoundChains = CollectionHelper.Filter<INominalBlends, NominalFullRoundChain>(consolidatedChains);
         ICollection<NominalFilletChain> filletChains = CollectionHelper.Filter<INominalBlends, NominalFilletChain>(consolidatedChains);
         ICollection<NominalChamferChain> chamferChains = CollectionHelper.Filter<INominalBlends, NominalChamferChain>(consolidatedChains);

         // Merging corner chains needs at least two fillet chains to compare.
         if (filletChains != null && filletChains.Count > 1)
         {
            ConsolidateFilletChains(filletChains);
         }

         // A non-chamfer reference face cannot orient chamfer groups, so it is replaced by null
         // and each group falls back to its own first face.
         if (!Chamfer3DHelper.IsChamferFace(firstFace))
         {
            firstFace = null;
         }
         ConsolidateChamferChains(chamferChains, firstFace, filter);

         // The caller's collection is cleared and refilled with fillet chains first, then chamfer
         // chains, then full-round chains; CollectFilletChains returns them in this order.
         chains.Clear();
         foreach (var chain in filletChains)
         {
            chains.Add(chain);
         }
         foreach (var chain in chamferChains)
         {
            chains.Add(chain);
         }
         foreach (var chain in fullRoundChains)
         {
            chains.Add(chain);
         }
      }

      /// <summary>
      /// Connected and neighboring faces that share an edge with angle of 45 degree are considered to be in the same side of the chain.
      /// Folding degree is the angle between the normal of trailing face and the just-leaving face.
      /// </summary>
      private static void ConsolidateChamferChains(ICollection<NominalChamferChain> chains, INominalFace firstFace, FilletSearchHelper filter)
      {
         // Alignment compares chains against each other, so fewer than two chains leaves nothing
         // to do.
         if (chains == null || chains.Count < 2)
         {
            return;
         }

         IList<IList<INominalFace>> connectedGroups = null;
         Dictionary<INominalFace, bool> reversedFaces = null;
         IList<INominalFace> remains = null;
         // Groups are chamfer faces linked through their non-side edges, and reversedFaces records
         // each face's orientation relative to its group's first face.
         GetConnectedChamferGroups(chains, filter.IsEditingChamfer, out connectedGroups, out reversedFaces, out remains);

         // Reverse index from face to group; a face listed in more than one group keeps the last
         // group seen.
         Dictionary<INominalFace, IList<INominalFace>> faceToGroup = new Dictionary<INominalFace, IList<INominalFace>>();

         foreach (IList<INominalFace> group in connectedGroups)
         {
            foreach (INominalFace face in group)
            {
               faceToGroup[face] = group;
            }
         }

         Dictionary<NominalChamferChain, IList<INominalFace>> chainToGroup = new Dictionary<NominalChamferChain, IList<INominalFace>>();
         Dictionary<IList<INominalFace>, INominalFace> groupToFirstFace = new Dictionary<IList<INominalFace>, INominalFace>();

         // A chain is tied to a group only when all of its grouped faces lie in that one group.
         // Faces spread over two groups, or no grouped face at all, leave the chain unaligned.
         foreach (NominalChamferChain chain in chains)
         {
            IList<INominalFace> references = null;
            foreach (INominalFace face in chain.AllFaces)
            {
               IList<INominalFace> group = null;
               if (faceToGroup.TryGetValue(face, out group))
               {
                  if (references != null && !ReferenceEquals(references, group))
                  {
                     references = null;
                     break;
                  }
                  references = group;
               }
            }
            if (references != null)
            {
               chainToGroup[chain] = references;
               // The first chain mapped to a group fixes the group's reference face: the global
               // first face when the group holds it, otherwise that chain's first face.
               if (!groupToFirstFace.ContainsKey(references))
               {
                  if (firstFace != null && references.Contains(firstFace))
                  {
                     groupToFirstFace[references] = firstFace;
                  }
                  else
                  {
                     groupToFirstFace[references] = chain.AllFaces.GetFirstMember<INominalFace>();
                  }
               }
            }
         }

         // Each chain picks its own reference face by the same rule and compares its orientation
         // flag with the group's reference face.
         foreach (var chain in chainToGroup.Keys)
         {
            INominalFace chainFirstFace = null;
            if (firstFace != null && chain.AllFaces.Contains(firstFace))
            {
               chainFirstFace = firstFace;
            }
            else
            {
               chainFirstFace = chain.AllFaces.GetFirstMember<INominalFace>();
            }
            // The lookup cannot fail here because every group in chainToGroup received a reference
            // face in the previous loop.
            INominalFace groupFirstFace = groupToFirstFace[chainToGroup[chain]];

            bool chainReversed = false;
            bool groupReversed = false;
            // Faces that failed reference-point checks have no flag, so a chain whose reference
            // face is one of them is left as it is.
            if (reversedFaces.TryGetValue(chainFirstFace, out chainReversed)
               && reversedFaces.TryGetValue(groupFirstFace, out groupReversed))
            {
               // Differing flags mean the chain runs against its group. For example, a group
               // reference flagged false and a chain reference flagged true makes the chain
               // reverse itself.
               if (chainReversed != groupReversed)
               {
                  chain.UpdateReverseToReference(true);
               }
            }
         }
      }

      /// <summary>
      /// Splits the faces of all chamfer chains into connected groups, gives each face a reversed
      /// flag relative to its group, and in editing mode merges groups that face each other with
      /// opposite orientation.
      /// </summary>
      private static bool GetConnectedChamferGroups(ICollection<NominalChamferChain> chains, bool isEditing, out IList<IList<INominalFace>> groups, out Dictionary<INominalFace, bool> reversedFaces, out IList<INominalFace> remains)
      {
         // Every out parameter is assigned before any work, and the method returns true at its
         // only exit.
         groups = new List<IList<INominalFace>>();
         reversedFaces = new Dictionary<INominalFace, bool>();
         remains = new List<INominalFace>();

         // Per-face tables of the left and right reference points, the left and right chamfer
         // edges, and the remaining edges used to walk from face to face.
         Dictionary<INominalFace, OblaLio.Collections.Pair<Point3D, Point3D>> chamferToRefPoints = new Dictionary<INominalFace, Pair<Point3D, Point3D>>();
         Dictionary<INominalFace, INominalEdge> chamferToLeftEdge = new Dictionary<INominalFace, INominalEdge>();
         Dictionary<INominalFace, INominalEdge> chamferToRightEdge = new Dictionary<INominalFace, INominalEdge>();
         MultiValueDictionary<INominalFace, INominalEdge> faceToEdges = new MultiValueDictionary<INominalFace, INominalEdge>();

         foreach (NominalChamferChain chain in chains)
         {
            foreach (INominalFace face in chain.AllFaces)
            {
               // Null or deleted faces cannot be measured, so they are set aside in remains and
               // get no entries in the tables.
               if (face == null || face.IsDeleted)
               {
                  remains.Add(face);
                  continue;
               }

               IChamferInfo chamferInformation;
               Chamfer3DHelper.ChamferInformation chamferCrossSections = null;
               // Faces whose reference points cannot be confirmed with a normal check also go to
               // remains, and have no edges or flag.
               if (!Chamfer3DHelper.TryGetRefPoints(face, out chamferInformation, out chamferCrossSections, Chamfer3DHelper.CheckChamferOption.ComfirmNormal))
               {
                  remains.Add(face);
                  continue;
               }

               bool hasReversed = false;
               Point3D refPoint;
               Point3D oppRefPoint;
               // When the chain cached reference points for the face, the current left-to-right
               // direction is compared with the cached one.
               if (chain.GetCachedRefPoint(face, out refPoint, out oppRefPoint) && refPoint.IsSet)
               {
                  Direction dirNow = (chamferCrossSections.LeftPnt - chamferCrossSections.RightPnt).Direction;
                  Direction dirSaved = (refPoint - oppRefPoint).Direction;

                  // A negative dot product means the two directions point against each other. For
                  // example, a current direction (1,0,0) against a cached (-1,0,0) gives -1, so
                  // left and right are swapped to keep the cached sense.
                  hasReversed = Vector.Dot(dirNow, dirSaved) < 0;
               }

               if (!hasReversed)
               {
                  chamferToRefPoints[face] = new Pair<Point3D, Point3D>(chamferCrossSections.LeftPnt, chamferCrossSections.RightPnt);
               }
               else
               {
                  chamferToRefPoints[face] = new Pair<Point3D, Point3D>(chamferCrossSections.RightPnt, chamferCrossSections.LeftPnt);
               }
               // The left and right edges follow the same swap, so left always means the side
               // matching the cached orientation.
               chamferToLeftEdge[face] = hasReversed ? chamferCrossSections.RightEdge : chamferCrossSections.LeftEdge;
               chamferToRightEdge[face] = hasReversed ? chamferCrossSections.LeftEdge : chamferCrossSections.RightEdge;
               // Each face keeps all its edges except its left and right edges; only these
               // remaining edges link one chamfer face to the next in the walk.
               faceToEdges.AddRange(face, face.Edges);
               faceToEdges.Remove(face, chamferToLeftEdge[face]);
               faceToEdges.Remove(face, chamferToRightEdge[face]);
            }
         }

         // Faces not yet grouped. Each pass of the outer loop takes the first of them and grows
         // one group breadth-first from it.
         List<INominalFace> starts = new List<INominalFace>(faceToEdges.Keys);
         while (starts.Count != 0)
         {
            INominalFace firstFace = starts[0];
            List<INominalEdge> edges = new List<INominalEdge>(faceToEdges.GetValues(firstFace));

            IList<INominalFace> group = new List<INominalFace>();
            group.Add(firstFace);
            starts.Remove(firstFace);
            // The group's starting face defines the orientation that all other faces in the group
            // are flagged against.
            reversedFaces[firstFace] = false;

            // The edge queue holds linking edges of grouped faces; each popped edge may bring in
            // one ungrouped face.
            while (edges.Count != 0)
            {
               INominalEdge firstEdge = edges[0];
               edges.Remove(firstEdge);

               INominalFace leftFace = null;
               INominalFace rightFace = null;
               // Across the edge, a face still ungrouped becomes the candidate (leftFace) and any
               // other face counts as the grouped side (rightFace); if several faces fall in one
               // role, the last one wins.
               foreach (INominalFace face in firstEdge.Faces)
               {
                  if (starts.Contains(face))
                  {
                     leftFace = face;
                  }
                  else
                  {
                     rightFace = face;
                  }
               }
               // Both roles must be filled, so an edge between two grouped faces, or between two
               // ungrouped faces, adds nothing.
               if (leftFace != null && rightFace != null)
               {
                  IList<INominalEdge> leftFaceEdges = new List<INominalEdge>(faceToEdges.GetValues(leftFace));
                  // The shared edge must also be a linking edge of the candidate, not one of its
                  // left or right edges.
                  if (leftFaceEdges.Contains(firstEdge))
                  {
                     IEdge copyOfReferenceEdge = chamferToLeftEdge[rightFace].ModelerEdge;
                     IEdge leftEdgeOfNextFace = chamferToLeftEdge[leftFace].ModelerEdge;
                     IEdge copyOfReferenceOppEdge = chamferToRightEdge[rightFace].ModelerEdge;
                     IEdge oppEdgeOfNextFace = chamferToRightEdge[leftFace].ModelerEdge;
                     // Shared vertices decide orientation. If the two left edges or the two right
                     // edges touch, the candidate copies the grouped face's flag; if a left edge
                     // touches the other's right edge, the flag is inverted.
                     if (copyOfReferenceEdge.Start == leftEdgeOfNextFace.Start ||
                        copyOfReferenceEdge.Start == leftEdgeOfNextFace.End ||
                        copyOfReferenceEdge.End == leftEdgeOfNextFace.Start ||
                        copyOfReferenceEdge.End == leftEdgeOfNextFace.End)
                     {
                        reversedFaces[leftFace] = reversedFaces[rightFace];
                     }
                     else if (copyOfReferenceOppEdge.Start == oppEdgeOfNextFace.Start ||
                        copyOfReferenceOppEdge.Start == oppEdgeOfNextFace.End ||
                        copyOfReferenceOppEdge.End == oppEdgeOfNextFace.Start ||
                        copyOfReferenceOppEdge.End == oppEdgeOfNextFace.End)
                     {
                        reversedFaces[leftFace] = reversedFaces[rightFace];
                     }
                     else if (copyOfReferenceEdge.Start == oppEdgeOfNextFace.Start ||
                        copyOfReferenceEdge.Start == oppEdgeOfNextFace.End ||
                        copyOfReferenceEdge.End == oppEdgeOfNextFace.Start ||
                        copyOfReferenceEdge.End == oppEdgeOfNextFace.End)
                     {
                        // For example, when the grouped face's left edge ends at the vertex where
                        // the candidate's right edge starts, the candidate gets the opposite flag.
                        reversedFaces[leftFace] = !reversedFaces[rightFace];
                     }
                     else if (copyOfReferenceOppEdge.Start == leftEdgeOfNextFace.Start ||
                        copyOfReferenceOppEdge.Start == leftEdgeOfNextFace.End ||
                        copyOfReferenceOppEdge.End == leftEdgeOfNextFace.Start ||
                        copyOfReferenceOppEdge.End == leftEdgeOfNextFace.End)
                     {
                        reversedFaces[leftFace] = !reversedFaces[rightFace];
                     }

                     // A candidate with no touching vertex gets no flag and stays ungrouped, so it
                     // later starts a group of its own.
                     if (reversedFaces.ContainsKey(leftFace))
                     {
                        group.Add(leftFace);
                        starts.Remove(leftFace);

                        leftFaceEdges.Remove(firstEdge);
                        // The new member's other linking edges join the queue, extending the walk
                        // past it.
                        edges.AddRange(leftFaceEdges);
                     }
                  }
               }
            }

            groups.Add(group);
         }

         // Merging only runs when editing; otherwise the groups found by the walk are returned as
         // they are.
         int netIndex = 0;
         // netIndex advances only when no merge happened, so a grown group is checked again
         // against the groups after it.
         while (isEditing && netIndex < groups.Count)
         {
            List<INominalFace> currentGroup = groups[netIndex] as List<INominalFace>;
            Set<ILoop> leftLoops = null;
            Set<ILoop> rightLoops = null;
            // The loops on the far side of each group's left and right edges identify what the
            // group borders.
            GetPartnerLoops(currentGroup, chamferToLeftEdge, chamferToRightEdge, reversedFaces, out leftLoops, out rightLoops);

            int possibleFollowerIndex = -1;
            bool needFlip = false;
            // Later groups are scanned in order and the first one whose loop sets give a non-empty
            // ^ result is taken as the possible follower.
            for (int index = netIndex + 1; index < groups.Count; index++)
            {
               Set<ILoop> leftLoopsNext;
               Set<ILoop> rightLoopsNext;
               GetPartnerLoops(groups[index], chamferToLeftEdge, chamferToRightEdge, reversedFaces, out leftLoopsNext, out rightLoopsNext);

               // A follower found on the same sides needs no flip; it is not merged and the
               // current group moves on.
               if ((leftLoops ^ leftLoopsNext).Count > 0 || (rightLoops ^ rightLoopsNext).Count > 0)
               {
                  possibleFollowerIndex = index;
                  break;
               }
               // A follower whose left loops match this group's right loops, or the reverse, needs
               // a flip.
               if ((leftLoops ^ rightLoopsNext).Count > 0 || (rightLoops ^ leftLoopsNext).Count > 0)
               {
                  possibleFollowerIndex = index;
                  needFlip = true;
                  break;
               }
            }

            // Only a flipped follower is merged: its faces join the current group with their flags
            // inverted and the follower group is deleted.
            if (possibleFollowerIndex > 0 && needFlip)
            {
               currentGroup.AddRange(groups[possibleFollowerIndex]);

               foreach (INominalFace face in groups[possibleFollowerIndex])
               {
                  reversedFaces[face] = !reversedFaces[face];
               }

               groups.RemoveAt(possibleFollowerIndex);
            }
            else
            {
               ++netIndex;
            }
         }

         return true;
      }

      /// <summary>
      /// Collects, for one group, the loops that lie across each face's left and right edges, with
      /// the sides swapped for faces flagged as reversed.
      /// </summary>
      private static void GetPartnerLoops(IList<INominalFace> seedGroup, Dictionary<INominalFace, INominalEdge> chamferToLeftEdge, Dictionary<INominalFace, INominalEdge> chamferToRightEdge, Dictionary<INominalFace, bool> reversedFaces, out Set<ILoop> leftLoops, out Set<ILoop> rightLoops)
      {
         leftLoops = new Set<ILoop>();
         rightLoops = new Set<ILoop>();

         foreach (INominalFace face in seedGroup)
         {
            // The fin of the left edge on the chamfer face itself; the face must implement
            // IDesignFace for the cast to succeed.
            IFin fin = EdgeHelper.GetFin(chamferToLeftEdge[face].ModelerEdge, ((IDesignFace)face).ModelerFace);
            if (fin == null)
            {
               continue;
            }

            // The partner fin lies on the face across the edge, so its loop is the loop bordering
            // the chamfer on that side.
            fin = FinHelper.GetPartner(fin);
            if (fin == null)
            {
               continue;
            }

            // For a reversed face the left edge borders the group's right side, so its loop is
            // stored as a right loop.
            if (reversedFaces[face])
            {
               rightLoops.Add(fin.Loop);
            }
            else
            {
               leftLoops.Add(fin.Loop);
            }

            // A missing left fin or partner skips the right edge of the same face too, since the
            // earlier continue leaves this iteration.
            fin = EdgeHelper.GetFin(chamferToRightEdge[face].ModelerEdge, ((IDesignFace)face).ModelerFace);
            if (fin == null)
            {
               continue;
            }

            fin = FinHelper.GetPartner(fin);
            if (fin == null)
            {
               continue;
            }

            if (reversedFaces[face])
            {
               leftLoops.Add(fin.Loop);
            }
            else
            {
               rightLoops.Add(fin.Loop);
            }
         }
      }

      /// <summary>
      /// Repeatedly merges a single-face fillet chain (a corner candidate) into another chain when
      /// the two meet beside a smooth three-face corner and agree in normal direction and radius.
      /// </summary>
      private static void ConsolidateFilletChains(ICollection<NominalFilletChain> chains)
      {
         // find the croners
         IList<NominalFilletChain> corners = ListHelper.Filter(chains, delegate (NominalFilletChain check)
         {
            // a crner chain should have only one face
            if (check.AllFaces.Count == 1)
            {
               // A chain with exactly one face counts as a corner candidate; chains with more
               // faces are never merged into another chain here.
               return true;
            }

            return false;
         });

         // Each merge replaces chains, so the search restarts from scratch until a full pass finds
         // nothing to merge.
         bool hasMerge = true;
         // try parent chain - croner
         while (hasMerge)
         {
            hasMerge = false;
            // Iterates over a copy because a merge edits the chain collection; the breaks below
            // leave all loops right after a merge.
            foreach (NominalFilletChain mother in CollectionHelper.Copy(chains))
            {
               foreach (INominalFace parentFilletFace in mother.AllFaces)
               {
                  INominalBody body = parentFilletFace.Parent;

                  // The parent face normal is compared later with each candidate's normal.
                  Direction parentNormal = parentFilletFace.ModelerFace.Normal();
                  FilletFace parentFaceBlendInfo;
                  Fillet3DHelper.GetFilletFace(parentFilletFace, out parentFaceBlendInfo);
                  // For each neighbour of the parent face, the smooth edges of that neighbour are
                  // followed to faces that also touch the parent face.
                  foreach (INominalFace neighbor in parentFilletFace.AdjacentFaces)
                  {
                     IList<INominalFace> smoothFaces = new List<INominalFace>();
                     foreach (INominalEdge edge in neighbor.Edges)
                     {
                        // Only smooth edges count, so the three faces around the corner must blend
                        // tangentially.
                        if (EdgeHelper.EdgeIsSmooth(edge.ModelerEdge))
                        {
                           IFace smoothFace = neighbor.ModelerFace.GetAdjacentFace(edge.ModelerEdge);
                           if (smoothFace != null)
                           {
                              INominalFace smoothDesignFace = body.Form.GetDesignFace(smoothFace);
                              if (parentFilletFace.AdjacentFaces.Contains(smoothDesignFace))
                              {
                                 smoothFaces.Add(smoothDesignFace);
                              }
                           }
                        }
                     }
                     // A neighbour with no such smooth link to another neighbour of the parent
                     // face is not at a corner, so no chain containing it is merged.
                     if (smoothFaces.Count == 0)
                     {
                        continue;
                     }

                     foreach (NominalFilletChain child in CollectionHelper.Copy(chains))
                     {
                        // Only a different chain, listed as a corner, and holding this neighbour
                        // can be merged into the mother chain.
                        if (ReferenceEquals(child, mother)
                           || !corners.Contains(child)
                           || !child.Contains(neighbor))
                        {
                           continue;
                        }

                        Direction childNormal = neighbor.ModelerFace.Normal();
                        double angle;
                        // Normals must be within π/4 radians (45 degrees). For example, normals 30
                        // degrees apart allow a merge, while 60 degrees apart do not.
                        if (Vector.TryGetAngleBetween(parentNormal, childNormal, out angle) && angle < Math.PI / 4)
                        {
                           FilletFace childFaceBlendInfo;
                           Fillet3DHelper.GetFilletFace(neighbor, out childFaceBlendInfo);
                           // A constant fillet never merges with a variable one.
                           if (childFaceBlendInfo.IsConstant != parentFaceBlendInfo.IsConstant)
                           {
                              continue;
                           }
                           // Two constant fillets must also have equal signed radii by
                           // EqualLengths.
                           if (childFaceBlendInfo.IsConstant &&
                              !childFaceBlendInfo.SignedRadius.EqualLengths(parentFaceBlendInfo.SignedRadius))
                           {
                              continue;
                           }

                           // The merged chain starts at the parent face and takes every face of
                           // the mother and then of the child.
                           NominalFilletChain newMother = new NominalFilletChain(null, parentFilletFace);
                           foreach (INominalFace face in mother.AllFaces)
                           {
                              newMother.AddFace(face);
                           }
                           foreach (INominalFace face in child.AllFaces)
                           {
                              newMother.AddFace(face);
                           }
                           hasMerge = true;
                           chains.Remove(child);
                           chains.Remove(mother);
                           chains.Add(newMother);
                           // Corner status carries over to the merged chain when the mother was
                           // itself a corner.
                           if (corners.Contains(mother))
                           {
                              corners.Add(newMother);
                           }
                           // Stops scanning candidates; the surrounding breaks then leave every
                           // loop so the while loop starts over on the changed collection.
                           break;
                        }
                     }
                     if (hasMerge)
                     {
                        break;
                     }
                  }
                  if (hasMerge)
                  {
                     break;
                  }
               }
               if (hasMerge)
               {
                  break;
               }
            }
         }
      }
      #endregion

      /// <summary>
      /// Checks if a fillet forms on the other side of the edge.
      /// All full round faces and corner faces will be ignored.
      /// </summary>
      /// <param name="face">a face in question</param>
      /// <param name="edge">the sharing edge on which the answer to the question relies.</param>
      /// <param name="excluded">faces found, excluded are not considered</param>
      /// <param name="other">out the other face, maybe null even if "true" is returned</param>
      private static bool IsFilletOnOtherSide(INominalFace face, INominalEdge edge, ICollection<INominalFace> excluded, FilletSearchHelper filter, out INominalFace other)
      {
         // other is cleared first so every early false return leaves it null.
         other = null;
         // Null or deleted inputs cannot have a face across them.
         if (face == null || edge == null || face.IsDeleted || edge.IsDeleted)
         {
            return false;
         }

         // The modeler face on the other side of the edge; a boundary edge has none.
         IFace adjacent = face.ModelerFace.GetAdjacentFace(edge.ModelerEdge);
         if (adjacent == null)
         {
            return false;
         }

         // other is set before the exclusion test, so a false return for an excluded face still
         // leaves the face in other.
         other = face.Parent.Form.GetDesignFace(adjacent);
         if (other == null || (excluded != null && excluded.Contains(other)))
         {
            return false;
         }

         // try fillet faces
         FilletFace modelerFilletFace;
         // A fillet qualifies when fillets are searched, its FilletFace can be fetched, and the
         // edge's fin on that fillet is a spring fin.
         if ((filter.SearchType & FilletSearchType.OnlyFillet) != 0 &&
            Fillet3DHelper.IsFilletFace(other) &&
            Fillet3DHelper.GetFilletFace(other, out modelerFilletFace) &&
            FilletFace.IsFilletSpringFin(EdgeHelper.GetFin(edge.ModelerEdge, adjacent)))
         {
            return true;
         }

         // try chamfer faces
         if ((filter.SearchType & FilletSearchType.OnlyChamfer) != 0 &&
            Chamfer3DHelper.IsChamferFace(other))
         {
            // From a planar face, a chamfer qualifies only if this face is one of the chamfer's
            // side faces; otherwise the full-round check below still runs.
            if (face.ModelerFace.SurfaceType == SurfaceType.Plane)
            {
               if (Chamfer3DHelper.TryGetSideFaces(other).Contains(face))
               {
                  return true;
               }
            }
            else if(face.ModelerFace.SurfaceType == SurfaceType.Sphere
               && other.ModelerFace.SurfaceType == SurfaceType.Plane
               && !(edge.ModelerEdge.GetCurve<ILine>() != null))
            {
               // A spherical face meeting a planar chamfer along an edge that is not a line is
               // rejected.
               return false;
            }
            else
            {
               // From any other surface type a chamfer across the edge qualifies.
               return true;
            }
         }

         // check full rounds
         if ((filter.SearchType & FilletSearchType.OnlyFullRound) != 0)
         {
            // Full rounds are detected through the adjacent modeler face's fillet info.
            IFilletInfo filletInfo = FilletFace.GetFilletInfo(adjacent);
            if (filletInfo.IsFullRound)
            {
               IFin fin = EdgeHelper.GetFin(edge.ModelerEdge, adjacent);
               IFin partner = FinHelper.GetPartner(fin);
               double slope;
               // Slope limit for the edge's fin on the full round, measured along the round's
               // direction.
               double angle = 0.176327;
               double deltaU;
               // The fin must differ from its partner, its slope must be at most 0.176327, and the
               // edge must be a possible spring edge.
               if (!ReferenceEquals(fin, partner) &&
                  FinHelper.GetFinSlope(fin, filletInfo.IsAlongU, out slope) && slope <= angle &&
                  FilletFace.IsPossibleSpring(edge.ModelerEdge, true, out deltaU))
               {
                  return true;
               }
            }
         }

         // Faces matching none of the searched kinds, or failing their tests, report false.
         return false;
      }

      /// <summary>
      /// Label the fillets in fillet body.
      /// </summary>
      private static ICollection<INominalBlends> OrderChains(ICollection<INominalBlends> chains, FilletSearchHelper filter)
      {
         // The set copy drops repeated chain objects and keeps the caller's collection untouched.
         chains = new Set<INominalBlends>(chains);

         // Chains whose faces are held among another chain's children are removed before ordering.
         RemoveDuplicates(chains);

         // Zero or one chain needs no ordering and is returned as the set.
         if (chains.Count < 2)
         {
            return chains;
         }

         // whether chamfers are present or not
         bool hasChildren = false;
         foreach (INominalBlends chain in chains)
         {
            // The assignment stores each chain's HasChildren in the flag and the loop stops at the
            // first chain that has children.
            if (hasChildren = chain.HasChildren)
            {
               break;
            }          
         }

         // FilletChainTree groups the chains into trees, and each tree's ordered chains are
         // appended tree by tree.
         List<INominalBlends> orderedChains = new List<INominalBlends>();
         // !hasChildrent returns without child chains sorted, we have to sorted them when there is not child chain included.
         foreach (FilletChainTree tree in FilletChainTree.MakeTrees(chains))
         {
            orderedChains.AddRange(tree.OrderedChains);
         }

         // Disjoint chains are merged only when no chain has children and the edit is not a change
         // to variable radius.
         if (!hasChildren && filter.EditingType != EditingType.ToVriableRound)
         {
            MergeDisjointChains(ref orderedChains);
         }

         return orderedChains;
      }

      /// <summary>
      /// Removes in place, from the given collection, every chain whose faces another remaining
      /// chain reports among its children.
      /// </summary>
      static private void RemoveDuplicates(ICollection<INominalBlends> chains)
      {
         if (chains == null || chains.Count == 0)
         {
            return;
         }
         // Iterates a copy because chains are removed from the live collection; a removed chain no
         // longer serves as a container for later ones.
         foreach (INominalBlends chain in CollectionHelper.Copy(chains))
         {
            foreach (INominalBlends other in chains)
            {
               if (!ReferenceEquals(chain, other) && other.ChildrenContains(chain.AllFaces))
               {
                  chains.Remove(chain);
                  break;
               }
            }
         }
      }
      /// <summary>
      /// Merge the parts of fillets of the same blend radius if the part cannot evaluate from its neighbors.
      /// </summary>
      static private void MergeDisjointChains(ref List<INominalBlends> chains)
      {
         // Only fillet chains take part in merging; chamfer and full-round chains stay in place.
         List<NominalFilletChain> tempToRemove = new List<NominalFilletChain>(Walk.Filter<NominalFilletChain>(chains));

         // After this call the list holds only surviving fillet chains, each merged chain
         // absorbing its partners.
         MergeDisjointRoundChains(ref tempToRemove);

         foreach (INominalBlends chain in CollectionHelper.Copy(chains))
         {
            // Fillet chains merged away are dropped, while survivors keep their position in the
            // ordered list.
            if (chain is NominalFilletChain && !tempToRemove.Contains(chain as NominalFilletChain))
            {
               chains.Remove(chain);
            }
         }
      }

      /// <summary>
      /// Merges constant-radius fillet chains of the same body and equal radius whose faces touch
      /// no other blend, then rebuilds the list without the merged-away entries.
      /// </summary>
      static private void MergeDisjointRoundChains(ref List<NominalFilletChain> chainsToRemove)
      {
         // Indices refer to positions in the given list, grouped first by body and then by radius.
         Dictionary<INominalBody, MultiValueDictionary<Double, Int32>> perBodyRadiusToChainIndex =
            new Dictionary<INominalBody, MultiValueDictionary<Double, Int32>>();

         // Starts at -1 and is incremented at the top of each pass, so it matches the chain's list
         // position even when the pass skips the chain.
         Int32 index = -1;
         foreach (NominalFilletChain chain in chainsToRemove)
         {
            ++index;
            // Variable-radius chains are never merged here.
            if (chain.IsConstant)
            {
               Double radius = chain.SignedRadius;
               ICollection<INominalFace> faces = chain.AllFaces;
               if (faces == null || faces.Count == 0)
               {
                  continue;
               }

               INominalFace firstFace = faces.GetFirstMember<INominalFace>();
               if (firstFace == null || firstFace.IsDeleted)
               {
                  continue;
               }

               // A single-face chain whose face has two loops is not merged.
               if (faces.Count == 1 && firstFace.ModelerFace.Loops.Count == 2)
               {
                  continue;
               }

               if (!perBodyRadiusToChainIndex.ContainsKey(firstFace.Parent))
               {
                  perBodyRadiusToChainIndex[firstFace.Parent] = new MultiValueDictionary<Double, Int32>();
               }

               // A positive chain radius is negated when the face's own constant blend radius is
               // negative, so chains of opposite sign fall into different buckets.
               if (radius > 0)
               {
                  IFilletInfo filletInfo = FilletFace.GetFilletInfo(firstFace.ModelerFace);
                  if (filletInfo != null && filletInfo.BlendRadius.IsConstant &&
                     filletInfo.BlendRadius.SignedRadius < 0)
                  {
                     radius = -radius;
                  }
               }

               // A chain is merged only if no face outside it borders it as a fillet, a full
               // round, or a face without fillet info.
               Boolean hasJonintEdge = false;
               foreach (INominalFace face in faces)
               {
                  if (face == null || face.IsDeleted)
                  {
                     continue;
                  }

                  foreach (INominalFace neighbor in face.AdjacentFaces)
                  {
                     if (faces.Contains(neighbor))
                     {
                        continue;
                     }

                     IFilletInfo filletInfo = FilletFace.GetFilletInfo(neighbor.ModelerFace);
                     // Finding one such neighbour is enough to exclude the chain.
                     if (filletInfo == null || filletInfo.IsFillet || filletInfo.IsFullRound)
                     {
                        hasJonintEdge = true;
                        break;
                     }
                  }
                  if (hasJonintEdge)
                  {
                     break;
                  }
               }

               if (!hasJonintEdge)
               {
                  // A radius that EqualLengths matches to an existing key reuses that key, so
                  // nearly equal radii share one bucket instead of making separate keys.
                  foreach (Double r in perBodyRadiusToChainIndex[firstFace.Parent].Keys)
                  {
                     if (r.EqualLengths(radius))
                     {
                        radius = r;
                        break;
                     }
                  }

                  // Chains touching other blends were filtered out above, so only isolated chains
                  // are indexed.
                  perBodyRadiusToChainIndex[firstFace.Parent].Add(radius, index);
               }
            }
         }

         // In each bucket the first listed chain absorbs the others, and their slots are set to
         // null so the indices of the remaining chains stay valid while merging.
         foreach (MultiValueDictionary<Double, Int32> radiusToChainIndex in perBodyRadiusToChainIndex.Values)
         {
            foreach (KeyValuePair<Double, ICollection<Int32>> pair in radiusToChainIndex)
            {
               List<Int32> indice = new List<int>(pair.Value);
               // For example, a bucket with indices 2, 5 and 7 merges chains 5 and 7 into chain 2
               // and nulls slots 5 and 7.
               for (Int32 i = 1; i < indice.Count; i++)
               {
                  chainsToRemove[indice[0]].Merge(chainsToRemove[indice[i]]);
                  chainsToRemove[indice[i]] = null;
               }
            }
         }

         // A new list is assigned through the ref parameter, holding the surviving chains in their
         // former order.
         var temp = chainsToRemove;
         chainsToRemove = new List<NominalFilletChain>();

         foreach (var chain in temp)
         {
            if (chain != null)
            {
               chainsToRemove.Add(chain);
            }
         }
      }
      #region four chain creatings

      #region one face round
      /// <summary>
      /// Create a chain of fillet faces chaining the first face. Only edge fillets will be returned.
      /// </summary>
      /// <param name="firstFace">the first face</param>
      /// <param name="roundsToBeChanged">parts that is fillet now but will be changed to
      /// variable radius round or a corner round</param>
      /// <param name="filter">some things you want to know about the chain</param>
      /// <returns>a chain if there is on</returns>
      private static INominalBlends CollectEdgeRounds(INominalFace firstFace, IDictionary<INominalFace, BlendType> roundsToBeChanged, FilletSearchHelper filter)
      {
         // Rejects non-fillet faces and zero-radius fillets, meaning at most one fillet point and
         // an absolute radius no larger than DoubleAccuracy.
         IFilletInfo blendInfo = FilletFace.GetFilletInfo(firstFace.ModelerFace);
         if (!blendInfo.IsFillet ||
            (blendInfo.BlendRadius.NumberOfFilletPoints <= 1 &&
              Math.Abs(blendInfo.BlendRadius.SignedRadius) <= Accuracy.DoubleAccuracy))
         {
            return null; // the face is not what we are looking for
         }

         // Constant-round editing also rejects fillets with more than one fillet point, which are
         // variable-radius rounds; for example three points return null.
         if (filter.EditingType == EditingType.ConstantRound
            && blendInfo.IsFillet && blendInfo.BlendRadius.NumberOfFilletPoints > 1)
         {
            return null;
         }

         // Children are collected because ignoreChildren is false.
         return CollectRounds(firstFace, roundsToBeChanged, filter, false);
      }

      /// <summary>
      /// Create a chain of fillet faces chaining the first face. Only variable radius round will be returned.
      /// </summary>
      /// <param name="firstFace">the first face</param>
      /// <param name="roundsToBeChanged">parts that is fillet now but will be changed to
      /// variable radius round or a corner round</param>
      /// <param name="filter">some things you want to know about the chain</param>
      /// <returns>a chain if there is on</returns>
      private static INominalBlends CollectVarEdgeRounds(INominalFace firstFace, IDictionary<INominalFace, BlendType> roundsToBeChanged, FilletSearchHelper filter)
      {
         IFilletInfo blendInfo = FilletFace.GetFilletInfo(firstFace.ModelerFace);
         // Same rejection test as for edge rounds, but variable-radius fillets are accepted
         // whatever the editing type.
         if (!blendInfo.IsFillet ||
            blendInfo.BlendRadius.NumberOfFilletPoints <= 1 &&
              Math.Abs(blendInfo.BlendRadius.SignedRadius) <= Accuracy.DoubleAccuracy)
         {
            return null; // the face is not what we are looking for
         }

         // Starts a variable-round walk without ignoring children.
         return CollectVarRounds(firstFace, roundsToBeChanged, filter, false);
      }

      /// <summary>
      /// Create a chain of fillet faces likewise the given first face. All input must be fillets
      /// </summary>
      public static INominalBlends CollectFullRounds(INominalFace firstFace, bool maintainThickness)
      {
         // Only full-round faces start this kind of chain.
         if (!FilletFace.GetFilletInfo(firstFace.ModelerFace).IsFullRound)
         {
            return null;
         }

         // Uses the overload that builds its own filter, so no caller filter such as roll-on
         // inclusion applies.
         return CollectRounds(firstFace, null, maintainThickness, false);
      }

      public static INominalBlends CollectRounds(INominalFace nomFace, IDictionary<INominalFace, BlendType> roundsToBeChanged, bool maintainThickness, bool ignoreChildren)
      {
         // The constructed filter searches fillets only, with constant-round editing and the given
         // maintain-thickness flag.
         FilletSearchHelper filter = new FilletSearchHelper(
            true, null, FilletSearchType.OnlyFillet, maintainThickness, EditingType.ConstantRound);

         return CollectRounds(nomFace, roundsToBeChanged, filter, ignoreChildren);
      }

      /// <summary>
      /// Create a chain of fillet faces likewise the given first face. All input must be fillets
      /// </summary>
      public static INominalBlends CollectRounds(INominalFace nomFace, IDictionary<INominalFace, BlendType> roundsToBeChanged, FilletSearchHelper filter, bool ignoreChildren)
      {
         // Without thickness maintenance no offset partner is sought and the face is chained
         // directly.
         if (!filter.MaintainThickness)
         {
            return CollectRounds(null, nomFace, roundsToBeChanged, ignoreChildren, filter);
         }

         INominalFace offsetedFace = null;
         // The first related face that is a fillet or full round becomes the offset partner; other
         // related faces are ignored.
         ICollection<IOffsetRelationship> relations = OffsetRelationshipHelper.FindRelationships(nomFace, null);

         if (relations != null && relations.Count > 0)
         {
            foreach (IOffsetRelationship relation in relations)
            {
               offsetedFace = ReferenceEquals(relation.FirstFace, nomFace) ? relation.SecondFace : relation.FirstFace;
               if (Fillet3DHelper.IsFilletFace(offsetedFace, FilletSearchType.FilletAndFullRound))
               {
                  break;
               }
               else
               {
                  offsetedFace = null;
               }
            }
         }

         // bigger names the face that heads the upper chain; offsetedFace ends up as the face
         // chained first.
         INominalFace bigger = null;
         if (offsetedFace != null)
         {
            // A start face that is neither fillet nor full round yields no chain at all.
            IFilletInfo firstFilletInfo = FilletFace.GetFilletInfo(nomFace.ModelerFace);
            if (!firstFilletInfo.IsFillet && !firstFilletInfo.IsFullRound)
            {
               return null;
            }

            double firstRadius = firstFilletInfo.BlendRadius.SignedRadius;

            IFilletInfo secondFilletInfo = FilletFace.GetFilletInfo(offsetedFace.ModelerFace);
            if (!secondFilletInfo.IsFillet && !secondFilletInfo.IsFullRound)
            {
               offsetedFace = null;
            }
            else
            {
               bigger = nomFace;
               double secondRadius = secondFilletInfo.BlendRadius.SignedRadius;
               // Pairing needs opposite radius signs with the positive radius larger in magnitude,
               // and the positive face becomes bigger. For example, radii -3 and 5 make the
               // partner bigger, while 5 and -3 keep the start face bigger.
               if (firstRadius < 0 && -firstRadius < secondRadius)
               {
                  bigger = offsetedFace;
                  offsetedFace = nomFace;
               }
               else if (secondRadius >= 0 || -secondRadius >= firstRadius)
               {
                  // Equal signs, or a negative radius at least as large in magnitude as the
                  // positive one, drop the pairing; for example 3 and -5 fall back to a plain
                  // chain.
                  offsetedFace = null;
               }
            }
         }

         if (bigger != null && offsetedFace != null)
         {
            // The offset chain is walked first, without a filter, so roll-on inclusion from the
            // caller does not apply.
            INominalBlends chain = CollectRounds(null, offsetedFace, roundsToBeChanged, ignoreChildren, null);
            if (chain != null && !chain.Contains(bigger))
            {
               // When the lower chain has not already reached the bigger face, the bigger face's
               // chain is walked with the lower chain as its parent.
               INominalBlends upperChain = CollectRounds(chain, bigger, roundsToBeChanged, ignoreChildren, null);
               if (upperChain != null)
               {
                  // Both chains are flagged as offset chains and the lower one is returned, with
                  // the upper one nested under it.
                  upperChain.IsOffsetChain = true;
                  chain.IsOffsetChain = true;
                  return chain;
               }
            }
         }

         // Unpaired faces, or a pairing that did not produce two chains, fall back to a plain walk
         // from the start face.
         return CollectRounds(null, nomFace, roundsToBeChanged, ignoreChildren, filter);
      }
      /// <summary>
      /// Create a chain of fillet faces likewise the given first face. All input must be
      /// variable radius round faces.
      /// </summary>
      public static INominalBlends CollectVarRounds(INominalFace nomFace, IDictionary<INominalFace, BlendType> roundsToBeChanged, FilletSearchHelper filter, bool ignoreChildren)
      {
         // Without thickness maintenance the variable-round walk starts directly, treating its
         // seed layer as the main bone.
         if (!filter.MaintainThickness)
         {
            return CollectVarRounds(null, nomFace, roundsToBeChanged, filter, ignoreChildren, true);
         }

         INominalFace offsetedFace = null;
         ICollection<IOffsetRelationship> relations = OffsetRelationshipHelper.FindRelationships(nomFace, null);

         if (relations != null && relations.Count > 0)
         {
            foreach (IOffsetRelationship relation in relations)
            {
               offsetedFace = ReferenceEquals(relation.FirstFace, nomFace) ? relation.SecondFace : relation.FirstFace;
               if (Fillet3DHelper.IsFilletFace(offsetedFace, FilletSearchType.FilletAndFullRound))
               {
                  break;
               }
               else
               {
                  offsetedFace = null;
               }
            }
         }

         // Partner selection and the bigger/offset decision follow the same radius-sign rules as
         // the constant-round version above.
         INominalFace bigger = null;
         if (offsetedFace != null)
         {
            IFilletInfo firstFilletInfo = FilletFace.GetFilletInfo(nomFace.ModelerFace);
            if (!firstFilletInfo.IsFillet && !firstFilletInfo.IsFullRound)
            {
               return null;
            }

            double firstRadius = firstFilletInfo.BlendRadius.SignedRadius;

            IFilletInfo secondFilletInfo = FilletFace.GetFilletInfo(offsetedFace.ModelerFace);
            if (!secondFilletInfo.IsFillet && !secondFilletInfo.IsFullRound)
            {
               offsetedFace = null;
            }
            else
            {
               bigger = nomFace;
               double secondRadius = secondFilletInfo.BlendRadius.SignedRadius;
               if (firstRadius < 0 && -firstRadius < secondRadius)
               {
                  bigger = offsetedFace;
                  offsetedFace = nomFace;
               }
               else if (secondRadius >= 0 || -secondRadius >= firstRadius)
               {
                  offsetedFace = null;
               }
            }
         }

         if (bigger != null && offsetedFace != null)
         {
            // The paired offset chains are built with the constant-round walker, not with the
            // variable one.
            INominalBlends chain = CollectRounds(null, offsetedFace, roundsToBeChanged, ignoreChildren, null);
            if (chain != null && !chain.Contains(bigger))
            {
               INominalBlends upperChain = CollectRounds(chain, bigger, roundsToBeChanged, ignoreChildren, null);
               if (upperChain != null)
               {
                  upperChain.IsOffsetChain = true;
                  chain.IsOffsetChain = true;
                  return chain;
               }
            }
         }

         // The fallback uses the variable-round walk, with its main-bone rules applied to the seed
         // layer.
         return CollectVarRounds(null, nomFace, roundsToBeChanged, filter, ignoreChildren, true);
      }
      #endregion

      /// <summary>
      /// Query whether the blend changing can be set to liear for a given round face.
      /// </summary>
      /// <param name="theFace">a given face</param>
      /// <param name="roundsToBeChanged">blends whose blend type to be changed and its proporsing value</param>
      /// <returns>true if the type can be set to</returns>
      public static Boolean IsLinearFilletPossible(INominalFace theFace, IDictionary<INominalFace, BlendType> roundsToBeChanged)
      {
         // Connectors are gathered locally and used only to recognise junction edges during this
         // test.
         Set<IEvaluation> connectors = new Set<IEvaluation>();
         IFilletInfo firstInfo = FilletFace.GetFilletInfo(theFace.ModelerFace);
         // Returns false as soon as a smooth, non-junction edge leads to a fillet or full round
         // within tolerance of this face; otherwise true.
         foreach (INominalEdge edge in theFace.Edges)
         {
            IFace adajcent = theFace.ModelerFace.GetAdjacentFace(edge.ModelerEdge);
            // Boundary edges and planar neighbours never block the change.
            if (adajcent == null || adajcent.SurfaceType == SurfaceType.Plane)
            {
               continue;
            }

            // Sharp edges are skipped; only almost smooth edges, tested with AngularThreshold and
            // 5, can continue a round.
            if (!edge.ModelerEdge.IsAlmostSmooth(NominalBlends.AngularThreshold, 5))
            {
               continue;
            }

            // A junction edge where round branches meet does not block the change.
            if (IsInfectiousCrossEdge(edge, roundsToBeChanged, ref connectors))
            {
               continue;
            }

            IFilletInfo info = FilletFace.GetFilletInfo(adajcent);
            // full round, constant or variable
            if (info.IsFullRound || info.IsFillet)
            {
               // A smooth neighbour round within tolerance continues this face, so the change
               // cannot be made on this face alone.
               if (FilletFace.WithinTolerance(theFace.ModelerFace, adajcent, edge.ModelerEdge, firstInfo.IsFullRound))
               {
                  return false;
               }
            }
         }

         return true;
      }

      /// <summary>
      /// Returns the neighbouring rounds that continue the seed face over almost smooth edges
      /// within tolerance, using the same tests as IsLinearFilletPossible without the junction
      /// check.
      /// </summary>
      public static IList<INominalFace> GetSideBoneFaces(INominalFace seedFace)
      {
         IList<INominalFace> boneFaces = new List<INominalFace>();
         IFilletInfo firstInfo = FilletFace.GetFilletInfo(seedFace.ModelerFace);

         foreach (INominalEdge edge in seedFace.Edges)
         {
            IFace adajcent = seedFace.ModelerFace.GetAdjacentFace(edge.ModelerEdge);
            // The design face is looked up before the null and plane checks and is only used when
            // the neighbour qualifies.
            INominalFace adajcentNominal = seedFace.Parent.Form.GetDesignFace(adajcent);
            if (adajcent == null || adajcent.SurfaceType == SurfaceType.Plane)
            {
               continue;
            }

            if (!edge.ModelerEdge.IsAlmostSmooth(NominalBlends.AngularThreshold, 5))
            {
               continue;
            }

            IFilletInfo info = FilletFace.GetFilletInfo(adajcent);
            // full round, constant or variable
            if (info.IsFullRound || info.IsFillet)
            {
               // The seed's own full-round status is passed to the tolerance test.
               if (FilletFace.WithinTolerance(seedFace.ModelerFace, adajcent, edge.ModelerEdge, firstInfo.IsFullRound))
               {
                  boneFaces.Add(adajcentNominal);
               }
            }
         }

         return boneFaces;
      }

      /// <summary>
      /// Breadth-first walk that builds a fillet or full-round chain for variable-radius editing.
      /// mainBone restricts the seed layer to faces named in roundsToBeChanged unless the radius is
      /// linear.
      /// </summary>
      private static INominalBlends CollectVarRounds(INominalBlends parent, INominalFace firstFace,
         IDictionary<INominalFace, BlendType> roundsToBeChanged, FilletSearchHelper filter,
         bool ignoreChildren, bool mainBone)
      {
         // Junction edges and corner faces met during the walk; when any were found they are
         // turned into branch labels at the end.
         Set<IEvaluation> connectors = new Set<IEvaluation>();

         IFilletInfo blendInfo = FilletFace.GetFilletInfo(firstFace.ModelerFace);
         if (!blendInfo.IsFullRound && !blendInfo.IsFillet)
         {
            return null; // the face is not what we are looking for
         }

         // A full round is chained from its master face, so every piece of it maps to one start.
         if (blendInfo.IsFullRound)
         {
            firstFace = firstFace.GetMaster<INominalFace>();
         }

         // The chain kind follows the start face: a fillet chain for fillets, a full-round chain
         // otherwise.
         INominalBlends chain = null;
         if (blendInfo.IsFillet)
         {
            chain = new NominalFilletChain(parent, firstFace);
         }
         else
         {
            chain = new NominalFullRoundChain(parent, firstFace);
         }

         // Only a top-level chain takes the linear variable-radius flag from the filter; nested
         // chains leave it untouched.
         if (parent == null)
         {
            chain.IsLinearVarRad = filter.VarRadIsLinear;
         }

         // currents is the layer being expanded and nexts collects the faces for the next layer.
         Set<INominalFace> currents = new Set<INominalFace>();
         currents.Add(firstFace);
         Set<INominalFace> nexts = new Set<INominalFace>();
         do
         {
            // Computed once per layer before faces are added, so it is true for the whole first
            // layer of a chain nested directly under a chamfer chain.
            Boolean isOnlyCornerChamfer = parent is NominalChamferChain && chain.AllFaces.Count == 1;
            foreach (INominalFace currentFace in currents)
            {
               // Edges shared with the same neighbour that are tiny compared with their longest
               // common edge are skipped after that neighbour's first edge has been handled.
               Set<IEdge> skipEdges = new Set<IEdge>();
               blendInfo = FilletFace.GetFilletInfo(currentFace.ModelerFace);

               foreach (INominalEdge edge in currentFace.Edges)
               {
                  if (skipEdges.Contains(edge.ModelerEdge))
                  {
                     continue;
                  }

                  IFace adajcent = currentFace.ModelerFace.GetAdjacentFace(edge.ModelerEdge);
                  // Boundary edges and planar neighbours end the walk on that side.
                  if (adajcent == null || adajcent.SurfaceType == SurfaceType.Plane)
                  {
                     continue;
                  }
                  INominalFace neighbor = currentFace.Parent.Form.GetDesignFace(adajcent);
                  // Faces already in this chain or in any parent chain are not taken again, which
                  // keeps nested walks from looping back.
                  if (neighbor == null || chain.Contains(neighbor) || chain.ThisOrParentContains(neighbor))
                  {
                     continue;
                  }

                  // An almost smooth edge, tested with AngularThreshold and 5, continues a round;
                  // a sharp one may lead to a chamfer child or a junction.
                  Boolean isSorth = edge.ModelerEdge.IsAlmostSmooth(NominalBlends.AngularThreshold, 5);
                  if (!isSorth)
                  {
                     // A chamfer met across a sharp edge is collected as a child chain and the
                     // edge is done.
                     if (!ignoreChildren && TryCollectChamferChild(currentFace, edge, chain))
                     {
                        continue;
                     }
                     // Outside the corner-chamfer case, a sharp edge is followed only when it is a
                     // junction; otherwise it ends the walk. In the corner-chamfer case the edge
                     // falls through to the smooth-edge handling.
                     if (!isOnlyCornerChamfer)
                     {
                        if (IsInfectiousCrossEdge(edge, roundsToBeChanged, ref connectors))
                        {
                           chain.AddFace(neighbor);
                           nexts.Add(neighbor);
                        }
                        continue;
                     }
                  }

                  // Marks tiny duplicate common edges with this neighbour so they are not
                  // processed again.
                  SkipShortEdges(currentFace, neighbor, ref skipEdges);

                  // A junction edge pulls the neighbour into the chain as a branch.
                  if (IsInfectiousCrossEdge(edge, roundsToBeChanged, ref connectors))
                  {
                     // In the main bone, a branch is added only for a linear radius or when the
                     // neighbour is listed in roundsToBeChanged; later layers add every branch.
                     if (mainBone)
                     {
                        if (filter.VarRadIsLinear)
                        {
                           chain.AddFace(neighbor);
                           nexts.Add(neighbor);
                        }
                        else
                        {
                           // Listing is checked by reference on the keys; a null dictionary is not
                           // substituted on this path.
                           Boolean found = false;
                           foreach (KeyValuePair<INominalFace, BlendType> pair in roundsToBeChanged)
                           {
                              if (ReferenceEquals(pair.Key, neighbor))
                              {
                                 found = true;
                                 break;
                              }
                           }
                           if (found)
                           {
                              chain.AddFace(neighbor);
                              nexts.Add(neighbor);
                           }
                        }
                     }
                     else
                     {
                        chain.AddFace(neighbor);
                        nexts.Add(neighbor);
                     }
                     continue;
                  }

                  // Non-junction neighbours are examined by their fillet info.
                  IFilletInfo info = FilletFace.GetFilletInfo(adajcent);
                  // full round, constant or variable
                  if (info.IsFullRound || info.IsFillet)
                  {
                     // Within tolerance means the neighbour continues this round, as decided for
                     // the current face's full-round status.
                     if (FilletFace.WithinTolerance(currentFace.ModelerFace, adajcent, edge.ModelerEdge, blendInfo.IsFullRound))
                     {
                        // we only pick the exactly the same type of faces. The user can then increase or decrease the radius
                        // a round face in the bone chain will not be added to the firsFace
                        if (info.IsFillet == blendInfo.IsFillet)
                        {
                           // In the main bone a matching neighbour joins only when listed in
                           // roundsToBeChanged, and it is not queued, so the walk does not spread
                           // from it.
                           if (mainBone)
                           {
                              // A missing dictionary is treated as empty, so no neighbour is
                              // listed.
                              Boolean found = false;
                              foreach (KeyValuePair<INominalFace, BlendType> pair in roundsToBeChanged ?? new Dictionary<INominalFace, BlendType>())
                              {
                                 if (ReferenceEquals(pair.Key, neighbor))
                                 {
                                    found = true;
                                    break;
                                 }
                              }
                              if (found)
                              {
                                 chain.AddFace(neighbor);
                              }
                           }
                           else
                           {
                              // Outside the main bone each matching neighbour joins, but the walk
                              // continues only from non-corner, variable-radius faces.
                              chain.AddFace(neighbor);
                              if (!info.IsCorner && !info.BlendRadius.IsConstant)
                              {
                                 nexts.Add(neighbor);
                              }
                           }
                        }
                     }
                     // a roll-on fillet
                     else if (isSorth && !ignoreChildren)
                     {
                        // A round that is not within tolerance across a smooth edge is a roll-on;
                        // spherical neighbours are never taken as roll-ons here.
                        if (adajcent.SurfaceType != SurfaceType.Sphere)
                        {
                           // bigger is the UV box of the edge's fin on the current face; smaller
                           // is the UV box of the whole face.
                           BoxUV bigger = EdgeHelper.GetFin(edge.ModelerEdge, currentFace.ModelerFace).BoxUV;
                           BoxUV smaller = ((ITrimmedSurface)currentFace.ModelerFace).BoxUV;

                           // The fin must cover more than a quarter of the face's span across the
                           // round's direction. For example, with a face U span of 8 and a fin U
                           // span of 3, 3 is greater than 2, so the roll-on is taken.
                           if (blendInfo.IsAlongV && bigger.IntervalU.Span > smaller.IntervalU.Span / 4
                              || blendInfo.IsAlongU && bigger.IntervalV.Span > smaller.IntervalV.Span / 4)
                           {
                              // Along a circular edge, the roll-on is collected only for a linear
                              // radius or when the neighbour is listed in roundsToBeChanged; other
                              // edges always collect it.
                              if (edge.ModelerEdge.GetCurve<ICircle>() != null)
                              {
                                 // The nested walk is built with this chain as parent and mainBone
                                 // false; its return value is not kept here.
                                 if (filter.VarRadIsLinear)
                                 {
                                    CollectVarRounds(chain, neighbor, roundsToBeChanged, filter, ignoreChildren, false);
                                 }
                                 else
                                 {
                                    foreach (KeyValuePair<INominalFace, BlendType> pair in roundsToBeChanged)
                                    {
                                       if (ReferenceEquals(pair.Key, neighbor))
                                       {
                                          CollectVarRounds(chain, neighbor, roundsToBeChanged, filter, ignoreChildren, false);
                                          break;
                                       }
                                    }
                                 }
                              }
                              else
                              {
                                 CollectVarRounds(chain, neighbor, roundsToBeChanged, filter, ignoreChildren, false);
                              }
                           }
                        }
                     }
                  }
               }
            }

            // Once any layer queues faces, mainBone is cleared for all later layers.
            if (nexts.Count > 0)
            {
               mainBone = false;
            }
            currents = nexts;
            nexts = new Set<INominalFace>();
         }
         while (currents.Count > 0);

         // Branch labelling applies only to fillet chains with recorded junctions.
         if (connectors.Count > 0 && chain is NominalFilletChain)
         {
            ICollection<INominalFace> designated = roundsToBeChanged == null ? null : roundsToBeChanged.Keys;
            LabelBranchs(chain as NominalFilletChain, connectors, designated);
         }

         return chain;
      }

      /// <summary>
      /// Breadth-first walk for constant-radius editing; it differs from the variable walk in how
      /// junction edges, matching neighbours and roll-ons are handled.
      /// </summary>
      private static INominalBlends CollectRounds(INominalBlends parent, INominalFace firstFace,
         IDictionary<INominalFace, BlendType> roundsToBeChanged, bool ignoreChildren, FilletSearchHelper filter = null)
      {
         // Junction edges and corner faces met during the walk feed LabelBranchs at the end.
         Set<IEvaluation> connectors = new Set<IEvaluation>();

         IFilletInfo blendInfo = FilletFace.GetFilletInfo(firstFace.ModelerFace);
         if (!blendInfo.IsFullRound && !blendInfo.IsFillet)
         {
            return null; // the face is not what we are looking for
         }

         // A full round is chained from its master face.
         if (blendInfo.IsFullRound)
         {
            firstFace = firstFace.GetMaster<INominalFace>();
         }

         INominalBlends chain = null;
         if (blendInfo.IsFillet)
         {
            chain = new NominalFilletChain(parent, firstFace);
         }
         else
         {
            chain = new NominalFullRoundChain(parent, firstFace);
         }

         // currents holds the layer being expanded and nexts the faces queued for the next layer.
         Set<INominalFace> currents = new Set<INominalFace>();
         currents.Add(firstFace);
         Set<INominalFace> nexts = new Set<INominalFace>();
         do
         {
            // Computed once per layer, so it only matters for the first layer of a chain nested
            // under a chamfer chain.
            Boolean isOnlyCornerChamfer = parent is NominalChamferChain && chain.AllFaces.Count == 1;
            foreach (INominalFace currentFace in currents)
            {
               Set<IEdge> skipEdges = new Set<IEdge>();
               blendInfo = FilletFace.GetFilletInfo(currentFace.ModelerFace);

               foreach (INominalEdge edge in currentFace.Edges)
               {
                  if (skipEdges.Contains(edge.ModelerEdge))
                  {
                     continue;
                  }

                  IFace adajcent = currentFace.ModelerFace.GetAdjacentFace(edge.ModelerEdge);
                  if (adajcent == null || adajcent.SurfaceType == SurfaceType.Plane)
                  {
                     continue;
                  }
                  INominalFace neighbor = currentFace.Parent.Form.GetDesignFace(adajcent);
                  if (neighbor == null || chain.Contains(neighbor) || chain.ThisOrParentContains(neighbor))
                  {
                     continue;
                  }

                  // Sharp edges lead only to chamfer children or junctions, as in the variable
                  // walk.
                  Boolean isSorth = edge.ModelerEdge.IsAlmostSmooth(NominalBlends.AngularThreshold, 5);
                  if (!isSorth)
                  {
                     if (!ignoreChildren && TryCollectChamferChild(currentFace, edge, chain))
                     {
                        continue;
                     }
                     if (!isOnlyCornerChamfer)
                     {
                        if (IsInfectiousCrossEdge(edge, roundsToBeChanged, ref connectors))
                        {
                           chain.AddFace(neighbor);
                           nexts.Add(neighbor);
                        }
                        continue;
                     }
                  }

                  // Tiny extra common edges with this neighbour are skipped after this one.
                  SkipShortEdges(currentFace, neighbor, ref skipEdges);

                  // Junction edges continue the chain into the branch.
                  if (IsInfectiousCrossEdge(edge, roundsToBeChanged, ref connectors))
                  {
                     {
                        // only this specific fillet is changing, continuing the same type of fillet does not add anything
                        if (!IncubatorOptions.NewConstantRound || parent == null)
                        {
                           // When IncubatorOptions.NewConstantRound is set, nested chains do not
                           // cross junctions; top-level chains always do.
                           chain.AddFace(neighbor);
                           nexts.Add(neighbor);
                        }
                     }
                     continue;
                  }

                  IFilletInfo info = FilletFace.GetFilletInfo(adajcent);
                  // full round, constant or variable
                  if (info.IsFullRound || info.IsFillet)
                  {
                     // A neighbour within tolerance and of the same kind continues this chain.
                     if (FilletFace.WithinTolerance(currentFace.ModelerFace, adajcent, edge.ModelerEdge, blendInfo.IsFullRound))
                     {
                        // we only pick the exactly the same type of faces. The user can then increase or decrease the radius
                        if (info.IsFillet == blendInfo.IsFillet)
                        {
                           chain.AddFace(neighbor);
                           // Corners are included but not queued, so the walk stops at them.
                           if (!info.IsCorner)
                           {
                              nexts.Add(neighbor);
                           }
                        }
                     }
                     // a rolled-on fillet
                     else if (isSorth && !ignoreChildren)
                     {
                        // Roll-ons onto spheres are taken only when the filter asks for roll-ons
                        // and the edge is not a cross-section edge; other surfaces always qualify
                        // for the span test.
                        if (adajcent.SurfaceType != SurfaceType.Sphere ||
                           (filter != null && filter.IncludeRollOns && !Fillet3DHelper.IsCrossSectionEdge(edge)))
                        {
                           // Fin UV box versus face UV box, compared across the round's direction
                           // as in the variable walk.
                           BoxUV bigger = EdgeHelper.GetFin(edge.ModelerEdge, currentFace.ModelerFace).BoxUV;
                           BoxUV smaller = ((ITrimmedSurface)currentFace.ModelerFace).BoxUV;

                           // More than a quarter of the face's span qualifies the roll-on;
                           // IncludeRollOns accepts it even when the span is shorter.
                           if (blendInfo.IsAlongV && bigger.IntervalU.Span > smaller.IntervalU.Span / 4
                              || blendInfo.IsAlongU && bigger.IntervalV.Span > smaller.IntervalV.Span / 4)
                           {
                              // Nested walks get no filter, so roll-on inclusion applies only one
                              // level deep.
                              CollectRounds(chain, neighbor, roundsToBeChanged, ignoreChildren, null);
                           }
                           else if (filter != null && filter.IncludeRollOns)
                           {
                              CollectRounds(chain, neighbor, roundsToBeChanged, ignoreChildren, null);
                           }
                        }
                     }
                  }
               }
            }

            // The walk ends when a layer queues no new face.
            currents = nexts;
            nexts = new Set<INominalFace>();
         }
         while (currents.Count > 0);

         // Branch labelling applies only to fillet chains with recorded junctions.
         if (connectors.Count > 0 && chain is NominalFilletChain)
         {
            ICollection<INominalFace> designated = roundsToBeChanged == null ? null : roundsToBeChanged.Keys;
            LabelBranchs(chain as NominalFilletChain, connectors, designated);
         }

         return chain;
      }

      /// <summary>
      /// Returns true, after collecting a chamfer child chain under the round chain, when a chamfer
      /// across the edge falls away from the round or rises at an angle above 10.
      /// </summary>
      private static Boolean TryCollectChamferChild(INominalFace roundFace, INominalEdge edge, INominalBlends parentRoundChain)
      {
         // Only a face with chamfer info across the edge can be a child.
         INominalFace chamferFace = NominalFaceHelper.GetAdjacentFace(roundFace, edge);
         if (Chamfer3DHelper.GetChamferInfo(chamferFace) == null)
         {
            return false;
         }
         IFilletInfo info = FilletFace.GetFilletInfo(roundFace.ModelerFace);
         // The slope is measured on the round's own fin of the edge, along the round's direction.
         IFin fin = EdgeHelper.GetFin(edge.ModelerEdge, roundFace.ModelerFace);
         double angle = 0;
         FinSlopeStatus status = FinHelper.DoGetFinSlope(fin, info.IsAlongU, out angle);
         // A falling fin, or a rising one with an angle above 10, counts as a child; a flatter
         // rise is left to the caller.
         if (status == FinSlopeStatus.Falling || (status == FinSlopeStatus.Rising && angle > 10))
         {
            // The chamfer walk ignores children, so a child chamfer collects no further nested
            // chains.
            CollectChamfers(parentRoundChain, chamferFace, true);
            return true;
         }
         return false;
      }

      /// <summary>
      /// Adds to skipEdges every common edge of the two faces shorter than 1% of their longest
      /// common edge.
      /// </summary>
      private static void SkipShortEdges(INominalFace nomFace1, INominalFace nomFace2, ref Set<IEdge> skipEdges)
      {
         IDictionary<IEdge, Double> lengths = new Dictionary<IEdge, double>();
         Double maxLength = 0;
         // Edge lengths are recorded so the ratio can be formed once the maximum is known.
         foreach (INominalEdge edge in ConnectivityHelper.GetCommonEdges(nomFace1, nomFace2))
         {
            Double length = edge.ModelerEdge.Length;
            lengths[edge.ModelerEdge] = length;
            maxLength = Math.Max(maxLength, length);
         }

         foreach (IEdge edge in lengths.Keys)
         {
            // For example, common edges of lengths 50 and 0.3 give 0.3/50 = 0.006, below 0.01, so
            // the short edge is skipped. When every length is zero the ratio is NaN and no edge is
            // skipped.
            if (lengths[edge] / maxLength < 0.01)
            {
               skipEdges.Add(edge);
            }
         }
      }

      /// <summary>
      /// Decides whether an edge is a junction where fillet branches must be edited together; a
      /// junction edge or corner face is recorded in connectors, and later calls on it answer true
      /// at once.
      /// </summary>
      private static Boolean IsInfectiousCrossEdge(INominalEdge nomEdge, IDictionary<INominalFace, BlendType> filletWillBeChanged, ref Set<IEvaluation> connectors)
      {
         // Only a live edge between exactly two faces is considered.
         if (nomEdge == null || nomEdge.IsDeleted || nomEdge.Faces.Count != 2)
         {
            // huge assumptions
            return false;
         }

         // Junctions are recorded on the master edge, so every copy of an edge maps to one
         // connector.
         nomEdge = nomEdge.GetMaster<INominalEdge>();
         if (connectors.Contains(nomEdge))
         {
            return true;
         }
         IEdge modelerEdge = nomEdge.ModelerEdge;
         // Seam edges join a face to itself and are never junctions.
         if (modelerEdge.IsSeam)
         {
            return false;
         }

         List<INominalFace> twoFaces = new List<INominalFace>(nomEdge.Faces);
         IFilletInfo blendInfo01 = FilletFace.GetFilletInfo(twoFaces[0].ModelerFace);
         IFilletInfo blendInfo02 = FilletFace.GetFilletInfo(twoFaces[1].ModelerFace);

         // Both faces must be fillets; chamfers and full rounds never form junctions here.
         if (!blendInfo01.IsFillet || !blendInfo02.IsFillet)
         {
            return false;
         }

         // An edge of a corner face already recorded as a connector is a junction too.
         foreach (IEvaluation lastEvaluation in connectors)
         {
            INominalFace lastFace = lastEvaluation as INominalFace;
            if (lastFace != null && lastFace.Edges.Contains(nomEdge))
            {
               return true;
            }
         }

         // A face counts as a corner when its fillet info says so or its modeler face's text
         // contains "VertexBlend".
         Boolean isCorner01 = ((Boolean)blendInfo01.IsCorner || ((IDesignFace)twoFaces[0]).ModelerFace.ToString().Contains("VertexBlend"));
         Boolean isCorner02 = blendInfo02.IsCorner || ((IDesignFace)twoFaces[1]).ModelerFace.ToString().Contains("VertexBlend");
         // Two corner faces meeting are not treated as a junction.
         if (isCorner01 && isCorner02)
         {
            return false;
         }

         Boolean isThreeChainJoint = false;
         // Two fillets sharing more than one edge form a junction only at a three-chain joint.
         ICollection<INominalEdge> commenEgdes = ConnectivityHelper.GetCommonEdges(twoFaces[0], twoFaces[1]);

         if (commenEgdes.Count != 1)
         {
            // With several common edges, a corner on either side or no common edge at all rules
            // out a junction.
            if ((isCorner01 || isCorner02) || commenEgdes.Count == 0)
            {
               return false;
            }

            foreach (IList<INominalEdge> uninterrupted in ConnectivityHelper.GetConnectedEdgeGroups(commenEgdes))
            {
               if (uninterrupted.Contains(nomEdge))
               {
                  // The edge must form a connected run of its own among the common edges; a longer
                  // run means the faces simply continue each other.
                  if (uninterrupted.Count != 1)
                  {
                     return false;
                  }
                  isThreeChainJoint = true;
                  break;
               }
            }
            if (!isThreeChainJoint)
            {
               return false;
            }
         }

         // Pending blend type changes are re-keyed by master face so the lookups below match the
         // master faces of the edge.
         IDictionary<INominalFace, BlendType> allWillBeChanged = new Dictionary<INominalFace, BlendType>();
         if (filletWillBeChanged != null)
         {
            foreach (KeyValuePair<INominalFace, BlendType> pair in filletWillBeChanged)
            {
               INominalFace designFace = pair.Key.GetMaster<INominalFace>();
               if (designFace != null)
               {
                  allWillBeChanged[designFace] = pair.Value;
               }
            }
         }

         Boolean isSmooth = modelerEdge.IsSmooth;
         // Beside a corner only a smooth edge qualifies, and the corner face itself then decides.
         if(isCorner01)
         {
            if (!isSmooth)
            {
               return false;
            }

            return IsInfectiousCorner(twoFaces[0], allWillBeChanged, ref connectors);
         }
         else if (isCorner02)
         {
            if (!isSmooth)
            {
               return false;
            }

            return IsInfectiousCorner(twoFaces[1], allWillBeChanged, ref connectors);
         }

         // Between two non-corner fillets a smooth edge is a continuation, so only a sharp edge
         // can be a junction.
         if (isSmooth)
         {
            return false;
         }

         // Each side's type is its current constancy unless a pending change overrides it.
         BlendType type01 = blendInfo01.BlendRadius.IsConstant ? BlendType.ConstantRadiusFilletBlend : BlendType.VariableRadiusEdgeBlend;
         if (allWillBeChanged.ContainsKey(twoFaces[0]))
         {
            allWillBeChanged.TryGetValue(twoFaces[0], out type01);
         }
         BlendType type02 = blendInfo02.BlendRadius.IsConstant ? BlendType.ConstantRadiusFilletBlend : BlendType.VariableRadiusEdgeBlend;
         if (allWillBeChanged.ContainsKey(twoFaces[1]))
         {
            allWillBeChanged.TryGetValue(twoFaces[1], out type02);
         }

         // The edge was checked to have exactly two faces; the fin indices below assume two fins.
         IList<IFin> fins = new List<IFin>(modelerEdge.Fins);

         // Two constant sides require a closed three-chain joint, equal radii within 0.005, and at
         // least one fin crossing the fillet.
         if (type01 == BlendType.ConstantRadiusFilletBlend && type02 == BlendType.ConstantRadiusFilletBlend)
         {
            if (!isThreeChainJoint || !IsBranchsClosed(nomEdge))
            {
               return false;
            }

            if (!blendInfo01.BlendRadius.IsConstant || !blendInfo02.BlendRadius.IsConstant ||
               !blendInfo01.BlendRadius.SignedRadius.WithinTolerance(
               blendInfo02.BlendRadius.SignedRadius, 0.005))
            {
               return false;
            }

            // Cross-fin tests on both sides use the arguments 1 and 0.1.
            Boolean is0 = FilletFace.IsFilletCrossFin(fins[0], 1, 0.1);
            Boolean is1 = FilletFace.IsFilletCrossFin(fins[1], 1, 0.1);
            if (!is0 && !is1)
            {
               return false;
            }

            // A side that is not a cross fin must be an end fin, tested with 3; when both are
            // cross fins no further test runs.
            if (!is0)
            {
               double distance;

               if (!FilletFace.IsFilletEndFin(fins[0], 3, out distance))
               {
                  return false;
               }
            }
            else if (!is1)
            {
               double distance;

               if (!FilletFace.IsFilletEndFin(fins[1], 3, out distance))
               {
                  return false;
               }
            }
         }
         else
         {
            // If either side is variable, both fins must be cross fins.
            if (!FilletFace.IsFilletCrossFin(fins[0], 1, 0.1) || !FilletFace.IsFilletCrossFin(fins[1], 1, 0.1))
            {
               return false;
            }
         }

         // The master edge is recorded so repeated queries return true early.
         connectors.Add(nomEdge);

         return true;
      }

      #region new variable round


      /// <summary>
      /// Four branchs meet at the edge.
      /// all the edge fin angle double should NOT be accuracy.halfPi
      /// for all the 4-loop faces, they must have the same fp radius on the edge
      /// for all the 4-loop faces, the negative directions must go outside or all inside
      /// </summary>
      /// <param name="suspendingEdge"></param>
      private static Boolean IsBranchsClosed(INominalEdge suspendingEdge)
      {
         // Walks two fins along each side of the edge to see whether the surrounding loops meet at
         // the same edge.
         List<IFin> fins = new List<IFin>(suspendingEdge.ModelerEdge.Fins);

         // The edge two steps after the first fin must equal the edge two steps before the second
         // fin, or the same with the fins swapped.
         IEdge next0 = fins[0].Next.Next.Edge;
         if (ReferenceEquals(next0, fins[1].Previous.Previous.Edge))
         {
            return true;
         }
         IEdge next1 = fins[1].Next.Next.Edge;
         if (ReferenceEquals(next1, fins[0].Previous.Previous.Edge))
         {
            return true;
         }
         // Loops that do not meet this way mean the branches around the edge are not closed.
         return false;
      }

      /// <summary>
      /// Decides whether a corner face is a junction: every neighbour must be a fillet crossing it
      /// through one edge, and the corner is rejected when all neighbours share one constant
      /// radius.
      /// </summary>
      private static Boolean IsInfectiousCorner(INominalFace cornerFace, IDictionary<INominalFace, BlendType> filletWillBeChanged, ref Set<IEvaluation> connectors)
      {
         // A corner already recorded answers true without rechecking.
         if (connectors.Contains(cornerFace))
         {
            return true;
         }

         // Becomes false once a neighbour is, or will be, variable radius. The running radius uses
         // -1 as a flag meaning a variable or mismatched neighbour was seen.
         Boolean mostlyConstantRadius = true;
         // adds
         Double radius = 0;
         // all neighbors
         foreach (INominalFace neighbor in cornerFace.AdjacentFaces)
         {
            IFilletInfo blendInfo = FilletFace.GetFilletInfo(neighbor.ModelerFace);

            // A neighbour that is not a fillet means the corner is not a fillet junction.
            if (blendInfo == null || !blendInfo.IsFillet)
            {
               return false;
            }

            // Each neighbour must share exactly one edge with the corner.
            ICollection<INominalEdge> edges = ConnectivityHelper.GetCommonEdges(neighbor, cornerFace);
            if (edges.Count != 1)
            {
               return false;
            }

            // The neighbour's fin on that edge must cross the fillet, tested with 1 and 0.1.
            if (!FilletFace.IsFilletCrossFin(EdgeHelper.GetFin(edges.GetFirstMember().ModelerEdge, neighbor.ModelerFace), 1, 0.1))
            {
               return false;
            }

            // A pending type change overrides the neighbour's current constancy.
            BlendType type = blendInfo.BlendRadius.IsConstant ? BlendType.ConstantRadiusFilletBlend : BlendType.VariableRadiusEdgeBlend;
            if (filletWillBeChanged.ContainsKey(neighbor))
            {
               filletWillBeChanged.TryGetValue(neighbor, out type);
            }

            // A variable neighbour sets the flag that bars the rejection below.
            if (type == BlendType.VariableRadiusEdgeBlend)
            {
               mostlyConstantRadius = false;
               radius = -1;
            }

            // Constant radii are compared while no mismatch has been flagged, using absolute
            // values so signs are ignored.
            if (radius > -0.1 && blendInfo.BlendRadius.IsConstant)
            {
               Double thisRadius = Math.Abs(blendInfo.BlendRadius.SignedRadius);
               if (radius == 0)
               {
                  radius = thisRadius;
               }
               else if (radius.WithinTolerance(thisRadius, 0.01))
               {
                  // Close radii are averaged into the running value; for example 2 and a matching
                  // neighbour of 2.004 give 2.002.
                  radius = (radius + thisRadius) * 0.5;
               }
               else
               {
                  // A clearly different radius flags a mismatch. For example, neighbours of 2 and
                  // 3 give -1, and the corner becomes a junction.
                  radius = -1;
               }
            }
         }

         // variable radius, not ignore, constant, not the same
         if (mostlyConstantRadius && radius > 0)
         {
            // Neighbours that are all constant with one shared radius, such as 2, 2 and 2, form a
            // plain corner that is not a junction.
            return false;
         }

         connectors.Add(cornerFace);

         return true;
      }


      /// <summary>
      /// Turns the recorded junctions into branch fillet points on the chain, then labels each face
      /// as separate or as fixed constant radius.
      /// </summary>
      private static void LabelBranchs(NominalFilletChain chain, Set<IEvaluation> connectors, ICollection<INominalFace> roundsToBeChanged)
      {
         MultiValueDictionary<INominalFace, IFilletPoint> brachFaceToPoints = null;

         // Builds a map from each branch face to its fillet points.
         GetBlendInfo(connectors, out brachFaceToPoints);

         // No branch points means there is nothing to label.
         if (brachFaceToPoints.KeyCount == 0)
         {
            return;
         }

         chain.SetBranches(brachFaceToPoints);

         // label the proportions
         ICollection<INominalFace> roundToChanged = roundsToBeChanged != null ?
            roundsToBeChanged.GetMasters<INominalFace>() : EmptyList<INominalFace>.Default;
         // Faces pending a type change are labelled separate; unchanged constant faces keep their
         // radius fixed; unchanged variable faces are labelled separate.
         foreach (INominalFace face in chain.AllFaces)
         {
            // Pending faces are compared by their master faces.
            if (roundToChanged.Contains(face))
            {
               chain.LabelSeparateFace(face);
            }
            else
            {
               FilletFace modelerBlendFace = null;

               // Faces with no modeler fillet face get no label.
               if (FilletFace.GetFilletFace(face.ModelerFace, out modelerBlendFace) && modelerBlendFace != null)
               {
                  // fixed constant 
                  if (modelerBlendFace.IsConstant)
                  {
                     chain.LabelFixedConstant(ListHelper.Create(face), modelerBlendFace.SignedRadius);
                     continue;
                  }

                  chain.LabelSeparateFace(face);
               }
            }
         }
      }

      /// <summary>
      /// Dispatches each connector: corner faces are processed edge by edge, and other connectors
      /// are treated as edges.
      /// </summary>
      private static void GetBlendInfo(Set<IEvaluation> connectors, out MultiValueDictionary<INominalFace, IFilletPoint> brachFaceToPoints)
      {
         brachFaceToPoints = new MultiValueDictionary<INominalFace, IFilletPoint>();
         // note the radius might be negative
         foreach (var connector in connectors)
         {
            // A corner face contributes points through every one of its edges.
            INominalFace cornerFace = connector as INominalFace;
            if (cornerFace != null)
            {
               foreach (INominalEdge edge in cornerFace.Edges)
               {
                  GetBlendInfo(cornerFace, edge, ref brachFaceToPoints);
               }
               continue;
            }

            // A connector that is neither face nor edge arrives here as null.
            GetBlendInfo(connector as INominalEdge, ref brachFaceToPoints);
         }
      }

      /// <summary>
      /// Adds fillet points for the branches around a corner face and gives the points nearest the
      /// corner a common radius.
      /// </summary>
      private static Boolean GetBlendInfo(INominalFace cornerFace, INominalEdge nomEdge,
         ref MultiValueDictionary<INominalFace, IFilletPoint> brachFaceToPoints)
      {
         double radius = 0;
         // The face across the given edge supplies the constant radius, if it has one.
         INominalFace faceNearBy = NominalFaceHelper.GetAdjacentFace(cornerFace, nomEdge);
         FilletFace modelerBlendFace = null;
         FilletFace.GetFilletFace(faceNearBy.ModelerFace, out modelerBlendFace);

         // Any sharp edge on the corner stops the method with no points added; otherwise the
         // radius comes from the neighbour across the edge when it is constant.
         foreach (IEdge edge in cornerFace.ModelerFace.Edges)
         {
            if (!edge.IsSmooth)
            {
               return false;
            }
            if (radius == 0 && modelerBlendFace.IsConstant)
            {
               radius = modelerBlendFace.SignedRadius;
            }
         }

         // The corner's midpoint decides which point on each neighbour is nearest the corner.
         Point3D tipPoint = FaceGeometry.MidPoint(cornerFace.ModelerFace);

         List<IFilletPoint> selectedPoints = new List<IFilletPoint>();

         // Each neighbour with fillet points contributes copies of all of them, and the copy
         // nearest the corner is singled out.
         foreach (var neighbor in cornerFace.AdjacentFaces)
         {
            ICollection<FilletPoint> neighborPoints = null;
            if (Fillet3DHelper.GetFilletPoints(neighbor, out neighborPoints))
            {
               List<IFilletPoint> selectedOnNeighbor = new List<IFilletPoint>();
               Double distance = Double.MaxValue;
               IFilletPoint minPoint = null;
               foreach (FilletPoint point in neighborPoints)
               {
                  IFilletPoint newPoint = new FilletPoint(point.RefPoint, point.Proportion, point.SignedRadius);

                  // Distances are measured from each point's reference point to the corner
                  // midpoint.
                  Double newDistance = Point3D.GetDistanceOfTwoPoints(point.RefPoint, tipPoint);
                  if (newDistance < distance)
                  {
                     distance = newDistance;
                     minPoint = newPoint;
                  }

                  selectedOnNeighbor.Add(newPoint);
               }

               // With a known constant radius the nearest point takes it at once; otherwise it is
               // kept for averaging.
               if (radius != 0)
               {
                  minPoint.SignedRadius = radius;
               }
               else
               {
                  selectedPoints.Add(minPoint);
               }

               // Points already stored for this neighbour by an earlier connector pass their
               // radii, in order, onto the new copies before the stored entries are replaced.
               if (brachFaceToPoints.ContainsKey(neighbor))
               {
                  IList<IFilletPoint> overwritePoints = new List<IFilletPoint>(brachFaceToPoints.GetValues(neighbor));
                  for (Int32 count = 0; count < overwritePoints.Count; count++)
                  {
                     // The averaging below runs after this copy, so for nearest points the average
                     // still replaces the copied radius.
                     selectedOnNeighbor[count].SignedRadius = overwritePoints[count].SignedRadius;
                  }
                  brachFaceToPoints.RemoveKey(neighbor);
               }

               brachFaceToPoints.AddRange(neighbor, selectedOnNeighbor);
            }
            else if (ReferenceEquals(neighbor, faceNearBy) && !brachFaceToPoints.ContainsKey(neighbor))
            {
               // A neighbour without fillet points still gets points at proportions 0 and 1 with
               // its radius, but only if it is the face across the given edge and has no stored
               // points yet.
               brachFaceToPoints.Add(neighbor, new FilletPoint(neighbor.ModelerFace, modelerBlendFace.IsAlongU, 0, modelerBlendFace.SignedRadius));
               brachFaceToPoints.Add(neighbor, new FilletPoint(neighbor.ModelerFace, modelerBlendFace.IsAlongU, 1, modelerBlendFace.SignedRadius));
            }
         }

         // With no constant radius, the nearest points share their mean radius; for example radii
         // 2 and 4 both become 3.
         if (radius == 0)
         {
            foreach (IFilletPoint point in selectedPoints)
            {
               radius += point.SignedRadius;
            }

            radius /= selectedPoints.Count;

            foreach (IFilletPoint point in selectedPoints)
            {
               point.SignedRadius = radius;
            }
         }

         return true;
      }

      /// <summary>
      /// Adds fillet points for the two faces of a junction edge and gives the points nearest the
      /// edge midpoint a common radius.
      /// </summary>
      private static Boolean GetBlendInfo(INominalEdge nomEdge,
         ref MultiValueDictionary<INominalFace, IFilletPoint> brachFaceToPoints)
      {
         // The edge has two faces, since IsInfectiousCrossEdge records only such edges.
         List<INominalFace> tangentFaces = new List<INominalFace>(nomEdge.Faces);

         FilletFace modelerFilletFace01 = null;
         FilletFace modelerFilletFace02 = null;
         FilletFace.GetFilletFace(tangentFaces[0].ModelerFace, out modelerFilletFace01);
         FilletFace.GetFilletFace(tangentFaces[1].ModelerFace, out modelerFilletFace02);
         double radius = 0;
         // The first face's constant radius is preferred; the second face's is used only when the
         // first is variable.
         if (modelerFilletFace01.IsConstant)
         {
            radius = modelerFilletFace01.SignedRadius;
         }
         else if (modelerFilletFace02.IsConstant)
         {
            radius = modelerFilletFace02.SignedRadius;
         }

         // The edge's midpoint decides which point on each face is nearest the junction.
         Point3D middlePoint = ((ITrimmedCurve)nomEdge.ModelerEdge).MidPoint;
         List<IFilletPoint> selectedPoints = new List<IFilletPoint>();
         // Each face with fillet points contributes copies, and the copy nearest the midpoint gets
         // the common radius or is kept for averaging.
         foreach (var eachFace in nomEdge.Faces)
         {
            ICollection<FilletPoint> neighborPoints = null;
            if (Fillet3DHelper.GetFilletPoints(eachFace, out neighborPoints))
            {
               List<IFilletPoint> selectedOnNeighbor = new List<IFilletPoint>();
               Double distance = Double.MaxValue;
               IFilletPoint minPoint = null;
               foreach (FilletPoint point in neighborPoints)
               {
                  IFilletPoint newPoint = new FilletPoint(point.RefPoint, point.Proportion, point.SignedRadius);

                  Double newDistance = Point3D.GetDistanceOfTwoPoints(point.RefPoint, middlePoint);
                  if (newDistance < distance)
                  {
                     distance = newDistance;
                     minPoint = newPoint;
                  }

                  selectedOnNeighbor.Add(newPoint);
               }

               if (radius != 0)
               {
                  minPoint.SignedRadius = radius;
               }
               else
               {
                  selectedPoints.Add(minPoint);
               }

               // Points stored earlier for this face pass their radii onto the new copies in order
               // before being replaced.
               if (brachFaceToPoints.ContainsKey(eachFace))
               {
                  IList<IFilletPoint> overwritePoints = new List<IFilletPoint>(brachFaceToPoints.GetValues(eachFace));
                  for (Int32 count = 0; count < overwritePoints.Count; count++)
                  {
                     selectedOnNeighbor[count].SignedRadius = overwritePoints[count].SignedRadius;
                  }
                  brachFaceToPoints.RemoveKey(eachFace);
               }

               brachFaceToPoints.AddRange(eachFace, selectedOnNeighbor);
            }
            else
            {
               // A face without fillet points gets points at proportions 0 and 1 with its own
               // radius, unless points are already stored for it.
               FilletFace modelerFilletFace = eachFace == tangentFaces[0] ? modelerFilletFace01 : modelerFilletFace02;
               if (FilletFace.GetFilletFace(eachFace.ModelerFace, out modelerFilletFace) &&
                  modelerFilletFace != null && !brachFaceToPoints.ContainsKey(eachFace))
               {
                  brachFaceToPoints.Add(eachFace, new FilletPoint(eachFace.ModelerFace, modelerFilletFace.IsAlongU, 0, modelerFilletFace.SignedRadius));
                  brachFaceToPoints.Add(eachFace, new FilletPoint(eachFace.ModelerFace, modelerFilletFace.IsAlongU, 1, modelerFilletFace.SignedRadius));
               }
            }
         }

         // When neither face is constant, the nearest points share their mean radius.
         if (radius == 0)
         {
            foreach (IFilletPoint point in selectedPoints)
            {
               radius += point.SignedRadius;
            }

            radius /= selectedPoints.Count;

            foreach (IFilletPoint point in selectedPoints)
            {
               point.SignedRadius = radius;
            }
         }

         return true;
      }
      #endregion

      #region fillet four chain creating
      #region chamfer four chain creating
      /// <summary>
      /// Create a chain of fillet faces likewise the given first face. All input must be fillets
      /// </summary>
      public static NominalChamferChain CollectChamfers(INominalFace nomFace, Boolean maintainThickness)
      {
         // Without thickness maintenance the chamfer is chained directly, with children collected.
         if (!maintainThickness)
         {
            return CollectChamfers(null, nomFace, false);
         }

         INominalFace offsetedFace = null;
         ICollection<IOffsetRelationship> relations = OffsetRelationshipHelper.FindRelationships(nomFace, null);

         if (relations != null && relations.Count > 0)
         {
            foreach (IOffsetRelationship relation in relations)
            {
               // Only thickness relationships are considered, and the first related face that is a
               // chamfer becomes the partner.
               if (relation.Type == OffsetRelationshipType.Thickness)
               {
                  offsetedFace = ReferenceEquals(relation.FirstFace, nomFace) ? relation.SecondFace : relation.FirstFace;
                  if (Chamfer3DHelper.IsChamferFace(offsetedFace))
                  {
                     break;
                  }
                  else
                  {
                     offsetedFace = null;
                  }
               }
            }
         }

         // bigger heads the upper chain; offsetedFace is chained first.
         INominalFace bigger = null;
         if (offsetedFace != null)
         {
            // A start face without chamfer info yields no chain.
            IChamferInfo firstChamferInfo = Chamfer3DHelper.GetChamferInfo(nomFace);
            if (firstChamferInfo == null)
            {
               return null;
            }

            // Effective left and right setbacks are summed to compare chamfer sizes.
            SetBack firstSetback01 = firstChamferInfo.EffectiveLeftSetback;
            SetBack firstSetback02 = firstChamferInfo.EffectiveRightSetback;

            IChamferInfo secondChamferInfo = Chamfer3DHelper.GetChamferInfo(offsetedFace);
            if (secondChamferInfo == null)
            {
               offsetedFace = null;
            }
            else
            {
               // The start face stays bigger unless the partner's setback sum is larger, so equal
               // sums keep the start face.
               bigger = nomFace;
               SetBack secondSetback01 = secondChamferInfo.EffectiveLeftSetback;
               SetBack secondSetback02 = secondChamferInfo.EffectiveRightSetback;

               // For example, setbacks 2 and 2 against the partner's 3 and 3 give 4 < 6, so the
               // partner becomes bigger and the start face is chained first.
               if (secondSetback01 + secondSetback02 > firstSetback01 + firstSetback02)
               {
                  bigger = offsetedFace;
                  offsetedFace = nomFace;
               }
            }
         }

         if (bigger != null && offsetedFace != null)
         {
            // The smaller chamfer's chain is walked first and becomes the parent.
            NominalChamferChain chain = CollectChamfers(null, offsetedFace, false);
            if (chain != null && !chain.Contains(bigger))
            {
               // When the lower chain has not reached the bigger face, the bigger face's chain is
               // walked as its child.
               NominalChamferChain upperChain = CollectChamfers(chain, bigger, false);
               if (upperChain != null)
               {
                  upperChain.IsOffsetChain = true;
                  chain.IsOffsetChain = true;

                  // now it is working only for the mode of maintain thickness.
                  // if child chamfer face does not have partner chamfer face created, it will still project at the original direction

                  // When turn on maintain thickness and with front or rear setback chamfers, the child is created on opposite direction
                  // due to creating chamfer on face offseted towards negative, and then reversing by Chamfer3DHelper.TryEditChamfers()
                  IChamferInfo motherChamferInfo;
                  IChamferInfo childChamferInfo;
                  Chamfer3DHelper.ChamferInformation chamferInformation01 = null;
                  Chamfer3DHelper.ChamferInformation chamferInformation02 = null;
                  // Reference points of both paired faces are needed to compare their cross
                  // directions.
                  if (Chamfer3DHelper.TryGetRefPoints(offsetedFace, out motherChamferInfo, out chamferInformation01, Chamfer3DHelper.CheckChamferOption.ComfirmNormal) &&
                     Chamfer3DHelper.TryGetRefPoints(nomFace, out childChamferInfo, out chamferInformation02, Chamfer3DHelper.CheckChamferOption.ComfirmNormal))
                  {
                     Direction motherDir = (chamferInformation01.RightPnt - chamferInformation01.LeftPnt).Direction;
                     Direction childDir = (chamferInformation02.RightPnt - chamferInformation02.LeftPnt).Direction;

                     // Right-minus-left directions pointing apart, with a negative dot product,
                     // mean the upper chain runs backwards, so it is reversed to the reference.
                     Boolean hasReversed = Vector.Dot(motherDir, childDir) < 0;
                     if (hasReversed)
                     {
                        upperChain.UpdateReverseToReference(true);
                     }
                  }

                  // The lower chain is returned, with the upper chain nested under it.
                  return chain;
               }
            }
         }

         // Without a usable pairing the chamfer is chained on its own.
         return CollectChamfers(null, nomFace, false);
      }

      /// <summary>
      /// Breadth-first walk that builds a chamfer chain of faces sharing the first face's effective
      /// setbacks, and nests child chamfers and rising rounds.
      /// </summary>
      private static NominalChamferChain CollectChamfers(INominalBlends parent, INominalFace nomFace, Boolean ignoreChildren)
      {
         Double setbackLeft = 0;
         Double setbackRight = 0;

         // A null face or a face without chamfer info gives no chain.
         if (nomFace == null)
         {
            return null;
         }

         IChamferInfo simpleInfo = Chamfer3DHelper.GetChamferInfo(nomFace);
         if (simpleInfo == null)
         {
            return null;
         }

         // Every face added later must match these setbacks exactly.
         setbackLeft = simpleInfo.EffectiveLeftSetback;
         setbackRight = simpleInfo.EffectiveRightSetback;

         NominalChamferChain chain = new NominalChamferChain(parent, nomFace);

         Set<INominalFace> currents = new Set<INominalFace>();
         currents.Add(nomFace);
         Set<INominalFace> nexts = new Set<INominalFace>();
         do
         {
            foreach (INominalFace currentFace in currents)
            {
               // Side faces of the current chamfer are looked up once per face and never added as
               // chain members.
               var crossSections = Chamfer3DHelper.TryGetSideFaces(currentFace);

               foreach (INominalEdge edge in currentFace.Edges)
               {
                  INominalFace neighbor = NominalFaceHelper.GetAdjacentFace(currentFace, edge);
                  if (neighbor == null || chain.Contains(neighbor) || chain.ThisOrParentContains(neighbor))
                  {
                     continue;
                  }

                  // Faces already in this chain or a parent chain were skipped above.
                  IChamferInfo nextChamferInfo = Chamfer3DHelper.GetChamferInfo(neighbor);

                  // A non-chamfer neighbour can only become a nested round chain; it is never a
                  // chain member.
                  if (nextChamferInfo == null)
                  {
                     IFilletInfo filletInfo = FilletFace.GetFilletInfo(neighbor.ModelerFace);

                     // A round child needs a smooth edge, children enabled, and a fillet or
                     // full-round neighbour.
                     if (!ignoreChildren && edge.ModelerEdge.IsSmooth &&
                        (filletInfo.IsFullRound || filletInfo.IsFillet))
                     {
                        IFin fin = EdgeHelper.GetFin(edge.ModelerEdge, neighbor.ModelerFace);
                        Double angle01 = 0;
                        // The round's fin must rise with an angle below 0.1; the round is then
                        // walked as a child of this chain with no filter and no pending changes.
                        if (FinHelper.DoGetFinSlope(fin, filletInfo.IsAlongU, out angle01) == FinSlopeStatus.Rising && angle01 < 0.1)
                        {
                           CollectRounds(chain, neighbor, null, ignoreChildren);
                        }

                     }
                     continue;
                  }

                  // Side faces of the current chamfer are not continued into.
                  if (crossSections.Contains(neighbor))
                  {
                     continue;
                  }

                  // see CreateChimTemp(), for the next checking 
                  // means: two chamfer face with same angle may have discontinuous edge 
                  // should not be merged!
                  if (!EdgeHelper.IsAlmostSmooth(edge.ModelerEdge, NominalBlends.AngularThreshold))
                  {
                     // Across a sharp edge, a child chamfer is nested as its own chain instead of
                     // joining this one.
                     if (Chamfer3DHelper.IsChildChamfer(currentFace, edge, neighbor))
                     {
                        CollectChamfers(chain, neighbor, ignoreChildren);
                        continue;
                     }

                     // A top-level chain crosses a sharp edge only when either face is a connector
                     // that lists this edge; nested chains cross without this test.
                     if (parent == null)
                     {
                        IList<INominalEdge> currentEdges;
                        IList<INominalEdge> neighborEdges;

                        if (!Chamfer3DHelper.IsConnector(neighbor, out neighborEdges, out currentEdges)
                           || !neighborEdges.Contains(edge))
                        {
                           if (!Chamfer3DHelper.IsConnector(currentFace, out neighborEdges, out currentEdges)
                              || !neighborEdges.Contains(edge))
                           {
                              continue;
                           }
                        }
                     }
                  }

                  Double leftSetback = nextChamferInfo.EffectiveLeftSetback;
                  Double rightSetback = nextChamferInfo.EffectiveRightSetback;
                  // Setbacks must match the first face on both sides. For example, a first face of
                  // 2 and 3 accepts a neighbour of 2 and 3 but rejects 3 and 2.
                  if (!setbackLeft.EqualDoubles(leftSetback) ||
                     !setbackRight.EqualDoubles(rightSetback))
                  {
                     continue;
                  }

                  chain.AddFace(neighbor);
                  // Reference points are cached for the new face so later orientation checks can
                  // detect reversal.
                  chain.CacheReferences(neighbor);
                  nexts.Add(neighbor);
               }
            }

            // The old layer set is cleared after the swap, and the walk stops when no new face was
            // queued.
            Set<INominalFace> temp = currents;
            currents = nexts;
            nexts = new Set<INominalFace>();
            temp.Clear();
         }
         while (currents.Count > 0);

         return chain;
      }
      #endregion
      #endregion
      #endregion
   }

   #endregion
}
