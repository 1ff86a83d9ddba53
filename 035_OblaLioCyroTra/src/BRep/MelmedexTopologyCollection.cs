/*
 * Holds topology references split into body, face, edge and vertex groups. Either the caller
 * supplies the four lists, or one mixed sequence is sorted into fresh lists by each reference's
 * topology type. IsValid tells whether any group holds anything.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.ElroNia.BRep;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.CyroTra.BRep
{
    public class MelmedexTopologyCollection : IMelmedexTopologyCollection
    {
        /// <summary>
        /// Stores the caller's lists themselves, so later changes to them show through the
        /// properties. A null list makes IsValid throw.
        /// </summary>
        public MelmedexTopologyCollection(List<IMelmedexTopologyReference> faces, List<IMelmedexTopologyReference> edges, List<IMelmedexTopologyReference> vertices,
                                       List<IMelmedexTopologyReference> bodies)
        {
            Bodies = bodies;
            Faces = faces;
            Edges = edges;
            Vertices = vertices;
        }

        public MelmedexTopologyCollection(IEnumerable<IMelmedexTopologyReference> topologyReferences)
        {
            Bodies = new List<IMelmedexTopologyReference>();
            Faces = new List<IMelmedexTopologyReference>();
            Edges = new List<IMelmedexTopologyReference>();
            Vertices = new List<IMelmedexTopologyReference>();

            foreach (var topologyReference in topologyReferences)
            {
                // References of type TopoNone are dropped. Any type not listed here throws
                // ArgumentOutOfRangeException partway through the loop, so no collection is
                // returned.
                switch (topologyReference.TopologyType)
                {
                    case eTopologyType.TopoVertex:
                        Vertices.Add(topologyReference);
                        break;
                    case eTopologyType.TopoEdge:
                        Edges.Add(topologyReference);
                        break;
                    case eTopologyType.TopoFace:
                        Faces.Add(topologyReference);
                        break;
                    case eTopologyType.TopoBody:
                        Bodies.Add(topologyReference);
                        break;
                    case eTopologyType.TopoNone:
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// The setters are private, but the collections are mutable and may be the caller's own
        /// lists.
        /// </summary>
        public ICollection<IMelmedexTopologyReference> Bodies { get; private set; }
        public ICollection<IMelmedexTopologyReference> Faces { get; private set; }
        public ICollection<IMelmedexTopologyReference> Edges { get; private set; }
        public ICollection<IMelmedexTopologyReference> Vertices { get; private set; }

        /// <summary>
        /// False only when all four groups are empty, for example for a sequence that holds only
        /// TopoNone references.
        /// </summary>
        public bool IsValid
        {
            get { return Bodies.Any() || Faces.Any() || Edges.Any() || Vertices.Any(); }
        }
    }
}
