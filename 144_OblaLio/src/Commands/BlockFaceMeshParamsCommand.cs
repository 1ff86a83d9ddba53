using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the size controls of block faces through the block modeler (IHexaBlocking.SetFaceSizeControls, per
    /// blocking of the faces): the element size, growth height and growth rate given; a value not given keeps the
    /// face's own. The blockings then refresh their block entities and block mesh.
    /// </summary>
    public class BlockFaceMeshParamsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockFace> faces;
        private readonly SizeControlInputs inputs;

        public BlockFaceMeshParamsCommand(IInteractionWindow window, ICollection<IBlockFace> faces, SizeControlInputs inputs)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces.ToList();
            this.inputs = inputs;
        }

        public string Name
        {
            get { return "Block Face Mesh Parameters"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockFace> live = faces.Where(f => f != null && !f.IsDeleted && f.Parent != null && !f.Parent.IsDeleted).ToList();
            if (live.Count == 0 || (inputs.ElementSize == null && inputs.GrowthHeight == null && inputs.GrowthRate == null))
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IBlockFace> group in live.GroupBy(f => f.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                foreach (IBlockFace face in group)
                {
                    double? elementSize = null, growthHeight = null, growthRate = null;
                    hexaBlocking.GetFaceSizeControls(face, ref elementSize, ref growthHeight, ref growthRate);
                    hexaBlocking.SetFaceSizeControls(face, inputs.ElementSize ?? elementSize ?? 0, inputs.GrowthHeight ?? growthHeight ?? 0, inputs.GrowthRate ?? growthRate ?? 0);
                }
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
