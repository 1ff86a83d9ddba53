using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the curves where the planes of datums meet target bodies: imprinted on the target
    /// faces as edges (imprintAsEdges), or else kept as curves of the targets' parts.
    /// </summary>
    public sealed class ImprintCurvesFromDatumCommand : ICommand
    {
        private readonly ICollection<INominalBody> targetNomBodies;
        private readonly ICollection<IDatum> toolDatums;
        private readonly bool imprintAsEdges;
        private readonly CommandResults results;

        public ImprintCurvesFromDatumCommand(ICollection<INominalBody> targetNomBodies, ICollection<IDatum> toolDatums, bool imprintAsEdges, CommandResults results)
        {
            Argument.IsNotNull("targetNomBodies", targetNomBodies);
            Argument.IsNotNull("toolDatums", toolDatums);
            this.targetNomBodies = targetNomBodies;
            this.toolDatums = toolDatums;
            this.imprintAsEdges = imprintAsEdges;
            this.results = results ?? new CommandResults();
        }

        /// <summary>The edges imprinted, once the command has run.</summary>
        public ICollection<INominalEdge> ImprintedEdges { get; private set; }

        public string Name
        {
            get { return "Intersect"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ImprintedEdges = new List<INominalEdge>();
            bool made = false;
            foreach (INominalBody target in this.targetNomBodies.Where(b => b != null && !b.IsDeleted))
            {
                foreach (IDatum datum in this.toolDatums.Where(d => d != null && !d.IsDeleted))
                {
                    IPlane plane = datum.Plane.CreateTransformedCopy(TransformOcc.GetTransformFromMaster(target).Inverse);
                    using (ISolidBody sheet = DefaultModeler.Modeler.CreateModel().CreateSheet(plane))
                        made |= ImprintCurvesFromBodyCommand.ImprintIntersections(target, sheet, this.imprintAsEdges, false, this.results, ImprintedEdges);
                }
            }
            if (!made)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
