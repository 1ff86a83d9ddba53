using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Helpers for subdivision (SubD) bodies.
    /// </summary>
    public static class SubDivHelper
    {
        /// <summary>
        /// Converts a SubD design body to a CAD body (its faces as stitched patches) in the same part,
        /// with the SubD body's name, layer and appearance. With deleteSubDBody the SubD body is
        /// deleted afterwards; otherwise both stay. False, with no body, when the body is no SubD body
        /// or the conversion gives nothing.
        /// </summary>
        public static bool ConvertSubDBodyToCAD(INominalBody subDBody, out INominalBody cadBody, bool deleteSubDBody)
        {
            cadBody = null;
            var subDivBody = ((IBodyForm)subDBody.Form).Body as ISubDivBody;
            if (subDivBody == null)
            {
                return false;
            }

            ICollection<ISolidBody> cadBodies = subDivBody.ConvertToCAD(null, null, null, true);
            if (cadBodies == null || cadBodies.Count == 0)
            {
                return false;
            }

            cadBody = NominalBody.CreateComplete(subDBody, cadBodies.First());
            if (deleteSubDBody)
            {
                subDBody.Delete();
            }

            return true;
        }

        /// <summary>
        /// With SubD proportional mode on, the vertices of SubD bodies that a move of the selection
        /// (faces, edges, edge end points) carries along, each with its proportion (1 at a selected
        /// vertex, falling to 0 at the proportional radius), per body. Null when the mode is off or
        /// no SubD vertex is selected.
        /// </summary>
        public static Dictionary<INominalBody, List<Pair<IVertex, double>>> GetProportionalDistances(ICollection<IEvaluation> selection)
        {
            if (selection == null || !UserSettings.Default.SubDProportionalMode)
            {
                return null;
            }

            var seeds = new Dictionary<INominalBody, HashSet<IVertex>>();
            foreach (IEvaluation eval in selection)
            {
                INominalBody nomBody = null;
                ICollection<IVertex> vertices = null;
                if (eval is INominalFace nomFace)
                {
                    nomBody = nomFace.Parent;
                    vertices = (nomFace.ModelerFace as ISubDivFace)?.Vertices;
                }
                else if (eval is INominalEdge nomEdge)
                {
                    nomBody = nomEdge.Parent;
                    vertices = nomEdge.ModelerEdge is ISubDivEdge subDivEdge ? new[] { subDivEdge.Start, subDivEdge.End } : null;
                }
                else if (eval is EdgePoint edgePoint && edgePoint.Vertex != null)
                {
                    nomBody = (edgePoint.Parent as INominalEdge)?.Parent;
                    vertices = new[] { edgePoint.Vertex };
                }

                if (nomBody == null || vertices == null || !(((IBodyForm)nomBody.Form).Body is ISubDivBody))
                {
                    continue;
                }

                if (!seeds.TryGetValue(nomBody, out HashSet<IVertex> bodySeeds))
                {
                    bodySeeds = new HashSet<IVertex>();
                    seeds.Add(nomBody, bodySeeds);
                }

                bodySeeds.UnionWith(vertices.Where(v => v != null));
            }

            var result = new Dictionary<INominalBody, List<Pair<IVertex, double>>>();
            double radius = UserSettings.Default.SubDProportionalRadius;
            foreach (KeyValuePair<INominalBody, HashSet<IVertex>> pair in seeds)
            {
                if (pair.Value.Count == 0)
                {
                    continue;
                }

                var subDivBody = (ISubDivBody)((IBodyForm)pair.Key.Form).Body;
                var distances = subDivBody.CalculateProportion(pair.Value, radius)
                    .Select(vd => new Pair<IVertex, double>(vd.Key, vd.Value))
                    .ToList();
                if (distances.Count > 0)
                {
                    result.Add(pair.Key, distances);
                }
            }

            return result.Count > 0 ? result : null;
        }
    }
}
