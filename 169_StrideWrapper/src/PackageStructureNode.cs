using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The structure node of a package (subassembly) of a Stride project, placed by its transform.
    /// </summary>
    public class PackageStructureNode : IStructureNode
    {
        public PackageStructureNode(string name, IStructureNode parent, Matrix transform)
        {
            Name = name;
            Parent = parent;
            Transform = transform;
        }

        public string Name { get; }

        public StructureNodeType Type
        {
            get { return StructureNodeType.Package; }
        }

        public IStructureNode Parent { get; }

        public Matrix Transform { get; }

        public IMoniker<IPart> Moniker { get; set; }

        public IMoniker<IComponent> CompMoniker { get; set; }
    }
}
