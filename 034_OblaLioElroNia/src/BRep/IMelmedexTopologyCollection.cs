/*
 * Groups topology references by kind into four collections: bodies, faces, edges and vertices. An
 * IsValid flag sits beside them. All five members are getters only, so callers can read each
 * collection but cannot replace it.
 */
using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.ElroNia.BRep
{
    public interface IMelmedexTopologyCollection
    {
        ICollection<IMelmedexTopologyReference> Bodies
        {
            get;
        }

        ICollection<IMelmedexTopologyReference> Faces
        {
            get;
        }

        ICollection<IMelmedexTopologyReference> Edges
        {
            get;
        }

        ICollection<IMelmedexTopologyReference> Vertices
        {
            get;
        }

        bool IsValid
        {
            get;
        }
    }
}
