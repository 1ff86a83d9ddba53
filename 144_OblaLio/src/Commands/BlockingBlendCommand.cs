using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a block between block entities through the block modeler (per blocking): between block faces
    /// (IHexaBlocking.CreateBlockFromFaces, welding pairs), or between two block edges, from their four vertices
    /// (CreateBlockFromVertices); the new block takes the material of the block of the first entity, and its vertices
    /// are snapped to the geometry when asked. The merge option is recorded with it. The blockings then refresh their
    /// block entities and block mesh.
    /// </summary>
    public class BlockingBlendCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evaluations;
        private readonly ExtrudeType? mergeOptions;
        private readonly bool snapAssociation;

        public BlockingBlendCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, ExtrudeType? mergeOptions, bool snapAssociation)
            : base(window)
        {
            Argument.IsNotNull("evaluations", evaluations);
            this.evaluations = evaluations.ToList();
            this.mergeOptions = mergeOptions;
            this.snapAssociation = snapAssociation;
        }

        public string Name
        {
            get { return "Blocking Blend"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockFace> faces = evaluations.OfType<IBlockFace>().Where(f => !f.IsDeleted && f.Parent != null && !f.Parent.IsDeleted).ToList();
            List<IBlockEdge> edges = evaluations.OfType<IBlockEdge>().Where(e => !e.IsDeleted && e.Parent != null && !e.Parent.IsDeleted).ToList();
            if (faces.Count < 2 && edges.Count < 2)
                throw CommandException.Create(Name);
            foreach (IBlocking blocking in faces.Select(f => f.Parent).Concat(edges.Select(e => e.Parent)).Distinct())
            {
                IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name, blocking);
                List<IBlockFace> blockingFaces = faces.Where(f => f.Parent == blocking).ToList();
                List<IBlockEdge> blockingEdges = edges.Where(e => e.Parent == blocking).ToList();
                int status;
                if (blockingFaces.Count >= 2)
                    status = hexaBlocking.CreateBlockFromFaces(blockingFaces, snapAssociation);
                else
                {
                    List<IBlockVertex> vertices = blockingEdges.SelectMany(e => new[] { e.StartVertex, e.EndVertex }).Distinct().ToList();
                    IBlockVolume volume = blockingEdges.SelectMany(e => e.BlockVolumes).FirstOrDefault();
                    status = hexaBlocking.CreateBlockFromVertices(volume, vertices, snapAssociation);
                }
                if (status != 0)
                    throw CommandException.Create(Name, blocking);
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
