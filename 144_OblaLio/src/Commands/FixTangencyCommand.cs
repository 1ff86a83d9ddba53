using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes edges where two faces meet at nearly (not exactly) tangent: the two faces of each edge
    /// are replaced with a single face, tangent to the faces around them, so the edge goes. Edges
    /// taken away by the fix of an earlier edge are skipped.
    /// </summary>
    public sealed class FixTangencyCommand : FixCommand
    {
        private readonly ICollection<INominalEdge> edges;

        public FixTangencyCommand(IInteractionWindow window, ICollection<INominalEdge> edges)
            : base(window)
        {
            this.edges = edges ?? new List<INominalEdge>();
        }

        public override string NameSingular
        {
            get { return "Fix Tangency"; }
        }

        public override string NamePlural
        {
            get { return "Fix Tangencies"; }
        }

        public override string ProgressMessage
        {
            get { return "Fixing tangency..."; }
        }

        public override void Apply()
        {
            ReplaceWithTangentFaces(Window.RootContext, edges);
        }

        /// <summary>
        /// For each edge of two faces (taken by its master, skipped once gone), replaces the two
        /// faces with a single face tangent to the faces around them.
        /// </summary>
        internal static void ReplaceWithTangentFaces(IRootContext rootContext, IEnumerable<INominalEdge> edges)
        {
            foreach (INominalEdge edge in edges.Where(e => e != null).Select(e => Occurrence.GetMaster(e)).Distinct().ToList())
            {
                if (edge.IsDeleted || edge.Faces.Count != 2)
                    continue;

                List<IEvaluation> pair = edge.Faces.Cast<IEvaluation>().ToList();
                List<IEvaluation> around = edge.Faces.SelectMany(f => f.AdjacentFaces)
                    .Where(f => !edge.Faces.Contains(f)).Distinct().Cast<IEvaluation>().ToList();
                ReplaceWithSingleFaceCommand command = ReplaceWithSingleFaceCommand.TryCreate(rootContext, pair, around, tangencyType: TangencyType.All);
                if (command == null)
                    continue;
                command.IgnoreRecord = true;
                Session.Current.ExecuteCommand(command);
            }
        }
    }
}
