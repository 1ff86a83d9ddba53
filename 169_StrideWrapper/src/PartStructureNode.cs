using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The structure node of a part of a Stride package or project, placed by its transform.
    /// </summary>
    public class PartStructureNode : IStructureNode
    {
        public PartStructureNode(string name, IStructureNode parent, Matrix transform)
        {
            Name = name;
            Parent = parent;
            Transform = transform;
        }

        public string Name { get; }

        public StructureNodeType Type
        {
            get { return StructureNodeType.Part; }
        }

        public IStructureNode Parent { get; }

        public Matrix Transform { get; }

        public IMoniker<IPart> Moniker { get; set; }

        public IMoniker<IComponent> CompMoniker { get; set; }
    }
}
