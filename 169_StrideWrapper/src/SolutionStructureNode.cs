using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The structure node of a Stride solution: the top of the tree, with no parent and no transform.
    /// </summary>
    public class SolutionStructureNode : IStructureNode
    {
        public SolutionStructureNode(string name)
        {
            Name = name;
            Parent = null;
            Transform = Matrix.Identity;
        }

        public string Name { get; }

        public StructureNodeType Type
        {
            get { return StructureNodeType.Solution; }
        }

        public IStructureNode Parent { get; }

        public Matrix Transform { get; }

        public IMoniker<IPart> Moniker { get; set; }

        public IMoniker<IComponent> CompMoniker { get; set; }
    }
}
