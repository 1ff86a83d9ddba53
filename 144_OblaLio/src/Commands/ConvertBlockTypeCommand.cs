using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts the block faces and block volumes picked (IHexaBlocking, per blocking): faces to mapped (with the
    /// end and side vertices given), swept, semi-mapped or free; volumes to mapped or free, or to swept from their
    /// faces among the sweep faces given (else the first face picked of the volume); then gives them the element
    /// shape asked for. The blockings then refresh their block entities and, when asked, their block mesh.
    /// </summary>
    public class ConvertBlockTypeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evaluations;
        private readonly ConvertBlockType convertType;
        private readonly ICollection<IBlockVertex> sideVertices;
        private readonly ICollection<IBlockVertex> endVertices;
        private readonly bool updateBlockMesh;

        public ConvertBlockTypeCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, ConvertBlockType convertType,
            ICollection<IBlockVertex> sideVertices = null, ICollection<IBlockVertex> endVertices = null, bool updateBlockMesh = true, double tolerance = 0.0)
            : base(window)
        {
            Argument.IsNotNull("evaluations", evaluations);
            this.evaluations = evaluations.ToList();
            this.convertType = convertType;
            this.sideVertices = sideVertices != null ? sideVertices.ToList() : new List<IBlockVertex>();
            this.endVertices = endVertices != null ? endVertices.ToList() : new List<IBlockVertex>();
            this.updateBlockMesh = updateBlockMesh;
            Tolerance = tolerance;
        }

        /// <summary>The tolerance the caller gives with the conversion (the mesh settings panel passes 0.05).</summary>
        public double Tolerance { get; private set; }

        public string Name
        {
            get { return "Convert Block Type"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> live = evaluations.Where(e => e != null && !e.IsDeleted).ToList();
            List<IBlockFace> faces = live.OfType<IBlockFace>().Where(f => f.Parent != null && !f.Parent.IsDeleted).ToList();
            List<IBlockVolume> volumes = live.OfType<IBlockVolume>().Where(v => v.Parent != null && !v.Parent.IsDeleted).ToList();
            if (faces.Count == 0 && volumes.Count == 0)
                throw CommandException.Create(Name);

            var blockings = faces.Select(f => f.Parent).Concat(volumes.Select(v => v.Parent)).Distinct().ToList();
            foreach (IBlocking blocking in blockings)
            {
                IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                List<IBlockFace> blockingFaces = faces.Where(f => f.Parent == blocking).ToList();
                foreach (IBlockFace face in blockingFaces)
                {
                    if (ConvertFace(hexaBlocking, face) != 0)
                        throw CommandException.Create(Name, face);
                }
                foreach (IBlockVolume volume in volumes.Where(v => v.Parent == blocking))
                {
                    if (ConvertVolume(hexaBlocking, volume, blockingFaces) != 0)
                        throw CommandException.Create(Name, volume);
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

        private int ConvertFace(IHexaBlocking hexaBlocking, IBlockFace face)
        {
            switch (convertType)
            {
                case ConvertBlockType.ToMapped:
                case ConvertBlockType.MappedToMapped:
                case ConvertBlockType.ToMappedTri:
                    return hexaBlocking.ConvertFaceToMapped(face, endVertices.Where(v => face.BlockVertices.Contains(v)).ToList(), sideVertices.Where(v => face.BlockVertices.Contains(v)).ToList());
                case ConvertBlockType.ToSwept:
                case ConvertBlockType.PrismSweep:
                    return hexaBlocking.ConvertToSwept(face);
                case ConvertBlockType.ToFreeSemiMapped:
                    return hexaBlocking.ConvertFaceToSemiMapped(face);
                case ConvertBlockType.ToFreeAllQuad:
                    return Chain(hexaBlocking.ConvertFaceToFree(face), () => hexaBlocking.ConvertFaceElementShape(face, ConvertBlockFaceCommand.GetMeshTypeName(ElementShapeType.AllQuad)));
                case ConvertBlockType.ToFreeTri:
                    return Chain(hexaBlocking.ConvertFaceToFree(face), () => hexaBlocking.ConvertFaceElementShape(face, ConvertBlockFaceCommand.GetMeshTypeName(ElementShapeType.Triangle)));
                default:
                    return hexaBlocking.ConvertFaceToFree(face);
            }
        }

        private int ConvertVolume(IHexaBlocking hexaBlocking, IBlockVolume volume, ICollection<IBlockFace> pickedFaces)
        {
            switch (convertType)
            {
                case ConvertBlockType.ToMapped:
                case ConvertBlockType.MappedToMapped:
                    return hexaBlocking.ConvertBlockToMapped(volume);
                case ConvertBlockType.ToSwept:
                case ConvertBlockType.PrismSweep:
                case ConvertBlockType.MappedToSwept:
                    IBlockFace source = pickedFaces.FirstOrDefault(f => f.BlockVolumes.Contains(volume)) ?? volume.BlockFaces.FirstOrDefault();
                    return source != null ? hexaBlocking.ConvertToSwept(source) : -1;
                default:
                    return hexaBlocking.ConvertBlockToFree(volume);
            }
        }

        private static int Chain(int status, System.Func<int> next)
        {
            return status != 0 ? status : next();
        }
    }
}
