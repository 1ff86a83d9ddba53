/*
 * Wraps a subdivision face for the hybrid body, passing the hole flag straight through to the
 * wrapped geometric face and gathering the face's vertices from its edges. Vertices come from the
 * topological face's edges when one exists and otherwise from the geometric face's edges, with
 * each endpoint mapped through HybridVertex.Resolve against the owning body.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public class HybridSubDFace : HybridFace, ISubDivFace
    {
        internal HybridSubDFace(HybridBody parent, ISubDivFace innerFace) :
            base(parent, innerFace)
        {

        }

        public bool IsHole
        {
            get
            {
                return((ISubDivFace) geomFace).IsHole;
            }
            set
            {
                ((ISubDivFace)geomFace).IsHole = value;
            }
        }

        public ICollection<IVertex> Vertices
        {
            get
            {
                // A set keeps endpoints shared by neighbouring edges from being added twice,
                // provided Resolve returns equal objects for the same vertex.
                var ret = new HashSet<IVertex>();
                if (topoFace != null)
                {
                    foreach (var edge in topoFace.Edges)
                    {
                        // An edge missing either endpoint is skipped as a whole, so even its known
                        // end is left out.
                        if (edge.Start != null && edge.End != null)
                        {
                            ret.Add(HybridVertex.Resolve(parent, edge.Start));
                            ret.Add(HybridVertex.Resolve(parent, edge.End));
                        }
                    }
                }
                else
                {
                    foreach (var edge in geomFace.Edges)
                    {
                        if (edge.Start != null && edge.End != null)
                        {
                            ret.Add(HybridVertex.Resolve(parent, edge.Start));
                            ret.Add(HybridVertex.Resolve(parent, edge.End));
                        }
                    }
                }

                return ret;
            }
        }
    }
}
