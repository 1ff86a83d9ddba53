using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Debug aid: selects the laminar edges of a body (edges with a face on one side only) and
    /// reports how many there are.
    /// </summary>
    public class DebugShowLaminarEdgesCommand : WindowCommand, ICommand
    {
        private readonly INominalBody body;

        public DebugShowLaminarEdgesCommand(IInteractionWindow window, INominalBody body)
            : base(window)
        {
            this.body = body;
        }

        public string Name
        {
            get { return "Debug - Laminar Edges"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalEdge> laminarEdges = body.Edges.Where(edge => edge.Faces.Count == 1).ToList();
            Window.RootContext.Selection = new CollectionConverter<INominalEdge, IEvaluation>(laminarEdges);
            Session.Current.StatusQueue.ReportStatus(string.Format("{0}: {1} laminar edges.", body.GetName(true), laminarEdges.Count), StatusMessageType.Information);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
