using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts block volumes (IHexaBlocking, per blocking of the volumes): to mapped or free blocks, or to swept
    /// blocks from the sweep faces picked; then gives them the element shape asked for. The blockings then refresh
    /// their block entities and block mesh.
    /// </summary>
    public class ConvertBlockVolumeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockVolume> volumes;
        private readonly ICollection<IBlockFace> sweepFaces;
        private readonly ConvertBlockType? convertType;
        private readonly ElementShapeType? elementShape;

        public ConvertBlockVolumeCommand(IInteractionWindow window, ICollection<IBlockVolume> volumes, ICollection<IBlockFace> sweepFaces, ConvertBlockType? convertType, ElementShapeType? elementShape = null)
            : base(window)
        {
            Argument.IsNotNull("volumes", volumes);
            this.volumes = volumes.ToList();
            this.sweepFaces = sweepFaces != null ? sweepFaces.ToList() : new List<IBlockFace>();
            this.convertType = convertType;
            this.elementShape = elementShape;
        }

        public string Name
        {
            get { return "Convert Block Volume"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockVolume> live = volumes.Where(v => v != null && !v.IsDeleted && v.Parent != null && !v.Parent.IsDeleted).ToList();
            if (live.Count == 0 || (convertType == null && elementShape == null))
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IBlockVolume> group in live.GroupBy(v => v.Parent))
            {
                IBlocking blocking = group.Key;
                IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                if (convertType == ConvertBlockType.ToSwept || convertType == ConvertBlockType.PrismSweep)
                {
                    List<IBlockFace> sources = sweepFaces.Where(f => f != null && !f.IsDeleted && f.Parent == blocking && f.BlockVolumes.Any(group.Contains)).ToList();
                    if (sources.Count == 0 || sources.Any(f => hexaBlocking.ConvertToSwept(f) != 0))
                        throw CommandException.Create(Name, group.ToList());
                }
                else if (convertType != null)
                {
                    foreach (IBlockVolume volume in group)
                    {
                        int status = convertType == ConvertBlockType.ToMapped || convertType == ConvertBlockType.MappedToMapped
                            ? hexaBlocking.ConvertBlockToMapped(volume)
                            : hexaBlocking.ConvertBlockToFree(volume);
                        if (status != 0)
                            throw CommandException.Create(Name, volume);
                    }
                }
                if (elementShape != null)
                {
                    foreach (IBlockVolume volume in group)
                    {
                        if (hexaBlocking.ConvertBlockElementShape(volume, ConvertBlockFaceCommand.GetMeshTypeName(elementShape.Value)) != 0)
                            throw CommandException.Create(Name, volume);
                    }
                }
                hexaBlocking.AddUndoAction();
                blocking.UpdateBlockEntities();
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
