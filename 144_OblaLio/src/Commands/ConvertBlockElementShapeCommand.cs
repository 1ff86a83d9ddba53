using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives the selected block volumes and block faces (those of selected blockings too) an element shape
    /// (IHexaBlocking.ConvertBlockElementShape / ConvertFaceElementShape); the blockings then refresh their block
    /// entities, and their block mesh is recomputed unless the caller leaves that for later.
    /// </summary>
    public class ConvertBlockElementShapeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evaluations;
        private readonly ElementShapeType elementShape;
        private readonly bool updateBlockMesh;

        public ConvertBlockElementShapeCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, ElementShapeType elementShape, bool updateBlockMesh = true)
            : base(window)
        {
            Argument.IsNotNull("evaluations", evaluations);
            this.evaluations = evaluations.ToList();
            this.elementShape = elementShape;
            this.updateBlockMesh = updateBlockMesh;
        }

        public string Name
        {
            get { return "Convert Block Element Shape"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> live = evaluations.Where(e => e != null && !e.IsDeleted).ToList();
            List<IBlockVolume> volumes = live.OfType<IBlockVolume>().Concat(live.OfType<IBlocking>().SelectMany(b => b.BlockVolumes)).Where(v => v.Parent != null).Distinct().ToList();
            List<IBlockFace> blockFaces = live.OfType<IBlockFace>().Where(f => f.Parent != null).ToList();
            if (volumes.Count == 0 && blockFaces.Count == 0)
                throw CommandException.Create(Name);
            string meshType = ConvertBlockFaceCommand.GetMeshTypeName(elementShape);
            foreach (IBlocking blocking in volumes.Select(v => v.Parent).Concat(blockFaces.Select(f => f.Parent)).Distinct())
            {
                IHexaBlocking hexaBlocking = blocking.IsDeleted ? null : blocking.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                foreach (IBlockVolume volume in volumes.Where(v => v.Parent == blocking))
                {
                    if (hexaBlocking.ConvertBlockElementShape(volume, meshType) != 0)
                        throw CommandException.Create(Name, volume);
                }
                foreach (IBlockFace face in blockFaces.Where(f => f.Parent == blocking))
                {
                    if (hexaBlocking.ConvertFaceElementShape(face, meshType) != 0)
                        throw CommandException.Create(Name, face);
                }
                hexaBlocking.AddUndoAction();
                blocking.UpdateBlockEntities();
                hexaBlocking.SetBlockMeshModified();
                if (updateBlockMesh)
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
