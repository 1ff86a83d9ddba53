using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the crease factor of SubD edges and vertices: the picked edges of a SubD body's
    /// control cage, and the vertices of picked edge points, are creased by the body with the
    /// factor (1 soft to 7 sharp creases, -1 to -7 smooths), changing the body in place. Picks of
    /// anything else are left out.
    /// </summary>
    public sealed class SubDCreaseCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> selection;
        private readonly int creaseFactor;

        public SubDCreaseCommand(IInteractionWindow window, ICollection<IEvaluation> selection, int creaseFactor)
            : base(window)
        {
            this.selection = (selection ?? new List<IEvaluation>()).Where(e => e != null).ToList();
            this.creaseFactor = creaseFactor;
        }

        public string Name
        {
            get { return "Crease SubD"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var edges = new Dictionary<INominalBody, List<IEdge>>();
            var vertices = new Dictionary<INominalBody, List<IVertex>>();
            foreach (IEvaluation eval in selection)
            {
                IEvaluation master = Occurrence.GetMaster(eval);
                if (master.IsDeleted)
                    continue;
                if (master is INominalEdge edge && edge.ModelerEdge is ISubDivEdge)
                    Add(edges, edge.Parent, edge.ModelerEdge);
                else if (master is EdgePoint edgePoint && edgePoint.Vertex is ISubDivVertex
                    && edgePoint.Parent is INominalEdge parentEdge && parentEdge.ModelerEdge is ISubDivEdge)
                    Add(vertices, parentEdge.Parent, edgePoint.Vertex);
            }

            foreach (INominalBody body in edges.Keys.Union(vertices.Keys).ToList())
            {
                ISubDivBody subDivBody = body.Form.Body as ISubDivBody;
                if (subDivBody == null)
                    continue;
                List<IEdge> bodyEdges;
                if (edges.TryGetValue(body, out bodyEdges))
                    subDivBody.CreaseEdges(bodyEdges, creaseFactor, new BodyTracker(body));
                List<IVertex> bodyVertices;
                if (vertices.TryGetValue(body, out bodyVertices))
                    subDivBody.CreaseVertices(bodyVertices, creaseFactor, new BodyTracker(body));
            }
        }

        private static void Add<T>(Dictionary<INominalBody, List<T>> items, INominalBody body, T item)
        {
            List<T> list;
            if (!items.TryGetValue(body, out list))
            {
                list = new List<T>();
                items.Add(body, list);
            }
            if (!list.Contains(item))
                list.Add(item);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
