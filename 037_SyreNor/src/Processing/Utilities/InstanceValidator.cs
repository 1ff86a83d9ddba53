using System.Collections.Generic;
using System.Linq;
using SyreNor.Properties;
using SyreNor.TransferComponents;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;

namespace SyreNor.Processing.Utilities
{
    /// <summary>
    /// Determines whether or not a part component's body geometry should be represented as a positioned-part or a part instance.
    /// </summary>
    internal static class InstanceValidator
    {
        /// <summary>
        /// This is static state shared across calls. Validate overwrites it each time, and
        /// HasValidHardPointVertexData reads it to post warnings.
        /// </summary>
        private static PmPlugin _plugin;

        /// <summary>
        /// Validates whether or not each occurrence of a part should be represented as an occurrence, master, or an instance.
        /// </summary>
        /// <param name="processor"> An <see cref="AssemblyProcessor"/> to pull user-defined preferences from.</param>
        /// <param name="rootAssembly">The <see cref="TransferAssemblyComponent"/> at the parent of the assembly tree. </param>
        /// <param name="plugin">The OblaLio plugin for displaying warnings. </param>
        public static void Validate(AssemblyProcessor processor, TransferAssemblyComponent rootAssembly, PmPlugin plugin)
        {
            _plugin = plugin;
            List<TransferPartComponent> flattenedPartComponents = TransferAssemblyComponent
                .GetAllPartComponents(rootAssembly).OfType<TransferPartComponent>().ToList();

            // With instancing turned off, every part is marked as a non-instance and no master or
            // instance list is assigned.
            if (processor.Preferences.ImportUsingInstances)
            {
                Dictionary<IPart, List<TransferPartComponent>> partToSameTypeList = new Dictionary<IPart, List<TransferPartComponent>>();

                foreach (TransferPartComponent component in flattenedPartComponents)
                {
                    if (!partToSameTypeList.ContainsKey(component.PartMaster))
                    {
                        partToSameTypeList.Add(component.PartMaster, new List<TransferPartComponent>());
                    }

                    partToSameTypeList[component.PartMaster].Add(component);
                }

                foreach (KeyValuePair<IPart, List<TransferPartComponent>> master in partToSameTypeList)
                {
                    List<TransferPartComponent> partInstanceOccurrences = master.Value;
                    // A part with a single occurrence stays false. It is never a master and never
                    // gets an Instances list.
                    bool areValidInstances = false;

                    // Having multiple occurrences implies having possible instances. Otherwise areValidInstances is false by default.
                    if (partInstanceOccurrences.Count > 1)
                    {
                        // Instances are valid by default, but can be invalidated by validation checks.
                        areValidInstances = true;

                        if (!HasMatchingComponents(partInstanceOccurrences))
                        {
                            areValidInstances = false;
                        }

                        // The short-circuit matters here. The spot weld check can clear SpotWelds
                        // on every occurrence, so it runs only when the structural match already
                        // passed.
                        if (areValidInstances && !HasValidHardPointVertexData(partInstanceOccurrences))
                        {
                            areValidInstances = false;
                        }
                    }

                    foreach (TransferPartComponent occurrence in partInstanceOccurrences)
                    {
                        // Only the occurrence with an identity transform becomes the master. If
                        // there are several, all of them get the flag, and if there are none, no
                        // occurrence is marked.
                        occurrence.IsMasterOccurrence = areValidInstances && occurrence.Transform == Matrix.Identity;

                        occurrence.IsValidInstance = areValidInstances;
                        
                        if (areValidInstances)
                        {
                            // Every occurrence in the group receives a reference to the same list
                            // object.
                            occurrence.Instances = partInstanceOccurrences;
                        }
                    }
                }
            }
            else
            {
                foreach (TransferPartComponent partComponent in flattenedPartComponents)
                {
                    partComponent.IsValidInstance = false;
                }
            }
        }

        /// <summary>
        /// Determines if transfer components have locational and appearance matches. Doesn't actually check geometric faces or grid lines, for performance reasons.
        /// If there are no matches, then part component geometry instancing is turned off.
        /// </summary>
        /// <param name="partInstanceOccurences">A list of instances of transfer part components.</param>
        /// <returns>A boolean that determines whether there are matching components.</returns>
        private static bool HasMatchingComponents(List<TransferPartComponent> partInstanceOccurences)
        {
            // First is also compared against itself. That pass checks only its own mirror flag and
            // whether it is an explode component.
            TransferPartComponent first = partInstanceOccurences.First();

            foreach (TransferPartComponent comparison in partInstanceOccurences)
            {
                // Matches are checked by comparing the number of children and collapsed parts,
                // the mirror state and the suppression states.
                bool childMatches = first.ChildComponents.Count == comparison.ChildComponents.Count;
                bool collapsedPartMatches = first.CollapsedParts.Count == comparison.CollapsedParts.Count;
                // This checks only the comparison's flag. Any mirrored occurrence, including the
                // first, disables instancing for the whole group.
                bool mirrorDegenerateMatches = comparison.WasMirroredPart == false;
                bool suppressionMatches = true;

                // If either list is empty, suppression is treated as matching. Non-empty lists of
                // different lengths are treated as not matching.
                if (first.SuppressionStates.Count != 0 && comparison.SuppressionStates.Count != 0)
                {
                    if (first.SuppressionStates.Count != comparison.SuppressionStates.Count)
                    {
                        suppressionMatches = false;
                    }

                    for (int i = 0; suppressionMatches && i < first.SuppressionStates.Count; i++)
                    {
                        if (first.SuppressionStates[i] != comparison.SuppressionStates[i])
                        {
                            suppressionMatches = false;
                            break;
                        }
                    }
                }

                // Exploded components are never treated as instances.
                if (!childMatches || !collapsedPartMatches || !mirrorDegenerateMatches || !suppressionMatches || comparison is TransferExplodeComponent)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Determines if any hard points that may be present have consistent hard point vertex input and position in all part components.
        /// If spot weld positions match between occurrences, the spot welds are removed from all occurrences.
        /// </summary>
        /// <param name="partInstanceOccurences">A list of instances of transfer part components.</param>
        /// <returns>A boolean that determines whether hard points vertices and positions match.</returns>
        private static bool HasValidHardPointVertexData(List<TransferPartComponent> partInstanceOccurences)
        {
            // Spot welds from each processed occurrence build up in the first list. Each later
            // occurrence is checked against all of them, not only against the first occurrence.
            TransferPartComponent first = partInstanceOccurences.First();
            List<TransferObjects.TransferSpotWeld> spotWeldsInFirstComponent = new List<TransferObjects.TransferSpotWeld>();
            List<TransferObjects.TransferSpotWeld> spotWeldsInOtherComponent = new List<TransferObjects.TransferSpotWeld>();

            foreach (TransferPartComponent comparison in partInstanceOccurences)
            {
                // Body children are paired by list position, so the matching depends on both
                // occurrences listing their bodies in the same order.
                List<TransferStandardBodyComponent> bodyChildrenOfFirst = first.StandardBodyChildren;
                List<TransferStandardBodyComponent> bodyChildrenOfComparison = comparison.StandardBodyChildren;

                int childCount = bodyChildrenOfFirst.Count;

                // If two transfer part components are to be used as instances, then we still require that they have the same number of child components.
                if (childCount != bodyChildrenOfComparison.Count)
                {
                    return false;
                }

                for (int i = 0; i < childCount; i++)
                {
                    TransferStandardBodyComponent childOfFirst = bodyChildrenOfFirst[i];
                    TransferStandardBodyComponent childOfComparison = bodyChildrenOfComparison[i];

                    // If we have components with spot welds or points, then we require that they have matching amounts.
                    if (childOfFirst.SpotWelds.Count != childOfComparison.SpotWelds.Count)
                    {
                        return false;
                    }

                    if (childOfFirst.PinnedPoints.Count != childOfComparison.PinnedPoints.Count)
                    {
                        return false;
                    }

                    if (childOfFirst.DatumPoints.Count != childOfComparison.DatumPoints.Count)
                    {
                        return false;
                    }

                    // TransferSpotWeld objects contain a HardPoint property
                    // that has an XYZ position as well as a master vertex.
                    spotWeldsInOtherComponent.AddRange(childOfComparison.SpotWelds);
                }

                // If we've previously visited components with possibly matching spot welds, then we need to check them,
                // and if they do match, disable any weld matching functionality.
                if (ListsHaveAMatchingSpotWeld(spotWeldsInFirstComponent, spotWeldsInOtherComponent))
                {
                    foreach (TransferPartComponent occurrenceWithWeld in partInstanceOccurences)
                    {
                        foreach (TransferStandardBodyComponent child in occurrenceWithWeld.StandardBodyChildren)
                        {
                            child.SpotWelds = new List<TransferObjects.TransferSpotWeld>();
                        }
                    }

                    _plugin.PostWarningMessage(Resources.WeldedInstancesWarning);
                }

                // Complete our verification of instance matching by collecting a list of spot weld points in this instance,
                // and comparing with other occurrences.
                spotWeldsInFirstComponent.AddRange(spotWeldsInOtherComponent);
                // The lists already built up keep the welds gathered before the stripping, so
                // later iterations can match again and post the warning again.
                spotWeldsInOtherComponent.Clear();
            }

            return true;
        }

        /// <summary>
        /// Determines whether spot weld point positions match in either of two given lists.
        /// </summary>
        /// <param name="listOne">Either the first list of transfer part components, or a previous traversal.</param>
        /// <param name="listTwo">Either a list of transfer part components, or a list of nodes that have been traversed.</param>
        /// <returns>A boolean that determines whether a matching spot weld was found in the lists.</returns>
        private static bool ListsHaveAMatchingSpotWeld(List<TransferObjects.TransferSpotWeld> listOne, List<TransferObjects.TransferSpotWeld> listTwo)
        {
            foreach (TransferObjects.TransferSpotWeld weldOfInstanceOne in listOne)
            {
                foreach (TransferObjects.TransferSpotWeld weldOfInstanceTwo in listTwo)
                {
                    // Only HardPoint equality is compared here. The type of HardPoint decides what
                    // counts as equal.
                    if (weldOfInstanceOne.HardPoint.Equals(weldOfInstanceTwo.HardPoint))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
