using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Changes a mesh point's area of facets: fills its gaps, grows it by a ring of facets or
    /// shrinks it by one (MeshModifySelectionCommandType), and puts the changed point in its place
    /// in the window's selection (primary) or secondary selection.
    /// </summary>
    public sealed class MeshModifySelectionCommand : WindowCommand, ICommand
    {
        private readonly IMeshPoint meshPoint;
        private readonly MeshModifySelectionCommandType type;
        private readonly bool primary;

        public MeshModifySelectionCommand(IInteractionWindow window, IMeshPoint meshPoint, MeshModifySelectionCommandType type, bool primary)
            : base(window)
        {
            Argument.IsNotNull("meshPoint", meshPoint);
            this.meshPoint = meshPoint;
            this.type = type;
            this.primary = primary;
        }

        /// <summary>The changed mesh point, once the command has run; null when nothing changed.</summary>
        public IMeshPoint ResultMeshPoint { get; private set; }

        public string Name
        {
            get { return "Modify Facet Selection"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IMesh mesh = meshPoint.Parent;
            ConnectedMesh connectedMesh = mesh == null ? null : MeshBodyHelper.GetConnectedMesh(mesh);
            if (connectedMesh == null)
                return;

            ICollection<int> facets = meshPoint.GetAllFacets();
            HashSet<int> changed;
            switch (type)
            {
                case MeshModifySelectionCommandType.Expand:
                    changed = connectedMesh.ExpandSelection(facets);
                    break;
                case MeshModifySelectionCommandType.Shrink:
                    changed = connectedMesh.ShrinkSelection(facets);
                    break;
                default:
                    changed = connectedMesh.FillHoleInSelection(facets);
                    break;
            }
            if (changed == null || changed.Count == 0)
                return;

            IMeshPoint master = MeshPoint.Create(mesh, changed.ToArray());
            if (master == null)
                return;
            ResultMeshPoint = Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, master);

            IInteractionContext context = Window.RootContext;
            List<IEvaluation> selection = (primary ? context.Selection : context.SecondarySelection).Where(e => !Equals(e, meshPoint)).ToList();
            selection.Add(ResultMeshPoint);
            if (primary)
                context.Selection = selection;
            else
                context.SecondarySelection = selection;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
