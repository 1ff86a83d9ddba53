using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes the block-driven mesh of bodies and meshes (the mesh their block volumes gave them): the mesher
    /// drops their mesh, they are no longer recorded as driven by block volumes, and their blockings' block
    /// mesh is remade, unless the setting keeps a preserved blocking mesh.
    /// </summary>
    public class DeleteBlockMeshCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> items;
        private readonly DeleteMeshSetting deleteMeshSettings;
        private readonly bool resetSelection;

        public DeleteBlockMeshCommand(IInteractionWindow window, ICollection<IEvaluation> items, DeleteMeshSetting deleteMeshSettings, bool resetSelection)
            : base(window)
        {
            Argument.IsNotNull("items", items);
            this.items = items.ToList();
            this.deleteMeshSettings = deleteMeshSettings;
            this.resetSelection = resetSelection;
        }

        public string Name
        {
            get { return "Delete Block Mesh"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // Faces and edges stand for their body.
            List<IEvaluation> live = items.Where(e => e != null && !e.IsDeleted)
                .Select(e => e is IMesh ? e : e.GetParentOrSelf<INominalBody>())
                .Where(e => e != null)
                .Distinct()
                .ToList();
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

            var blockings = new List<IBlocking>();
            foreach (IEvaluation item in live)
            {
                IBlocking blocking = item is IMesh ? Blocking.GetBlocking((IMesh)item) : Blocking.GetBlocking((INominalBody)item);
                if (blocking != null && !blocking.IsDeleted && !blockings.Contains(blocking))
                    blockings.Add(blocking);
                BlockingBodies.BodyToBlockVolumes.Remove(item);
            }

            if (deleteMeshSettings == DeleteMeshSetting.DoNotOverridePreservedBlockingMesh)
                return;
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
