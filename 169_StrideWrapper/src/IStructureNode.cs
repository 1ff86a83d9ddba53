using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A node of the structure (assembly tree) read from an imported file: its name, type, parent,
    /// transform, and the monikers of the part and component made for it.
    /// </summary>
    public interface IStructureNode
    {
        /// <summary>
        /// The name of this node.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The node type of this node.
        /// </summary>
        StructureNodeType Type { get; }

        /// <summary>
        /// The parent node of this node; null at the top.
        /// </summary>
        IStructureNode Parent { get; }

        /// <summary>
        /// The transform of this node.
        /// </summary>
        Matrix Transform { get; }

        /// <summary>
        /// The moniker of the part made for this node.
        /// </summary>
        IMoniker<IPart> Moniker { get; set; }

        /// <summary>
        /// The moniker of the component made for this node.
        /// </summary>
        IMoniker<IComponent> CompMoniker { get; set; }
    }
}
