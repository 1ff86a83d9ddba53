using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Interface to represent a pseudo node.
    /// </summary>
    public interface IStrideNode
    {
        /// <summary>
        /// The key to the dictionary in which the object of this node has been saved.
        /// </summary>
        uint SolutionKey { get; }

        /// <summary>
        /// The key of the node of this node.
        /// </summary>
        uint Key { get; }

        /// <summary>
        /// The visibility set key to which this node belongs.
        /// </summary>
        uint? SetKey { get; }

        /// <summary>
        /// The name of this node.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The visibility flag of this node.
        /// </summary>
        bool Visibility { get; }

        /// <summary>
        /// The layer membership data of this node.
        /// </summary>
        List<Triple<int, string, string>> Layer { get; }

        /// <summary>
        /// The material assignment of this node.
        /// </summary>
        List<Triple<string, string, string>> MaterialData { get; }

        /// <summary>
        /// The transform of this node in world coordinates.
        /// </summary>
        Matrix Transform { get; }

        /// <summary>
        /// The parent node of this node.
        /// </summary>
        IStrideNode Parent { get; }

        /// <summary>
        /// The node type of this node.
        /// </summary>
        StrideNodeType Type { get; }

        /// <summary>
        /// The child nodes of this node.
        /// </summary>
        ICollection<IStrideNode> Children { get; set; }

    }

}
