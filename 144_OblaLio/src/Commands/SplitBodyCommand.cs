using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Nominal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits a body along closed loops of its edges: the faces of the body fall into sets linked
    /// across the edges that are not in the loops; the first set stays in the body, each other set
    /// becomes a body of its own.
    /// </summary>
    public sealed class SplitBodyCommand : ContextCommand, ICommand
    {
        private readonly INominalBody nomBody;
        private readonly ICollection<INominalEdge> nomEdges;
        private readonly ICollection<INominalFace> nomFaces;
        private readonly CommandResults results;

        /// <summary>
        /// nomFaces, when not empty, are the faces split into sets (else all faces of the body).
        /// </summary>
        public SplitBodyCommand(IRootContext context, INominalBody nomBody, ICollection<INominalEdge> nomEdges, ICollection<INominalFace> nomFaces, CommandResults results)
            : base(context)
        {
            Argument.IsNotNull("nomBody", nomBody);
            Argument.IsNotNull("nomEdges", nomEdges);
            this.nomBody = nomBody;
            this.nomEdges = nomEdges;
            this.nomFaces = nomFaces ?? new List<INominalFace>();
            this.results = results ?? new CommandResults();
        }

        /// <summary>
        /// True when the edges make closed loops: each of their vertices is met by an even number
        /// of them. closedLoopCount is the number of loops (connected groups of the edges).
        /// </summary>
        public static bool IsClosedLoopsConditionMet(INominalBody nomBody, ICollection<INominalEdge> nomEdges, out int closedLoopCount)
        {
            closedLoopCount = 0;
            if (nomBody == null || nomEdges == null || nomEdges.Count == 0)
                return false;
            List<IEdge> edges = Occurrence.GetMasters(nomEdges).Where(e => e != null && !e.IsDeleted).Select(e => e.ModelerEdge).ToList();
            var points = new List<Point3D>();
            var degrees = new List<int>();
            var groupOf = new List<int>();
            foreach (IEdge edge in edges)
            {
                int start = IndexOfPoint(points, degrees, groupOf, edge.StartVertexPoint);
                int end = IndexOfPoint(points, degrees, groupOf, edge.EndVertexPoint);
                degrees[start]++;
                degrees[end]++;
                int from = groupOf[end];
                int to = groupOf[start];
                for (int i = 0; i < groupOf.Count; i++)
                {
                    if (groupOf[i] == from)
                        groupOf[i] = to;
                }
            }
            if (degrees.Any(d => d % 2 != 0))
                return false;
            closedLoopCount = groupOf.Distinct().Count();
            return closedLoopCount > 0;
        }

        /// <summary>
        /// The faces (all faces of the body when none are given) in sets linked across the edges
        /// that are not splitters. With no closed loop the faces stay one set.
        /// </summary>
        public static IList<Set<INominalFace>> MakeSetsOfTopoLinkedFaces(INominalBody nomBody, ICollection<INominalFace> nomFaces, ICollection<INominalEdge> splitters, int closedLoopCount)
        {
            var faces = new Set<INominalFace>(nomFaces != null && nomFaces.Count > 0 ? nomFaces : nomBody.Faces);
            var sets = new List<Set<INominalFace>>();
            if (closedLoopCount <= 0)
            {
                sets.Add(faces);
                return sets;
            }
            var cut = new Set<INominalEdge>(splitters);
            var done = new Set<INominalFace>();
            foreach (INominalFace seed in faces)
            {
                if (done.Contains(seed))
                    continue;
                var set = new Set<INominalFace>();
                var pending = new Stack<INominalFace>();
                pending.Push(seed);
                done.Add(seed);
                while (pending.Count > 0)
                {
                    INominalFace face = pending.Pop();
                    set.Add(face);
                    foreach (INominalEdge edge in face.Edges)
                    {
                        if (cut.Contains(edge))
                            continue;
                        foreach (INominalFace next in edge.Faces)
                        {
                            if (faces.Contains(next) && !done.Contains(next))
                            {
                                done.Add(next);
                                pending.Push(next);
                            }
                        }
                    }
                }
                sets.Add(set);
            }
            return sets;
        }

        public string Name
        {
            get { return "Split Body"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            INominalBody master = Occurrence.GetMaster(this.nomBody);
            ICollection<INominalEdge> edges = Occurrence.GetMasters(this.nomEdges);
            int closedLoopCount;
            if (!IsClosedLoopsConditionMet(master, edges, out closedLoopCount))
                throw CommandException.Create(Name);
            IList<Set<INominalFace>> sets = MakeSetsOfTopoLinkedFaces(master, Occurrence.GetMasters(this.nomFaces), edges, closedLoopCount);
            if (sets.Count < 2)
                throw CommandException.Create(Name);

            this.results.AddBody(master);
            foreach (Set<INominalFace> set in sets.Skip(1))
            {
                INominalBody separated = SplitFaceHelper.SeparateFacesToNewBody(master, set, new CopyTracker(TrackerOptions.Fragments | TrackerOptions.Faces));
                if (separated != null)
                    this.results.AddBody(separated);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private static int IndexOfPoint(List<Point3D> points, List<int> degrees, List<int> groupOf, Point3D point)
        {
            for (int i = 0; i < points.Count; i++)
            {
                if ((points[i] - point).Magnitude < Accuracy.LengthAccuracy)
                    return i;
            }
            points.Add(point);
            degrees.Add(0);
            groupOf.Add(groupOf.Count);
            return points.Count - 1;
        }
    }
}
