/*
 * Edits the topology optimization scope items stored in each solution that a topology optimization
 * data object has settings for, so that bodies are left out of or put back into the optimization.
 * Bodies are first turned into numeric part IDs through the special results body table, and a body
 * without an ID is skipped. Excluding adds part locations to the first scope item of each
 * solution, or creates an in/exclude scope when there is none. Including strips the given IDs from
 * every scope and removes scopes left empty, and including all removes every scope outright.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Apollo.Engine.TopologyOptimization;
using ApolloSolutionDefinition = ApolloSolutionDefinitionManaged;
using ApolloSolutionItem = ApolloSolutionDefinitionManaged.SolutionItemWrapper;
using ApolloLocationBase = ApolloSolutionDefinitionManaged.LocationBase;
using ApolloSolutionDefinitionManaged;

namespace OblaLio.SpecialResultsFoundation.TopologyOptimization
{
    using ApolloSolution = ApolloSolutionDefinitionManaged.SolutionWrapper;
    using ApolloPartLocation = ApolloSolutionDefinitionManaged.PartLocationWrapper;

    public static class ApolloTopologyOptimizationHelper
    {
        /// <summary>
        /// Does nothing when none of the bodies resolves to an ID, so an empty scope is never
        /// created.
        /// </summary>
        public static void ExcludeBodies(ITopologyOptimizationData topoOptData, IEnumerable<IEvaluation> bodies)
        {
            var locations = new HashSet<ApolloLocationBase>();
            foreach (var body in bodies)
            {
                if (SpecialResultsBodyTable.TryGetBodyId(topoOptData.Parent.Definition, body, out var id))
                {
                    var location = new ApolloPartLocation(id);
                    locations.Add(location);
                }
            }


            if (locations.Any())
            {
                foreach (var solutionPair in topoOptData.SolutionSettings)
                {
                    var solution = solutionPair.Key.SolutionWrapper.GetInternalType<ApolloSolution>();
                    // Only the first scope item found is extended; any further scope items in the
                    // same solution are left as they are.
                    var topOptScoup = ApolloSolutionDefinitionContextHelper.GetSolutionItems(solution).OfType<TopologyOptimizationScopeWrapper>().FirstOrDefault();
                    if (topOptScoup == null)
                    {
                        topOptScoup = new TopologyOptimizationScopeWrapper
                        {
                            ScopeType = TopologyOptimizationScopeType.InExclude
                        };

                        // Each solution without a scope gets its own new scope, built from the
                        // same location set.
                        ApolloSolutionDefinitionContextHelper.AddSolutionItemAndLocation(topOptScoup, locations, solution);
                        
                    }
                    else
                    {
                        var locs = ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(topOptScoup, solution);
                        // Union keeps the existing locations and drops duplicates under the
                        // location type's default equality, so the scope is rewritten with old and
                        // new locations together.
                        var union = locations.Union(locs);
                        ApolloSolutionDefinitionContextHelper.SetLocation(topOptScoup, solution, union);
                    }
                }
            }
        }

        /// <summary>
        /// Undoes exclusion for the given bodies across every scope item in each solution, not just
        /// the first one.
        /// </summary>
        public static void IncludeBodies(ITopologyOptimizationData topoOptData, IEnumerable<IEvaluation> bodies)
        {
            var ids = new HashSet<uint>();
            foreach (var body in bodies)
            {
                if (SpecialResultsBodyTable.TryGetBodyId(topoOptData.Parent.Definition, body, out var id))
                {
                    ids.Add(id);
                }
            }

            if(!ids.Any())
                return;

            foreach (var solutionPair in topoOptData.SolutionSettings)
            {
                var solution = solutionPair.Key.SolutionWrapper.GetInternalType<ApolloSolution>();
                // The items are copied into a list before the loop because scopes may be removed
                // from the solution inside it.
                var topOptScoups = ApolloSolutionDefinitionContextHelper.GetSolutionItems(solution).OfType<TopologyOptimizationScopeWrapper>().ToList();
                foreach(var scoup in topOptScoups)
                {
                    var locations = new HashSet<ApolloLocationBase>();
                    var scoupLocations = ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(scoup, solution);
                    // Only part locations are carried over, so any other location kind in a scope
                    // is dropped when the scope is rewritten.
                    foreach(var item in scoupLocations.OfType<ApolloPartLocation>())
                    {
                        var location = item;
                        if (location != null && !ids.Contains(location.PartId))
                            locations.Add(item);
                    }

                    if(locations.Any())
                    {
                        ApolloSolutionDefinitionContextHelper.SetLocation(scoup, solution, locations);
                    }
                    else
                    {
                        // A scope with no parts left is removed rather than kept with no
                        // locations. Example: a scope over parts 3 and 7 is removed when both are
                        // included again; with only 3 included, it keeps 7.
                        ApolloSolutionDefinitionContextHelper.RemoveSolutionItemFromSolution(scoup, solution);
                    }
                }
            }
        }

        /// <summary>
        /// Removes every topology optimization scope item from each solution, so no body stays
        /// excluded; solutions with no scope are left untouched.
        /// </summary>
        public static void IncludeAllBodies(ITopologyOptimizationData topoOptData)
        {
            foreach(var solutionPair in topoOptData.SolutionSettings)
            {
                var solution = solutionPair.Key.SolutionWrapper.GetInternalType<ApolloSolution>();
                var topOptScoups = ApolloSolutionDefinitionContextHelper.GetSolutionItems(solution).OfType<TopologyOptimizationScopeWrapper>().ToList();
                foreach (var scoup in topOptScoups)
                {
                    ApolloSolutionDefinitionContextHelper.RemoveSolutionItemFromSolution(scoup, solution);
                }
            }
        }
    }
}
