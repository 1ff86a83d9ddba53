using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Extensibility;
using SyreNor.TransferObjects;
using SyreNor.TransferComponents;

namespace SyreNor.Processing.Utilities
{
  static internal class InstanceValidator
  {
    /// <summary>
    /// Iterates through all the transfer part components.  If any share a common master part,
    /// they're assigned as occurrences to one another.
    /// The receiving application handles the instancing.
    /// </summary>
    /// <param name="rootAssembly"></param>
    static public void Validate(AssemblyProcessor processor, TransferAssemblyComponent rootAssembly)
    {
      // Pull all the part components
      System.Collections.Generic.List<TransferComponents.TransferPartComponent> allPartComponents = TransferAssemblyComponent.GetAllPartComponents(rootAssembly).OfType<TransferComponents.TransferPartComponent>().ToList();

      // If they choose not to use instances, set all parts instance valid to false
      if (processor.Preferences.ImportUsingInstances)
      {
        // Build up a master parts list
        System.Collections.Generic.Dictionary<OblaLio.Api.V18.IPart, System.Collections.Generic.List<SyreNor.TransferComponents.TransferPartComponent>> partMasterDictionary = new System.Collections.Generic.Dictionary<OblaLio.Api.V18.IPart, System.Collections.Generic.List<SyreNor.TransferComponents.TransferPartComponent>>();

        foreach (SyreNor.TransferComponents.TransferPartComponent partComponent in allPartComponents)
        {
          if (!partMasterDictionary.ContainsKey(partComponent.PartMaster))
          {
            partMasterDictionary.Add(partComponent.PartMaster, new System.Collections.Generic.List<SyreNor.TransferComponents.TransferPartComponent>());
          }

          partMasterDictionary[partComponent.PartMaster].Add(partComponent);
        }

        foreach (System.Collections.Generic.KeyValuePair<OblaLio.Api.V18.IPart, System.Collections.Generic.List<SyreNor.TransferComponents.TransferPartComponent>> pair in partMasterDictionary)
        {
          System.Collections.Generic.List<TransferComponents.TransferPartComponent> partComponents = pair.Value;

          bool isInstancingPlausible = false;

          // If part has more than one instance, designate it for potential instancing
          if (partComponents.Count > 1)
          {
            isInstancingPlausible = true;

            // Do they have matching components? They're exactly the same if they do
            if (!HasMatchingComponents(partComponents))
            {
              isInstancingPlausible = false;
            }

            // If we're still plausible, check for hard point data
            if (isInstancingPlausible && !HasValidHardPointVertexData(partComponents))
            {
              isInstancingPlausible = false;
            }
          }

          foreach (SyreNor.TransferComponents.TransferPartComponent partComponent in partComponents)
          {
            // Only mark the "recognized" part as needing processing, it's more efficient
            partComponent.IsMasterOccurrence = (isInstancingPlausible && (partComponent.Transform == OblaLio.Api.V18.Geometry.Matrix.Identity));

            partComponent.IsValidInstance = isInstancingPlausible;

            // If instance is valid, we do need to signal our other part components to move along
            if (isInstancingPlausible)
            {
              // Every occurrence in the group receives the same list reference, and that list
              // includes the occurrence itself.
              partComponent.Instances = partComponents;
            }
          }
        }
      }
      else
      {
        foreach (SyreNor.TransferComponents.TransferPartComponent partComponent in allPartComponents)
        {
          // Only IsValidInstance is reset here. IsMasterOccurrence and Instances keep whatever
          // values they already had.
          partComponent.IsValidInstance = false;
        }
      }
    }

    /// <summary>
    /// Returns if parts have matching child-component structure
    /// </summary>
    /// <param name="partInstanceOccurences"></param>
    /// <returns></returns>
    static private bool HasMatchingComponents(System.Collections.Generic.List<SyreNor.TransferComponents.TransferPartComponent> partInstanceOccurences)
    {
      SyreNor.TransferComponents.TransferPartComponent firstPart = partInstanceOccurences.First();

      foreach (SyreNor.TransferComponents.TransferPartComponent partComponent in partInstanceOccurences)
      {
        bool childCountMatch = firstPart.ChildComponents.Count == partComponent.ChildComponents.Count;
        bool collapsedPartCountMatch = firstPart.CollapsedParts.Count == partComponent.CollapsedParts.Count;

        if (!childCountMatch ||
            !collapsedPartCountMatch ||
             partComponent.WasMirroredPart ||
            (partComponent as SyreNor.TransferComponents.TransferExplodeComponent) != null)
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Returns if part instance occurences have spot weld, pinned point, and datum point counts that match.
    /// </summary>
    /// <param name="partInstanceOccurences"></param>
    /// <returns></returns>
    static private bool HasValidHardPointVertexData(System.Collections.Generic.List<SyreNor.TransferComponents.TransferPartComponent> partInstanceOccurences)
    {
      SyreNor.TransferComponents.TransferPartComponent firstPart = partInstanceOccurences.First();

      foreach (SyreNor.TransferComponents.TransferPartComponent partComponent in partInstanceOccurences)
      {
        System.Collections.Generic.List<TransferComponents.TransferStandardBodyComponent> firstBodyChildrenList = firstPart.StandardBodyChildren;
        System.Collections.Generic.List<TransferComponents.TransferStandardBodyComponent> partComponentBodyChildrenList = partComponent.StandardBodyChildren;

        int bodyChildCount = firstBodyChildrenList.Count;

        if (bodyChildCount != partComponentBodyChildrenList.Count)
        {
          return false;
        }

        for (int i = 0; i < bodyChildCount; ++i)
        {
          TransferComponents.TransferStandardBodyComponent firstBody = firstBodyChildrenList[i];
          TransferComponents.TransferStandardBodyComponent partInstanceBody = partComponentBodyChildrenList[i];
          
          if (firstBody.SpotWelds.Count != partInstanceBody.SpotWelds.Count)
          {
            return false;
          }

          if (firstBody.PinnedPoints.Count != partInstanceBody.PinnedPoints.Count)
          {
            return false;
          }

          if (firstBody.DatumPoints.Count != partInstanceBody.DatumPoints.Count)
          {
            return false;
          }
        }
      }

      return true;
    }
  }
}
