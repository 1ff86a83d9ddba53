using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Class to represent a node in the STRIDE pseudo scene graph.
    /// </summary>
    public class StrideNode : IStrideNode
    {
        /// <summary>
        /// The name of the node.
        /// </summary>
        private string name;

        /// <summary>
        /// The solution key to which the node beliongs.
        /// </summary>
        private uint solutionKey;

        /// <summary>
        /// The key of the node.
        /// </summary>
        private uint key;

        /// <summary>
        /// The key of the visibility set to which the node belongs.
        /// </summary>
        private uint? setKey;

        /// <summary>
        /// The visibility flag of the node.
        /// </summary>
        private bool visibility;

        /// <summary>
        /// The layer data of the node.
        /// </summary>
        private List<Triple<int, String, string>> layer;

        /// <summary>
        /// The transform of the node in world coordinates.
        /// </summary>
        private Matrix transform;

        /// <summary>
        /// The parent node of the node.
        /// </summary>
        private IStrideNode parent;

        /// <summary>
        /// The node type of the node.
        /// </summary>
        private StrideNodeType type;

        /// <summary>
        /// The child nodes of the node.
        /// </summary>
        private ICollection<IStrideNode> children;

        /// <summary>
        /// The material assignment data of the node.
        /// </summary>
        private List<Triple<string, string, string>> materialData;

        /// <summary>
        /// Creates an instance of a <see cref="StrideNode"/>.
        /// </summary>
        /// <param name="name">The name of that node.</param>
        /// <param name="solutionKey">The key of the dictionary to which the object of that node belongs / haas been saved to.</param>
        /// <param name="key">The dictionary key of that node.</param>
        /// <param name="setKey">The visibility set key to which the node belongs.</param>
        /// <param name="parent">The parent node to that node.</param>
        /// <param name="type">The type of that node.</param>
        /// <param name="transform">The transform of the node in world coordinates.</param>
        /// <param name="isVisible">The visibility flag of that node.</param>
        /// <param name="layer">The layer membership data of that node.</param>
        /// <param name="materialData">The material assignment of that node.</param>
        public StrideNode(string name, uint solutionKey, uint key, uint? setKey, IStrideNode parent, StrideNodeType type, Matrix transform, bool isVisible = true, 
            List<Triple<int, string, string>> layer = null, List<Triple<string, string, string>> materialData = null)
        {
            // The name is stored as given; null is not rejected.
            this.name = name;
            this.solutionKey = solutionKey;
            this.key = key;
            this.setKey = setKey;
            this.parent = parent;
            this.type = type;
            // Matrix is a value type in the OblaLio geometry API, so the node keeps its own
            // copy of the transform passed in.
            this.transform = transform;
            // Children always starts as a new empty list, even when a parent is given; this
            // constructor does not add the node to the parent's children, so the caller must do
            // that to link both directions.
            children = new List<IStrideNode>();
            visibility = isVisible;
            // Material data and layer default to null rather than empty lists, so readers of
            // MaterialData and Layer must check for null before iterating.
            this.materialData = materialData;
            // The list reference is stored without copying, so later changes the caller makes to
            // that list show through Layer.
            this.layer = layer;
        }

        /// <summary>
        /// Getter for the name of this node.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Getter for the key to the dictionary in which the object of that node is / has been saved.
        /// </summary>
        public uint SolutionKey
        {
            get
            {
                return solutionKey;
            }
        }

        /// <summary>
        /// Getter for the key of this node.
        /// </summary>
        public uint Key
        {
            get
            {
                return key;
            }
        }

        /// <summary>
        /// Getter for the visibility set key to which this node belongs.
        /// </summary>
        public uint? SetKey
        {
            get
            {
                return setKey;
            }
        }

        /// <summary>
        /// Getter for the transform of this node in world coordinates.
        /// </summary>
        public Matrix Transform
        {
            get
            {
                return transform;
            }
        }

        /// <summary>
        /// Getter for the parent node of this node.
        /// </summary>
        public IStrideNode Parent
        {
            get
            {
                return parent;
            }
        }

        /// <summary>
        /// Getter for the node type of this node.
        /// </summary>
        public StrideNodeType Type
        {
            get
            {
                return type;
            }
        }

        /// <summary>
        /// Getter for the material assignment of this node.
        /// </summary>
        public List<Triple<string, string, string>> MaterialData
        {
            get
            {
                return materialData;
            }
        }

        /// <summary>
        /// Getter for the visibility flag of this node.
        /// </summary>
        public bool Visibility
        {
            get
            {
                return visibility;
            }
        }

        /// <summary>
        /// Getter for the layer membership of this node.
        /// </summary>
        public List<Triple<int, string, string>> Layer
        {
            get
            {
                return layer;
            }
        }

        /// <summary>
        /// Getter and setter for the child nodes of this node.
        /// </summary>
        public ICollection<IStrideNode> Children
        {
            get
            {
                // The getter hands out the live collection, so adding or removing through it
                // changes this node's children directly.
                return children;
            }
            set
            {
                // The setter replaces the collection wholesale and accepts null; it does not
                // update the Parent of the nodes in the old or new collection, since Parent is
                // fixed at construction.
                children = value;
            }
        }
    }

}
