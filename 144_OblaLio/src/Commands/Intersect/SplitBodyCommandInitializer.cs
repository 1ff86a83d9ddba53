using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands.Intersect
{
    /// <summary>
    /// Records and replays a SplitBodyCommand: the body split, the edges it is split along and
    /// the faces split into sets (none: all faces of the body).
    /// </summary>
    public class SplitBodyCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;
        private readonly CommandResults results;

        public SplitBodyCommandInitializer(IRootContext context, INominalBody nomBody, ICollection<INominalEdge> nomEdges, ICollection<INominalFace> nomFaces,
            CommandResults results, ICommandInfo info = null)
            : base(true, info)
        {
            this.context = context;
            NomBody = nomBody;
            NomEdges = nomEdges ?? new List<INominalEdge>();
            NomFaces = nomFaces ?? new List<INominalFace>();
            this.results = results;
        }

        /// <summary>The body split.</summary>
        public INominalBody NomBody { get; private set; }

        /// <summary>The edges the body is split along.</summary>
        public ICollection<INominalEdge> NomEdges { get; private set; }

        /// <summary>The faces split into sets.</summary>
        public ICollection<INominalFace> NomFaces { get; private set; }

        public override ICommand GetCommand()
        {
            IRootContext rootContext = this.context ?? InteractionWindow.ActiveWindow.RootContext;
            return new SplitBodyCommand(rootContext, NomBody, NomEdges, NomFaces, this.results);
        }
    }
}
