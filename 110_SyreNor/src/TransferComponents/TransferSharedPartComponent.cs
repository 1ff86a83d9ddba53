/*
 * Specializes the part component for parts that share topology. The constructor attaches a tracker
 * after the base setup, and the class holds share-topology grouping info. GetInvalidSharedEdges
 * gathers, for each edge, the cross sections that every beam child assigns to it. It reports the
 * edges whose cross sections are not all equal.
 */
using System.Collections.Generic;
using System.Linq;
using SyreNor.TransferObjects;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;

namespace SyreNor.TransferComponents
{
  internal class TransferSharedPartComponent : TransferPartComponent
  {
    public TransferSharedPartComponent(ITransferComponent parentComponent, IPart part, Tracker tracker, IComponent component = null)
      : base(parentComponent, part, component)
    {
      Tracker = tracker;
    }

    public ShareTopologyType SharedTopologyAttribute
    {
      get { return this.Part.ShareTopology; }
    }

    /// <summary>
    /// Returns the collection of edges on this TransferSharedPartComponent that have multiple
    /// cross section definitions.
    /// </summary>
    /// <returns>The erroneous edges.</returns>
    public List<OblaLio.Api.V23.Modeler.Edge> GetInvalidSharedEdges()
    {
      List<OblaLio.Api.V23.Modeler.Edge> edges = new List<OblaLio.Api.V23.Modeler.Edge>();
      // Maps each edge to every cross section that any beam child gives it, keeping duplicates.
      Dictionary<OblaLio.Api.V23.Modeler.Edge, List<TransferCrossSection>> edgeToCrossSection = new Dictionary<OblaLio.Api.V23.Modeler.Edge, List<TransferCrossSection>>();
      foreach (TransferBeamBodyComponent beamBody in this.BeamBodyChildren)
      {
        foreach (KeyValuePair<OblaLio.Api.V23.Modeler.Edge, TransferCrossSection> kvp in beamBody.EdgeToCrossSectionCollection)
        {
          List<TransferCrossSection> crossSecs = null;
          if (!edgeToCrossSection.TryGetValue(kvp.Key, out crossSecs))
          {
            crossSecs = new List<TransferCrossSection>();
            edgeToCrossSection.Add(kvp.Key, crossSecs);
          }

          crossSecs.Add(kvp.Value);
        }
      }

      foreach (KeyValuePair<OblaLio.Api.V23.Modeler.Edge, List<TransferCrossSection>> kvp in edgeToCrossSection)
      {      
        var crossSecs = kvp.Value;
        // An edge used by a single beam entry cannot conflict.
        if (crossSecs.Count == 1)
          continue;

        TransferCrossSection firstCrossSec = crossSecs.First();
        // Each cross section is compared with the first one through Equals, and an edge is added
        // at most once. Example: cross sections [A, A, B] list the edge, while [A, A] do not.
        foreach (TransferCrossSection crossSec in crossSecs)
        {
          if(!firstCrossSec.Equals(crossSec))
            if(!edges.Contains(kvp.Key))
              edges.Add(kvp.Key);
        }
      }

      return edges;
    }

    /// <summary>
    /// The grouping and misc. share topology info for this Part.
    /// </summary>
    public TransferShareTopologyGroupsInfo ShareTopologyGroupsInfo { get; set; }
  }
}
