using System.Collections.Generic;
using System.Linq;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Suppresses the picked edges from the analysis mesh (the mesher leaves them out and meshes
    /// across them), or with unsuppress takes them back in.
    /// </summary>
    public class AmiSuppressEdgesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<ISelectionPoint> selection;
        private readonly bool isUnsuppress;

        public AmiSuppressEdgesCommand(IInteractionWindow window, IEnumerable<ISelectionPoint> selection, bool isUnsuppress)
            : base(window)
        {
            Argument.IsNotNull("selection", selection);
            this.selection = selection.ToList();
            this.isUnsuppress = isUnsuppress;
        }

        public string Name
        {
            get { return isUnsuppress ? "Unsuppress Edges" : "Suppress Edges"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> edges = selection.Select(p => p.Target).OfType<INominalEdge>()
                .Where(e => !e.IsDeleted).Cast<IEvaluation>().Distinct().ToList();
            if (edges.Count == 0)
                throw CommandException.Create(Name);
            bool done = false;
            foreach (IGrouping<ILorlaLin, IEvaluation> modelerEdges in edges.GroupBy(AmiMeshHelper.GetMeshModeler))
            {
                if (modelerEdges.Key == null)
                    continue;
                List<IMelmedexTopologyReference> references = modelerEdges.Select(AmiMeshHelper.GetTopologyReference).Where(r => r != null).ToList();
                if (references.Count == 0)
                    continue;
                modelerEdges.Key.SetSuppressionState(references, !isUnsuppress);
                done = true;
            }
            if (!done)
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
