/*
 * On resuming a full, active load, pairs each Apollo solution in the current document's repository
 * with at most one special-results solution definition, comparing the repository id with the
 * definition's cached id. Each pairing fills a missing Apollo name, records the pairing in the
 * definition's mapping table, and creates default result and visualization data when none exists.
 * With SrDeleteApolloDataWithNoMatch set, unpaired solutions and unpaired definitions are removed.
 * A face table is added under the root part once any pairing exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApolloAdapter;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    public static class ApolloSolutionUtility
    {
        public static IApolloSolution Create(ApolloSolutionDefinitionManaged.SolutionWrapper solution)
        {
            return new ApolloSolution(solution);
        }

        public static void AssignSolutionsOnResume(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc,
            DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight,
            BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            // Lightweight loads return before any repository or definition is touched.
            if (isLightweight)
            {
                return;
            }

            // Nothing is assigned when the SR archiver is loaded inactively.
            if (ApplicationHelper.Instance.IsInactiveSrArchiverLoad)
            {
                return;
            }

            // Definitions already paired; checked before each comparison so a definition is never
            // paired with two Apollo solutions.
            var assignedSols = new List<ISpecialResultsSolutionDef>();

            var rootPart = doc.Definitions.OfType<IDesignDef>().FirstOrDefault().RootPart;
            var srSolutions = Walk.Filter<ISpecialResultsSolutionDef>(doc.Definitions).ToList();

            var activeDoc = ApolloInputManager.Instance.CurrentDocument;
            // The repository listing is copied, so removing an unmatched solution inside the loop
            // does not change the sequence being iterated.
            foreach (var rhSol in activeDoc.SolutionDefinitionContext.SolutionRepo.GetAllSolutions().ToList())
            {
                var match = false;
                foreach (var srSol in srSolutions)
                {
                    if (!assignedSols.Contains(srSol))
                    {
                        var apiSol = Create(rhSol);
                        // Without the serializing flag the id is the repository id. For example,
                        // repository ids 1, 2, 3 against definitions cached as 1 and 3 pair
                        // solutions 1 and 3 and leave solution 2 unmatched.
                        if (apiSol.GetSolutionId() == srSol.CachedSolutionId)
                        {
                            // if an Apollo name was not set, assign the SR archived name
                            // obtained from the definition
                            if (string.IsNullOrEmpty(rhSol.Name) && !string.IsNullOrEmpty(srSol.Name))
                            {
                                rhSol.Name = srSol.Name;
                            }
                            srSol.AddToMappingTable(apiSol);

                            // Create default result object and visualization settings when none exist.
                            if (!srSol.GetChildren<ISrVisualizationToolDataDef>().Any())
                            {
                                // Queued in a shared static list of solutions awaiting default
                                // visualization tool data; the constructors below take srSol as
                                // their argument.
                                SpecialResultsSolution.SolutionsToSetDefaultVisToolData.Add(srSol);
                                // Structural and modal types get default structural result data
                                // plus a hidden surface animation tool with their own defaults;
                                // thermal and fluid get result data only; other types get only the
                                // queue entry.
                                if (srSol.SolutionWrapper.SolutionType ==
                                    SrSolutionType.StructuralSolutionType)
                                {
                                    new SrResultDataDef(srSol, null, SrResultsDataOptions.DefaultStructural);
                                    new SrSurfaceAnimationToolDataDef(srSol,
                                        SrSurfaceAnimationToolDataOptions.
                                            StructuralDefault).Visible = false;
                                }

                                if (srSol.SolutionWrapper.SolutionType ==
                                    SrSolutionType.ModalSolutionType)
                                {
                                    new SrResultDataDef(srSol, null, SrResultsDataOptions.DefaultStructural);
                                    new SrSurfaceAnimationToolDataDef(srSol,
                                        SrSurfaceAnimationToolDataOptions.
                                            ModalDefault).Visible = false;
                                }

                                if (srSol.SolutionWrapper.SolutionType ==
                                    SrSolutionType.ThermalSolutionType)
                                {
                                    new SrResultDataDef(srSol, null, SrResultsDataOptions.DefaultThermal);
                                }

                                if (srSol.SolutionWrapper.SolutionType == SrSolutionType.FluidSolutionType)
                                {
                                    new SrResultDataDef(srSol, null, SrResultsDataOptions.DefaultInternalFluid);
                                }
                            }
                            assignedSols.Add(srSol);
                            match = true;
                            // Stops at the first pairing, so each Apollo solution is mapped to one
                            // definition at most.
                            break;
                        }
                    }
                }
                if (!match)
                {
                    if (IncubatorOptions.SrDeleteApolloDataWithNoMatch)
                    {
                        // Without the option, unmatched Apollo solutions stay in the repository.
                        activeDoc.SolutionDefinitionContext.SolutionRepo.Remove(rhSol);
                    }
                }
            }

            if(IncubatorOptions.SrDeleteApolloDataWithNoMatch)
            {
                // Any definition never paired in the loop above is deleted.
                foreach (var srSol in srSolutions)
                {
                    if (!assignedSols.Contains(srSol))
                    {
                        srSol.Delete();
                    }
                }
            }

            // The existence check keeps repeated resumes from adding a second face table; with no
            // pairings none is created.
            if (assignedSols.Any() && !rootPart.GetChildren<ISpecialResultsFaceTableDef>().Any())
            {
                new SpecialResultsFaceTableDef(rootPart);
            }
        }
    }
}
