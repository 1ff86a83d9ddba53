using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes gaps: the laminar edges of each body's gap are zipped shut when they close up with
    /// one another within the options' angle and distance (<see cref="FillHelper.ZipEdges"/>).
    /// </summary>
    public sealed class FixGapsCommand : FixCommand
    {
        private readonly ICollection<INominalEdge> edges;
        private readonly FixGapsOptions options;

        /// <summary>The command for the gap edges the selection points name.</summary>
        public FixGapsCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, FixGapsOptions options)
            : base(window)
        {
            edges = selectionPoints == null
                ? new List<INominalEdge>()
                : SelectionPoint.Evaluations(selectionPoints).OfType<INominalEdge>().ToList();
            this.options = options ?? FixGapsOptions.Default;
        }

        public override string NameSingular
        {
            get { return Resources.FixGapCommandName; }
        }

        public override string NamePlural
        {
            get { return Resources.FixGapsCommandName; }
        }

        public override string ProgressMessage
        {
            get { return Resources.FixGapsProgressMessage; }
        }

        public override void Apply()
        {
            foreach (IGrouping<INominalBody, INominalEdge> group in edges.Where(e => e != null && !e.IsDeleted)
                .Select(e => Occurrence.GetMaster(e)).Distinct().GroupBy(e => e.Parent).ToList())
            {
                INominalBody body = group.Key;
                if (body.IsDeleted)
                    continue;
                using (Transaction trans = new Transaction())
                {
                    if (FillHelper.ZipEdges(body.Form.Body, group.Select(e => e.ModelerEdge).ToList(), options.Angle, options.Distance, new BodyTracker(body)))
                        trans.Commit();
                }
            }
        }
    }
}
