using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Extensibility;
using SyreNor.TransferObjects;
using SyreNor.TransferComponents;

namespace SyreNor.Processing.Utilities
{
  static internal class SpotWeldMateValidator
  {
    /// <summary>
    /// Mate matching is one-directional. A weld survives when its own master evaluation at another
    /// weld's face equals that other weld's hard point, whatever the other weld finds.
    /// </summary>
    static public void Validate(TransferAssemblyComponent rootAssembly)
    {
      // Rules for validation
      // 1. A spot weld is kept if another spot weld's hard point matches its master spot weld
      //    evaluation at that other weld's owner face
      // 2. If it's a singleton, it is removed

      System.Collections.Generic.Dictionary<TransferObjects.TransferSpotWeld, TransferComponents.TransferStandardBodyComponent> allSpotWelds = GetAllSpotWelds(rootAssembly);

      // Removal touches the body's SpotWelds list, not this dictionary, so enumeration is
      // unaffected. A weld that has already been removed can still serve as a mate for welds
      // tested later.
      foreach (System.Collections.Generic.KeyValuePair<TransferObjects.TransferSpotWeld, TransferComponents.TransferStandardBodyComponent> pair in allSpotWelds)
      {
        TransferObjects.TransferSpotWeld currentWeld = pair.Key;
        bool foundMate = false;

        // Checks every pair of welds, so the work grows with the square of the weld count.
        foreach (System.Collections.Generic.KeyValuePair<TransferObjects.TransferSpotWeld, TransferComponents.TransferStandardBodyComponent> secondaryPair in allSpotWelds)
        {
          TransferObjects.TransferSpotWeld otherWeld = secondaryPair.Key;
          OblaLio.Api.V18.Geometry.SurfaceEvaluation masterEvaluation;

          // Find any spot weld that shares the same master spot weld hard point
          // at this current weld's face
          if (!object.ReferenceEquals(currentWeld, otherWeld) &&
              currentWeld.WeldPoint.MasterSpotWeld.TryGetValue(otherWeld.OwnerFace, out masterEvaluation) &&
              (masterEvaluation != null) && (masterEvaluation.Point == otherWeld.HardPoint))
          {
            foundMate = true;
          }
        }

        // We have a singleton, get rid of it
        if (!foundMate)
        {
          // The weld is removed from the body recorded for it in GetAllSpotWelds.
          pair.Value.SpotWelds.Remove(currentWeld);
        }
      }
    }

    /// <summary>
    /// Will return all the spot welds found in a dictionary with the associated standard body component
    /// </summary>
    /// <param name="rootAssembly"></param>
    /// <returns></returns>
    static private System.Collections.Generic.Dictionary<TransferObjects.TransferSpotWeld, TransferComponents.TransferStandardBodyComponent> GetAllSpotWelds(TransferAssemblyComponent rootAssembly)
    {
      System.Collections.Generic.Dictionary<TransferObjects.TransferSpotWeld, TransferComponents.TransferStandardBodyComponent> allSpotWeldsDictionary = new System.Collections.Generic.Dictionary<TransferObjects.TransferSpotWeld, TransferComponents.TransferStandardBodyComponent>();

      System.Collections.Generic.List<TransferComponents.TransferPartComponent> allPartComponents = TransferAssemblyComponent.GetAllPartComponents(rootAssembly).OfType<TransferComponents.TransferPartComponent>().ToList();

      foreach (TransferComponents.TransferPartComponent partComponent in allPartComponents)
      {
        foreach (ITransferComponent childComponent in partComponent.ChildComponents)
        {
          TransferComponents.TransferStandardBodyComponent bodyComponent = childComponent as TransferComponents.TransferStandardBodyComponent;

          if (bodyComponent != null)
          {
            foreach (TransferObjects.TransferSpotWeld spotWeld in bodyComponent.SpotWelds)
            {
              // Dictionary.Add throws if the same weld object is listed under two bodies.
              allSpotWeldsDictionary.Add(spotWeld, bodyComponent);
            }
          }
        }
      }

      return allSpotWeldsDictionary;
    }
  }
}
