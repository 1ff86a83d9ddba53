namespace OblaLio.SpecialResultsFoundation
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;
  using ApolloAdapter;
  using ApolloSolutionDefinitionManaged;
  using OblaLio.Collections;
  using OblaLio.Geometry;

  public partial class NominalBoundaryConditionHelper
  {
    /// <summary>
    /// Holds ids of documents saved before V47R0. An id is added when the document loads and
    /// removed the first time ShouldUpgrade reports it, so each document is reported for upgrade at
    /// most once.
    /// </summary>
    private static ICollection<Guid> documentsToUpgrade = new HashSet<Guid>();

    /// <summary>
    /// Reading the flag consumes it: a second call for the same document returns false until
    /// AssignBCImplementors adds the id again.
    /// </summary>
    public static bool ShouldUpgrade(IDocument doc)
    {
      bool shouldUpgrade = NominalBoundaryConditionHelper.documentsToUpgrade.Contains(doc.Id);

      if (shouldUpgrade)
      {
        NominalBoundaryConditionHelper.documentsToUpgrade.Remove(doc.Id);
      }

      return shouldUpgrade;
    }

    public static void AssignBCImplementors(
      IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal,
      IDocument doc,
      DocumentObsoleteFields obsoleteFields,
      IDocPackage docPackage,
      bool isLightweight,
      BuildVersion.MajorReleaseVersions lastSavedVersion)
    {
      if (isLightweight)
      {
        return;
      }

      // We no longer need to run this code to figure out the mapping of BCs onto Solutions when archiving SR files.
      if (ApplicationHelper.Instance.IsInactiveSrArchiverLoad)
      {
        return;
      }

      // Keep track of a file that was from a version that contains use of BC's solutions that is not unique. We want to upgrade this as soon as we know all the solution names it contains.
      if ((int)lastSavedVersion < (int)BuildVersion.MajorReleaseVersions.V47R0 && !NominalBoundaryConditionHelper.documentsToUpgrade.Contains(doc.Id))
      {
        NominalBoundaryConditionHelper.documentsToUpgrade.Add(doc.Id);
      }

      // Groups solution items by solution, skipping topology optimization scopes and material
      // assignments, which never take a boundary condition. A solution with only such items gets
      // no entry at all.
      IDictionary<SolutionWrapper, ICollection<SolutionItemWrapper>> solutionDictionary =
          new Dictionary<SolutionWrapper, ICollection<SolutionItemWrapper>>();

      foreach (SolutionWrapper solution in ApolloSolutionDefinitionContextHelper.GetAllSolutions())
      {
        foreach (SolutionItemWrapper solutionItem in ApolloSolutionDefinitionContextHelper.GetSolutionItems(solution))
        {
          bool isApolloTopoOptimization = solutionItem is TopologyOptimizationScopeWrapper;
          bool isMaterialAssignment = solutionItem is MaterialAssignmentWrapper;

          if (!isApolloTopoOptimization && !isMaterialAssignment)
          {
            ICollection<SolutionItemWrapper> solutionList;
            if (!solutionDictionary.TryGetValue(solution, out solutionList))
            {
              solutionDictionary.Add(solution, new List<SolutionItemWrapper> { solutionItem });
            }
            else
            {
              solutionList.Add(solutionItem);
            }
          }
        }
      }

      PartLocationWrapper allPartsLocation = new PartLocationWrapper(PartLocationWrapper.AllParts);  // location filter value AllParts.
      SurfaceLocationWrapper allPartsAllFacesLocation = new SurfaceLocationWrapper(SurfaceLocationWrapper.AllSurfaces, SurfaceLocationWrapper.AllSurfaces);
      // Part id 0 with all surfaces is one of the shapes a default global BC may match below, next
      // to all parts with all surfaces and plain all parts.
      SurfaceLocationWrapper partId0AllFacesLocation = new SurfaceLocationWrapper(0, SurfaceLocationWrapper.AllSurfaces);

      List<INominalBoundaryConditionDef> boundaryConditions =
          Walk.Filter<INominalBoundaryConditionDef>(doc.Definitions).ToList();
      // While true, a BC that carries a cached solution item id is matched by id alone and never
      // falls through to location matching; an id that differs from this item skips the BC
      // entirely.
      bool bingo = true;

      // Keep track of BC's that are deleted. (This would happen if more than one BC is assigned to a solution)
      HashSet<INominalBoundaryConditionDef> deletedBcs = new HashSet<INominalBoundaryConditionDef>();

      // Get a list of the solutionitems AND their solutions that have been matched to BC's (so we can remove extra Apollo data at the end)
      HashSet<Tuple<SolutionWrapper, SolutionItemWrapper>> bcKeepers = new HashSet<Tuple<SolutionWrapper, SolutionItemWrapper>>();

      // Each solution item takes at most one BC: the inner loop breaks on the first match, so BC
      // order in the definitions decides which of several equal candidates wins.
      foreach (KeyValuePair<SolutionWrapper, ICollection<SolutionItemWrapper>> kv in solutionDictionary)
      {
        SolutionWrapper solutionWrapper = kv.Key;

        foreach (SolutionItemWrapper solutionItemWrapper in kv.Value)
        {
          List<LocationBase> solutionLocations = ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(
            solutionItemWrapper, solutionWrapper).ToList();

          // Each BC is matched at most once, because a matched BC goes into deletedBcs and is
          // skipped for every later item.
          foreach (INominalBoundaryConditionDef boundaryCondition in boundaryConditions)
          {
            // If the bc has been deleted by us, we need to skip over it, trying to access any part of it
            // will result in a sillion can't find id error.
            if (deletedBcs.Contains(boundaryCondition))
            {
              continue;
            }

            // If this BC has no Face Ids, it is a Global BC, and can only be attached to solutions that refer
            // to the entire doc.
            bool isGlobalBc = boundaryCondition.Faces.Count == 0;

            INominalBoundaryConditionDef originalBcDef = boundaryCondition;

            // bingo is never changed here, so the cached-id path always runs first for BCs that
            // have an id, and location matching is reached only for BCs whose id is null.
            if (bingo)
            {
              if (boundaryCondition.CachedSolutionItemId != null)
              {
                if (boundaryCondition.CachedSolutionItemId.Value != GetSolutionItemId(solutionItemWrapper))
                {
                  continue;
                }

                INominalBoundaryConditionDef derivedBc = ConvertOldBcsToDerivedTypes(boundaryCondition, solutionItemWrapper,
                  solutionWrapper, solutionLocations);

                if (derivedBc != null)
                {
                  originalBcDef = derivedBc;
                }
                else
                {
                  boundaryCondition.SolutionItem = ApolloSolutionItemFactory.Create(solutionItemWrapper);
                  boundaryCondition.SetSolutionAfterResume(ApolloSolutionUtility.Create(solutionWrapper));
                }

                // The BC is added to deletedBcs even when a derived BC replaced it, so later items
                // never consider it again; the original object is treated as gone once converted.
                deletedBcs.Add(boundaryCondition);

                // A solution can hold more than one BC (if that solution applies to multiple, non-contiguous
                // locations in the document - which happens when you are defining surfaces, each application
                // of a surface def is a new BC. We want exactly one BC assigned for each solution.
                bcKeepers.Add(new Tuple<SolutionWrapper, SolutionItemWrapper>(solutionWrapper, solutionItemWrapper));

                break;
              }
            }

            bool anyMatch = false;

            // Normal case - we are not using an old nom app file or a new V47 restart file
            if (!boundaryCondition.IsDefaultBc)
            {
              List<LocationBase> boundaryWithInitialTempLocations = new List<LocationBase>();
              // The same list serves both the part-location and the surface-location forms; the
              // comparisons below filter it by type.
              ICollection<LocationBase> bcLocations = boundaryWithInitialTempLocations;
              bcLocations = boundaryWithInitialTempLocations;

              // Defined BC case
              //  This BC has a set of faces (per body) in need of a match.
              if (boundaryCondition.Locations.Any())
              {
                foreach (Pair<uint, uint> locationPair in boundaryCondition.Locations)
                {
                  // Initial-temperature items are located by part only, so each stored location
                  // keeps just its part id and the face id is dropped.
                  if (ApolloSolutionItemFactory.Create(solutionItemWrapper).IsInitialTemperatureSolutionItem())
                  {
                    bcLocations.Add(new PartLocationWrapper(locationPair.First));
                  }
                  else
                  {
                    // SpaceDev #6863 Remote and Convection conditions need to gracefully upgrade from
                    // their original asserted locations.  This is complicated by multiple convection
                    // conditions targeting the same exact locations, even though they should not.  For these,
                    // we can only assert media Solution Items selected by part, when they also have all surfaces attached.
                    if (NominalBoundaryConditionDef.UsePartLocationWrapper((BoundaryConditionType)solutionItemWrapper.ItemType, (SrSolutionType)solutionWrapper.SolutionType) && locationPair.Second == SurfaceLocationWrapper.AllSurfaces)
                    {
                      bcLocations.Add(new PartLocationWrapper(locationPair.First));
                    }
                    bcLocations.Add(new SurfaceLocationWrapper(locationPair.First, locationPair.Second));
                  }
                }
              }
              else
              {
                if (ApolloSolutionItemFactory.Create(solutionItemWrapper).IsInitialTemperatureSolutionItem())
                {
                  bcLocations.Add(new PartLocationWrapper(boundaryCondition.BodyId));
                }
                else
                {
                  // If a BC uses faces (as many can) we need to add those now.
                  ISpecialResultsFaceTableDef faceTableDef = Walk
                      .Filter<ISpecialResultsFaceTableDef>(doc.Definitions)
                      .FirstOrDefault();

                  // With no face table in the document, no surface locations can be built from
                  // face monikers and this BC can match only through the remaining fallbacks.
                  if (faceTableDef != null)
                  {
                    foreach (IMoniker faceMoniker in boundaryCondition.Faces)
                    {
                      uint uniqueFaceId;
                      // Faces missing from the serialized table are skipped without error, so a BC
                      // may end up with fewer locations than faces.
                      if (faceTableDef.SerializedFaceTable.TryGetValue(faceMoniker.ConvertToTypedMoniker<IEvaluation>(), out uniqueFaceId))
                      {
                        // convert now
                        bcLocations.Add(new SurfaceLocationWrapper(boundaryCondition.BodyId, uniqueFaceId));
                      }
                    }
                  }
                }
              }

              if (boundaryCondition is IRemoteConditionDef) // REMOTE_CONDITION
              {
                // Check to see if the BC locations match the remote source locations (these can't be manually added)
                RemoteSourceLocationWrapper targetRemoteSource = solutionLocations
                    .OfType<RemoteSourceLocationWrapper>()
                    .FirstOrDefault();
                // A missing remote source yields null on the left, which does not compare equal to
                // the BC's list, so the ordinary comparisons are tried next.
                if (CollectionHelper.Equals<LocationBase>(targetRemoteSource?.Targets.ToList(), bcLocations))
                {
                  anyMatch = true;
                }
              }

              if (!anyMatch)
              {
                // exact match of locations found. could be sequence, list(or set, etc) and etc.
                if (CollectionHelper.Equals<LocationBase>(solutionLocations, bcLocations))
                {
                  anyMatch = true;
                }
                // we might just be looking at part location, not a surface location
                else if (CollectionHelper.Equals<LocationBase>(solutionLocations, bcLocations.OfType<PartLocationWrapper>().ToList<LocationBase>()))
                {
                  anyMatch = true;
                }
                // we might just be looking at surface location, not a part location
                else if (CollectionHelper.Equals<LocationBase>(solutionLocations, bcLocations.OfType<SurfaceLocationWrapper>().ToList<LocationBase>()))
                {
                  anyMatch = true;
                }
                // handle comparing a part location to when the bc was defined.
                else if (solutionLocations.Contains(new SurfaceLocationWrapper(boundaryCondition.BodyId, (uint)boundaryCondition.FaceIds.FirstOrDefault().Value)))
                {
                  anyMatch = true;
                }
                // some isothermal solution items allow "no locations" in SAPHGEO. it means applying to
                // the whole doc when the initial creation is ensured.
                else if (isGlobalBc && solutionLocations.Count == 0 && solutionItemWrapper.ItemType == SolutionItemType.GlobalTemperature)
                {
                  anyMatch = true;
                }
              }
            }
            else // Default case (with empty location set)
            {
              // BC case
              //  PostResults / bc created with no solution. so it can only be default bc apparently.
              //  so it also never causes convection/remote bc implementor clashes since their default bc is empty.
              //  Global bcs should NOT be default, because they need a SolutionItem for later use in DT.
              //  However, 1D BCs can also be default (as their this is very similar to a global bc)
              if (!isGlobalBc)
              {
                continue;
              }

              // global type
              if (solutionLocations.Count == 1 && solutionLocations.First() is GlobalLocationWrapper)
              {
                anyMatch = true;
              }
              // surface type
              else if (solutionLocations.Contains(allPartsAllFacesLocation))
              {
                anyMatch = true;
              }
              // part type
              else if (solutionLocations.Contains(partId0AllFacesLocation))
              {
                anyMatch = true;
              }
              // part type
              else if (solutionLocations.Contains(allPartsLocation))
              {
                anyMatch = true;
              }
            }

            if (anyMatch)
            {
              // Switch to using the new derived classes if they exist.
              if (!boundaryCondition.IsDefaultBc)
              {
                INominalBoundaryConditionDef derivedBc = ConvertOldBcsToDerivedTypes(boundaryCondition, solutionItemWrapper,
                  solutionWrapper, solutionLocations);

                if (derivedBc != null)
                {
                  originalBcDef = derivedBc;
                }
              }

              // The solution item and solution go on the derived BC when one exists, otherwise on
              // the original.
              originalBcDef.SolutionItem = ApolloSolutionItemFactory.Create(solutionItemWrapper);
              originalBcDef.SetSolutionAfterResume(ApolloSolutionUtility.Create(solutionWrapper));

              // The original BC is recorded even when a derived BC carries the assignment, so it
              // is not matched again.
              deletedBcs.Add(boundaryCondition);
              bcKeepers.Add(new Tuple<SolutionWrapper, SolutionItemWrapper>(solutionWrapper, solutionItemWrapper));
              break;
            }
          }
        }
      }

      // get rid of any left over Apollo data. Keep everything if the user isn't comfortable with us making these decisions.
      int numDeleted = 0;
      // Items are compared alone, so an item kept under one solution is also kept under any other
      // solution that lists it.
      List<SolutionItemWrapper> keptSiwList = bcKeepers.Select(p => p.Item2).ToList();

      foreach (KeyValuePair<SolutionWrapper, ICollection<SolutionItemWrapper>> kv in solutionDictionary)
      {
        foreach (SolutionItemWrapper solutionItemWrapper in kv.Value)
        {
          if (!keptSiwList.Contains(solutionItemWrapper))
          {
            // Unmatched items are counted even when the option leaves them in place; the trace
            // line is written only when they are really removed.
            if (IncubatorOptions.SrDeleteApolloDataWithNoMatch)
            {
              ApolloSolutionDefinitionContextHelper.RemoveSolutionItemFromSolution(solutionItemWrapper, kv.Key);
            }
            numDeleted++;
          }
        }
      }

      if (numDeleted > 0)
      {
        string message = $"Discovery Live: Deleted {numDeleted} Solution Items that were not expected.";
        if (IncubatorOptions.SrDeleteApolloDataWithNoMatch)
        {
          Trace.WriteLine(message);
        }
      }

      // Finally - delete any BCS that ended up with no match (no solution/solution item assigned some reason)
      var emptyBcs = new HashSet<INominalBoundaryConditionDef>();
      // Re-reads the definitions, so derived BCs created above are seen, and any BC still lacking
      // a solution item or solution counts as orphaned.
      IEnumerable<INominalBoundaryConditionDef> bcsWithOnlyLocations = Walk
        .Filter<INominalBoundaryConditionDef>(doc.Definitions)
        .Where(b => b.SolutionItem == null || b.Solution == null);
      foreach (var bc in bcsWithOnlyLocations)
      {
        // Copied into a set before deleting, so Delete does not change the sequence being walked.
        emptyBcs.Add(bc);
      }
      var emptyBcsCount = emptyBcs.Count;
      if (IncubatorOptions.SrDeleteApolloDataWithNoMatch)
      {
        foreach (INominalBoundaryConditionDef bc in emptyBcs)
        {
          bc.Delete();
        }
      }
      if (emptyBcsCount > 0)
      {
        var message = $"Discovery Live: Deleted {emptyBcsCount} Nominal Boundary Conditions that were orphaned.";
        if (IncubatorOptions.SrDeleteApolloDataWithNoMatch)
        {
          Trace.WriteLine(message);
        }
      }
    }

    /// <summary>
    /// A condition saved before its kind had a definition class of its own is a plain NominalBoundaryConditionDef. Its
    /// item picks the class (a full convection, rotational velocity, rotating wall or mass; an acceleration with no
    /// face is the gravity), whose upgrading constructor takes over the old condition's part, references and solution;
    /// the old condition is deleted. Null when the condition already has its class or its kind has none.
    /// </summary>
    static INominalBoundaryConditionDef ConvertOldBcsToDerivedTypes(INominalBoundaryConditionDef boundaryCondition,
      SolutionItemWrapper solutionItemWrapper, SolutionWrapper solutionWrapper, ICollection<LocationBase> solutionLocations)
    {
      if (boundaryCondition.GetType() != typeof(NominalBoundaryConditionDef))
      {
        return null;
      }

      IApolloSolution solution = ApolloSolutionUtility.Create(solutionWrapper);
      IApolloSolutionItem solutionItem = ApolloSolutionItemFactory.Create(solutionItemWrapper);
      INominalBoundaryConditionDef derivedBc;
      switch (solutionItemWrapper)
      {
        case FullConvectionWrapper _:
          derivedBc = new FullConvectionConditionDef(boundaryCondition, solution, solutionItem);
          break;
        case RotationalVelocityWrapper _:
          derivedBc = new RotationalVelocityConditionDef(boundaryCondition, solution, solutionItem);
          break;
        case RotatingWallWrapper _:
          derivedBc = new RotatingWallConditionDef(boundaryCondition, solution, solutionItem);
          break;
        case MassWrapper _:
          derivedBc = new MassConditionDef(boundaryCondition, solution, solutionItem);
          break;
        case AccelerationWrapper _ when boundaryCondition.Faces.Count == 0:
          derivedBc = new GravityConditionDef(boundaryCondition, solution, solutionItem);
          break;
        default:
          return null;
      }

      boundaryCondition.Delete();
      return derivedBc;
    }

    internal static uint GetSolutionItemId(SolutionItemWrapper solutionItemWrapper)
    {
      return ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.SolutionItemRepo.GetId(solutionItemWrapper);
    }

    public static bool IsAmbientTemperature(INominalBoundaryCondition bc)
    {
      // Ambient means a temperature BC with a parent solution, an implementor set, and exactly one
      // global location.
      return bc.Type == BoundaryConditionType.Temperature &&
          bc.ParentSolution != null &&
          bc.IsImplementorSet &&
          ApolloLocationHelper.HasSingleGlobalLocation(bc);
    }

    public static IEnumerable<INominalBoundaryCondition> SpecialResultsGetAllBCInfo(
      IEvaluation eval,
      ISpecialResultsSolution solution = null,
      IPart part = null)
    {
      if (solution != null && solution.SolutionWrapper == null)
      {
        return Enumerable.Empty<INominalBoundaryCondition>();
      }

      return SpecialResultsGetAllBCInfo(eval,
        solution?.SolutionWrapper.GetInternalType<SolutionWrapper>(), part);
    }

    /// <summary>
    /// With no solution, a BC matches on its evaluations alone; with a solution, only BCs assigned
    /// to that solution match. The evaluation matches directly or through a named selection in
    /// either direction.
    /// </summary>
    internal static IEnumerable<INominalBoundaryCondition> SpecialResultsGetAllBCInfo(
      IEvaluation eval,
      SolutionWrapper solution = null,
      IPart part = null)
    {
      IPart rootPart = part ?? ApolloHelper.GetDocRootPart(eval.Context.Document);
      IList<INominalBoundaryCondition> bcs = rootPart.GetChildren<INominalBoundaryCondition>();

      // Lazy: results are produced as the caller enumerates, and each BC is yielded at most once.
      foreach (INominalBoundaryCondition bc in bcs)
      {
        // ignore default bcs
        if (!bc.IsDefaultBc)
        {
          // BCs with null or empty Evals are never returned.
          if (bc.Evals != null && bc.Evals.Any())
          {
            bool matched = false;
            foreach (IEvaluation locationEval in bc.Evals)
            {
              if (solution == null)
              {
                if (locationEval == eval || NamedSelectionContainsEval(locationEval, eval) || NamedSelectionContainsEval(eval, locationEval))
                {
                  matched = true;
                }
              }
              if (solution != null && solution.Equals(bc.Solution))
              {
                if (locationEval == eval || NamedSelectionContainsEval(locationEval, eval) || NamedSelectionContainsEval(eval, locationEval))
                {
                  matched = true;
                }
              }
            }
            if (matched)
            {
              yield return bc;
            }
          }
        }
      }
    }

    public static INominalBoundaryCondition SpecialResultsGetFaceBCInfo(INominalFace nomFace)
    {
      return SpecialResultsGetBCInfo(nomFace);
    }

    /// <summary>
    /// Returns the first non-default BC found on the face, or null. With a solution given whose
    /// wrapper is null, nothing ever matches.
    /// </summary>
    public static INominalBoundaryCondition SpecialResultsGetBCInfo(
      INominalFace nomFace,
      ISpecialResultsSolution solution = null,
      IPart part = null)
    {
      IPart rootPart = part ?? ApolloHelper.GetDocRootPart(nomFace.Context.Document);
      IList<INominalBoundaryCondition> bcs = rootPart.GetChildren<INominalBoundaryCondition>();
      INominalBoundaryCondition ret = null;

      foreach (INominalBoundaryCondition bc in bcs)
      {
        // ignore default bcs
        if (!bc.IsDefaultBc)
        {
          foreach (INominalFace face in bc.Faces)
          {
            if (solution == null && face == nomFace)
            {
              ret = bc;
              break;
            }
            if (solution != null && solution.SolutionWrapper != null &&
              solution.SolutionWrapper.GetInternalType<SolutionWrapper>().Equals(bc.Solution) &&
              face == nomFace)
            {
              ret = bc;
              break;
            }
          }
        }
        if (ret != null)
        {
          break;
        }
      }

      return ret;
    }

    /// <summary>
    /// Unlike SpecialResultsGetBCInfo, a null solution returns an empty list rather than ignoring
    /// the solution.
    /// </summary>
    public static ICollection<INominalBoundaryCondition> SpecialResultsGetAllBCsOnFace(
      INominalFace nomFace,
      ISpecialResultsSolution solution,
      IPart part = null)
    {
      IPart rootPart = part ?? ApolloHelper.GetDocRootPart(nomFace.Context.Document);
      IList<INominalBoundaryCondition> bcs = rootPart.GetChildren<INominalBoundaryCondition>();

      ICollection<INominalBoundaryCondition> ret = new List<INominalBoundaryCondition>();

      foreach (INominalBoundaryCondition bc in bcs)
      {
        // ignore default bcs
        if (!bc.IsDefaultBc)
        {
          foreach (INominalFace face in bc.Faces)
          {
            if (solution != null && solution.SolutionWrapper != null &&
              solution.SolutionWrapper.GetInternalType<SolutionWrapper>().Equals(bc.Solution) &&
              face == nomFace)
            {
              ret.Add(bc);
              break;
            }
          }
        }
      }

      return ret;
    }

    /// <summary>
    /// A null solution gives an empty result. Each BC is added at most once because of the break
    /// after the first matching evaluation.
    /// </summary>
    public static ICollection<INominalBoundaryCondition> SpecialResultsGetAllBCsOnEval(
      IEvaluation eval,
      ISpecialResultsSolution solution,
      IPart part = null)
    {
      IPart rootPart = part ?? ApolloHelper.GetDocRootPart(eval.Context.Document);
      IList<INominalBoundaryCondition> bcs = rootPart.GetChildren<INominalBoundaryCondition>();

      ICollection<INominalBoundaryCondition> ret = new List<INominalBoundaryCondition>();

      foreach (INominalBoundaryCondition bc in bcs)
      {
        // ignore default bcs
        if (!bc.IsDefaultBc)
        {
          // Evals is read without a null check here, unlike SpecialResultsGetAllBCInfo.
          foreach (IEvaluation locationEval in bc.Evals)
          {
            if (solution != null && solution.SolutionWrapper != null &&
              solution.SolutionWrapper.GetInternalType<SolutionWrapper>().Equals(bc.Solution))
            {
              if (locationEval == eval || NamedSelectionContainsEval(locationEval, eval) || NamedSelectionContainsEval(eval, locationEval))
              {
                ret.Add(bc);
                break;
              }
            }
          }
        }
      }

      return ret;
    }

    /// <summary>
    /// Filters by ParentSolution, whereas the face and evaluation lookups compare Solution with the
    /// solution wrapper.
    /// </summary>
    public static IList<INominalBoundaryCondition> SpecialResultsGetBCInfo(
      IPart part,
      ISpecialResultsSolution solution = null)
    {
      if (solution == null)
      {
        return part.GetChildren<INominalBoundaryCondition>();
      }

      return part.GetChildren<INominalBoundaryCondition>()
                 .Where(b => b.ParentSolution != null && b.ParentSolution.Equals(solution)).ToList();
    }

    /// <summary>
    /// Returns true if the possibleNamedSelection is a named selection whose primary selection contains bcLocation
    /// </summary>
    public static bool NamedSelectionContainsEval(IEvaluation bcLocation, IEvaluation possibleNamedSelection)
    {
      // Only direct members of the primary selection count; nested named selections are not
      // searched.
      if (possibleNamedSelection is INamedSelection namedSelection)
      {
        //Is bcLocation one of the primary selections?
        foreach (IEvaluation primarySelection in namedSelection.PrimarySelection)
        {
          if (primarySelection == bcLocation)
          {
            return true;
          }
        }
      }
      return false;
    }

    public static IEnumerable<INominalBoundaryCondition> GetNamedSelectionBcInfo(
      INamedSelection namedSelection,
      ISpecialResultsSolution solution,
      IPart part = null)
    {
      // rootPart is not used; the part argument is passed on unchanged, and a BC that applies to
      // several primary selections is yielded once for each.
      IPart rootPart = part ?? ApolloHelper.GetDocRootPart(namedSelection.Context.Document);

      //For all primary selections
      foreach (IEvaluation primarySelection in namedSelection.PrimarySelection)
      {
        // If it is a face or a mesh point
        if (primarySelection is INominalFace || primarySelection is IPersistentMeshPoint)
        {
          //Get the BC that applies to these
          ICollection<INominalBoundaryCondition> bcs = SpecialResultsGetAllBCsOnEval(primarySelection, solution, part);
          foreach (INominalBoundaryCondition bc in bcs)
          {
            yield return bc;
          }
        }
      }
    }
  }
}
