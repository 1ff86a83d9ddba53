using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes an O-grid in blocks through the block modeler (per blocking of the entities picked): a new one
    /// (IHexaBlocking.CreateOGrid, the inner shape linked to the outer when asked) or a change of the offset of one
    /// already there (ModifyOGrid); the offset is a ratio, or an absolute layer thickness. The blockings then refresh
    /// their block entities and block mesh.
    /// </summary>
    public class CreateOGridCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evaluations;
        private readonly double offsetValue;
        private readonly bool absolute;
        private readonly bool modify;
        private readonly bool linkShape;

        public CreateOGridCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, double offsetValue, bool absolute, bool modify, bool linkShape)
            : base(window)
        {
            Argument.IsNotNull("evaluations", evaluations);
            this.evaluations = evaluations.ToList();
            this.offsetValue = offsetValue;
            this.absolute = absolute;
            this.modify = modify;
            this.linkShape = linkShape;
        }

        public string Name
        {
            get { return modify ? "Modify O-Grid" : "Create O-Grid"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> live = evaluations.Where(e => e != null && !e.IsDeleted && BlockingHelper.GetBlocking(new[] { e }) != null).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IEvaluation> group in live.GroupBy(e => BlockingHelper.GetBlocking(new[] { e })))
            {
                IHexaBlocking hexaBlocking = group.Key.IsDeleted ? null : group.Key.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                int status = modify
                    ? hexaBlocking.ModifyOGrid(group.ToList(), offsetValue, absolute)
                    : hexaBlocking.CreateOGrid(group.ToList(), offsetValue, absolute, linkShape);
                if (status != 0)
                    throw CommandException.Create(Name, group.ToList());
                hexaBlocking.AddUndoAction();
                group.Key.UpdateBlockEntities();
                hexaBlocking.SetBlockMeshModified();
                hexaBlocking.UpdateBlockMesh();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
