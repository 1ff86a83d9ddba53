using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes the mesh of bodies, faces, edges, beams and meshes through their mesh modeler. With
    /// fromBlocking the items' blockings remake their block mesh afterwards (unless the setting keeps a
    /// preserved blocking mesh); resetSelection empties the selection first.
    /// </summary>
    public class AmiDeleteMeshCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> items;
        private readonly DeleteMeshSetting deleteMeshSettings;
        private readonly bool fromBlocking;
        private readonly bool resetSelection;

        public AmiDeleteMeshCommand(IInteractionWindow window, ICollection<IEvaluation> items, DeleteMeshSetting deleteMeshSettings, bool fromBlocking, bool resetSelection)
            : base(window)
        {
            Argument.IsNotNull("items", items);
            this.items = items.ToList();
            this.deleteMeshSettings = deleteMeshSettings;
            this.fromBlocking = fromBlocking;
            this.resetSelection = resetSelection;
        }

        public string Name
        {
            get { return "Delete Mesh"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> live = items.Where(e => e != null && !e.IsDeleted).Distinct().ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            if (resetSelection)
                Window.RootContext.Selection = new List<IEvaluation>();

            foreach (IGrouping<ILorlaLin, IEvaluation> modelerItems in live.GroupBy(AmiMeshHelper.GetMeshModeler))
            {
                if (modelerItems.Key == null)
                    continue;
                List<IMelmedexTopologyReference> references = modelerItems.Select(AmiMeshHelper.GetTopologyReference).Where(r => r != null).ToList();
                if (references.Count > 0)
                    modelerItems.Key.DeleteMesh(references);
            }

            if (!fromBlocking || deleteMeshSettings == DeleteMeshSetting.DoNotOverridePreservedBlockingMesh)
                return;
            var blockings = new List<IBlocking>();
            foreach (IEvaluation item in live)
            {
                IBlocking blocking = null;
                if (item is IMesh)
                    blocking = Blocking.GetBlocking((IMesh)item);
                else
                {
                    INominalBody body = item.GetParentOrSelf<INominalBody>();
                    if (body != null)
                        blocking = Blocking.GetBlocking(body);
                }
                if (blocking != null && !blocking.IsDeleted && !blockings.Contains(blocking))
                    blockings.Add(blocking);
            }
            foreach (IBlocking blocking in blockings)
            {
                IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                if (hexaBlocking == null)
                    continue;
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
