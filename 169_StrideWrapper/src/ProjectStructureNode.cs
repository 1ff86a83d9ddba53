using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The structure node of a project of a Stride solution, placed by its transform.
    /// </summary>
    public class ProjectStructureNode : IStructureNode
    {
        public ProjectStructureNode(IStructureNode parent, string name, Matrix transform)
        {
            Name = name;
            Parent = parent;
            Transform = transform;
        }

        public string Name { get; }

        public StructureNodeType Type
        {
            get { return StructureNodeType.Project; }
        }

        public IStructureNode Parent { get; }

        public Matrix Transform { get; }

        public IMoniker<IPart> Moniker { get; set; }

        public IMoniker<IComponent> CompMoniker { get; set; }
    }
}
