using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    /// <summary>
    /// Intersects target bodies with tool bodies (Combine's intersect): each target is split by
    /// the tools as the options say (the target only, both ways making all regions, or the tools
    /// taken out), the tools kept or not. Done by IntersectHelper.IntersectManyBodies.
    /// </summary>
    public sealed class IntersectBodiesCommand : ICommand
    {
        private readonly ICollection<INominalBody> targetNomBodies;
        private readonly ICollection<INominalBody> toolNomBodies;
        private readonly IntersectOptions options;
        private readonly CommandResults results;

        public IntersectBodiesCommand(ICollection<INominalBody> targetNomBodies, ICollection<INominalBody> toolNomBodies, IntersectOptions options, CommandResults results)
        {
            Argument.IsNotNull("targetNomBodies", targetNomBodies);
            Argument.IsNotNull("toolNomBodies", toolNomBodies);
            this.targetNomBodies = targetNomBodies;
            this.toolNomBodies = toolNomBodies;
            this.options = options;
            this.results = results ?? new CommandResults();
        }

        /// <summary>How the intersection went, once the command has run.</summary>
        public IntersectHelper.IntersectResults IntersectResults { get; private set; }

        public string Name
        {
            get { return "Intersect"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalBody> targets = targetNomBodies.Where(b => b != null && !b.IsDeleted).ToList();
            List<INominalBody> tools = toolNomBodies.Where(b => b != null && !b.IsDeleted && !targets.Contains(b)).ToList();
            if (targets.Count == 0 || tools.Count == 0)
                throw CommandException.Create(Name);
            IntersectResults = IntersectHelper.IntersectManyBodies(targets, tools, options, null, null, results);
            if (IntersectResults == null || IntersectResults.Status == IntersectHelper.Status.Failure)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
