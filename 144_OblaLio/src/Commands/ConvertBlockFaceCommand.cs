using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts block faces (IHexaBlocking, per blocking of the faces): to mapped with the end and side vertices
    /// picked, to swept, to free or semi-mapped; then gives them the element shape asked for. The blockings then
    /// refresh their block entities and block mesh.
    /// </summary>
    public class ConvertBlockFaceCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlockFace> faces;
        private readonly ConvertBlockType? convertType;
        private readonly ElementShapeType? elementShape;
        private readonly ICollection<IBlockVertex> sideVertices;
        private readonly ICollection<IBlockVertex> endVertices;

        public ConvertBlockFaceCommand(IInteractionWindow window, ICollection<IBlockFace> faces, ConvertBlockType? convertType, ElementShapeType? elementShape, ICollection<IBlockVertex> sideVertices, ICollection<IBlockVertex> endVertices)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces.ToList();
            this.convertType = convertType;
            this.elementShape = elementShape;
            this.sideVertices = sideVertices != null ? sideVertices.ToList() : new List<IBlockVertex>();
            this.endVertices = endVertices != null ? endVertices.ToList() : new List<IBlockVertex>();
        }

        public string Name
        {
            get { return "Convert Block Face"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockFace> live = faces.Where(f => f != null && !f.IsDeleted && f.Parent != null && !f.Parent.IsDeleted).ToList();
            if (live.Count == 0 || (convertType == null && elementShape == null))
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IBlockFace> group in live.GroupBy(f => f.Parent))
            {
                IBlocking blocking = group.Key;
                IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                foreach (IBlockFace face in group)
                {
                    if (convertType != null && Convert(hexaBlocking, face) != 0)
                        throw CommandException.Create(Name, face);
                    if (elementShape != null && hexaBlocking.ConvertFaceElementShape(face, GetMeshTypeName(elementShape.Value)) != 0)
                        throw CommandException.Create(Name, face);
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

        private int Convert(IHexaBlocking hexaBlocking, IBlockFace face)
        {
            switch (convertType.Value)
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
                default:
                    return hexaBlocking.ConvertFaceToFree(face);
            }
        }

        /// <summary>
        /// The block modeler's name of an element shape, as its unstructured face types spell them: all quads,
        /// all triangles and their Prime forms; any other shape meshes quad dominant (several triangles).
        /// </summary>
        internal static string GetMeshTypeName(ElementShapeType elementShape)
        {
            switch (elementShape)
            {
                case ElementShapeType.AllQuad:
                    return "all_quads";
                case ElementShapeType.Triangle:
                    return "all_tris";
                case ElementShapeType.PrimeTriangle:
                    return "all_tris_prime";
                case ElementShapeType.PrimeQuadDominant:
                    return "several_tris_prime";
                default:
                    return "several_tris";
            }
        }
    }
}
