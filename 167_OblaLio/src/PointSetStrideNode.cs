using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Sub class to represent a point set or point curve node in the scene graph.
    /// </summary>
    public class PointSetStrideNode : StrideNode, IStrideNode
    {
        /// <summary>
        /// The points of the point curve or set.
        /// </summary>
        private List<Point3D> points;

        /// <summary>
        /// Creates an instance of a <see cref="PointSetStrideNode"/>.
        /// </summary>
        /// <param name="name">The name of the node.</param>
        /// <param name="solutionKey">The dictionary key under which the object for that node is / has been saved.</param>
        /// <param name="key">The dictionary key of the node.</param>
        /// <param name="setKey">The node key of the visibility set that the node belongs to.</param>
        /// <param name="parent">The parent node.</param>
        /// <param name="type">The node type.</param>
        /// <param name="transform">The transform of the node in world coordinates.</param>
        /// <param name="pointCurveObj">The points of the point curve or set.</param>
        /// <param name="isVisible">The visibility flag of the node.</param>
        /// <param name="layer">The layer membership data of the node.</param>
        public PointSetStrideNode(string name, uint solutionKey, uint key, uint? setKey, IStrideNode parent, StrideNodeType type, Matrix transform, List<Point3D> pointCurveObj,
            bool isVisible, List<Triple<int, string, string>> layer) :
            base(name, solutionKey, key, setKey, parent, type, transform, isVisible, layer)
        {
            // The list is stored by reference without copying, and null is accepted, so Points may
            // be null and reflects later changes to the caller's list.
            points = pointCurveObj;
        }

        /// <summary>
        /// Getter and setter for the points of the point curve or set.
        /// </summary>
        public List<Point3D> Points
        {
            get
            {
                return points;
            }
            // Replacing the points does not touch the transform or any other node data; the new
            // list is taken as it stands.
            set
            {
                points = value;
            }
        }
    }

    /// <summary>
    /// The type is stored on every node and exposed through Type, so code that walks the tree can
    /// branch on it without checking the node's runtime class. PointSetStrideNode takes the type as
    /// a constructor argument, so it is not forced to PointSet.
    /// </summary>
    public enum StrideNodeType
    {
        Solution,
        Project,
        Package,
        Part,
        Set,
        Item,
        Curve,
        CoordinateSystem,
        ConstructionPlane,
        ConstructionAxis,
        PointSet,
        // 168 StrideTranslator's spellings of the same node types.
        Body = Item,
        Group = Set,
        CoordinateSys = CoordinateSystem,
        Plane = ConstructionPlane,
        Axis = ConstructionAxis,
    }

}
