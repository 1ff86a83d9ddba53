using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Extensibility;
using SyreNor.TransferComponents;

namespace SyreNor.Processing.Utilities
{
  static internal class FlattenedComponentSorter
  {
    /// <summary>
    /// Returns only part components, grouped so that every occurrence of one master part sits
    /// together. The groups follow the order of the first occurrence of each master in the input,
    /// and the members of a group follow the reverse breadth-first order.
    /// </summary>
    public static System.Collections.Generic.List<ITransferComponent> Sort(System.Collections.Generic.List<ITransferComponent> unsortedComponents)
    {
      System.Collections.Generic.List<SyreNor.TransferComponents.ITransferComponent> components = new System.Collections.Generic.List<ITransferComponent>();

      // Sort the list in reverse breadth first
      System.Collections.Generic.List<SyreNor.TransferComponents.ITransferComponent> sortedList = SortReverseBreadthFirst(unsortedComponents);

      // Build up a collection of instance parts in case the losing part/instance
      // comes first in the list
      System.Collections.Generic.Dictionary<OblaLio.Api.V18.IPart, System.Collections.Generic.List<SyreNor.TransferComponents.TransferPartComponent>> partOccurencesDictionary = new System.Collections.Generic.Dictionary<OblaLio.Api.V18.IPart, System.Collections.Generic.List<SyreNor.TransferComponents.TransferPartComponent>>();

      // Index every part occurrence by its master before the main pass, so a group can be emitted
      // whole even when the input reaches a later occurrence first.
      foreach (SyreNor.TransferComponents.ITransferComponent component in sortedList)
      {
        SyreNor.TransferComponents.TransferPartComponent partComponent = component as SyreNor.TransferComponents.TransferPartComponent;

        if (partComponent != null)
        {
          if (!partOccurencesDictionary.ContainsKey(partComponent.PartMaster))
          {
            partOccurencesDictionary.Add(partComponent.PartMaster, new System.Collections.Generic.List<SyreNor.TransferComponents.TransferPartComponent>());
          }

          partOccurencesDictionary[partComponent.PartMaster].Add(partComponent);
        }
      }

      // Re-sort our unsorted list to account for true definitions being traversed after the false definitions
      foreach (SyreNor.TransferComponents.ITransferComponent component in unsortedComponents)
      {
        // Make sure it hasn't been added by its instance
        if (!components.Contains(component))
        {
          SyreNor.TransferComponents.TransferPartComponent partComponent = component as SyreNor.TransferComponents.TransferPartComponent;

          // Components that are not part components are never added, so they are absent from the
          // result.
          if (partComponent != null)
          {
            // This lookup cannot miss, because the first loop indexed every part component of the
            // same input.
            System.Collections.Generic.List<SyreNor.TransferComponents.TransferPartComponent> partOccurencesList = partOccurencesDictionary[partComponent.PartMaster];

            components.AddRange(partOccurencesList);
          }
        }
      }

      return components;
    }

    /// <summary>
    /// Sorts the unsorted components based on their depth
    /// </summary>
    /// <param name="unsortedComponents"></param>
    /// <returns></returns>
    static private System.Collections.Generic.List<SyreNor.TransferComponents.ITransferComponent> SortReverseBreadthFirst(System.Collections.Generic.List<SyreNor.TransferComponents.ITransferComponent> unsortedComponents)
    {
      System.Collections.Generic.List<SyreNor.TransferComponents.ITransferComponent> sortedList = new System.Collections.Generic.List<SyreNor.TransferComponents.ITransferComponent>();

      // Save the highest index for each depth
      System.Collections.Generic.Dictionary<uint, int> highestIndexPerDepthDictionary = new System.Collections.Generic.Dictionary<uint, int>();

      foreach (SyreNor.TransferComponents.ITransferComponent component in unsortedComponents)
      {
        int bestIndex = 0;

        // A depth already seen goes straight after the recorded highest index for that depth,
        // which keeps components of equal depth in input order.
        if (highestIndexPerDepthDictionary.ContainsKey(component.Depth))
        {
          // Grab the highest index for components of the same depth
          bestIndex = highestIndexPerDepthDictionary[component.Depth] + 1;
        }
        else
        {
          // Iterate through the components sorted up to this point, getting the highest index
          // of a component of higher depth
          foreach (System.Collections.Generic.KeyValuePair<uint, int> pair in highestIndexPerDepthDictionary)
          {
            // Only depths deeper than the current component can push its insertion point forward.
            if (component.Depth < pair.Key &&
                bestIndex <= pair.Value)
            {
              bestIndex = pair.Value + 1;
            }
          }
        }

        // Insert the component at the smallest index found - always greater than previous depth, or never
        // greater than the same depth
        sortedList.Insert(bestIndex, component);
        // The insert shifts later items one step right, so indices recorded at or after it move
        // along with them.
        foreach (uint depth in new System.Collections.Generic.List<uint>(highestIndexPerDepthDictionary.Keys))
        {
          if (highestIndexPerDepthDictionary[depth] >= bestIndex)
            highestIndexPerDepthDictionary[depth]++;
        }

        // Only ever raise the recorded index for a depth.
        if (!highestIndexPerDepthDictionary.ContainsKey(component.Depth))
        {
          highestIndexPerDepthDictionary.Add(component.Depth, bestIndex);
        }
        else if (highestIndexPerDepthDictionary[component.Depth] < bestIndex)
        {
          highestIndexPerDepthDictionary[component.Depth] = bestIndex;
        }
      }

      return sortedList;
    }
  }
}
