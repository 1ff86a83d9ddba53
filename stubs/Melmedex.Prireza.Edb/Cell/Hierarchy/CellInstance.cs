// Stand-in for the electronics layout database library's CellInstance: a placement of another cell's layout in a
// layout (2D by a transform on a placement layer, or 3D). The stand-in places no cell instances (Layout.CellInstances
// is empty), so an instance is only made by the library.
using Melmedex.Prireza.Edb.Geometry;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class CellInstance
    {
        private readonly string name;
        private readonly Layout referenceLayout;
        private readonly Transform transform;
        private readonly ILayerReadOnly placementLayer;

        internal CellInstance(string name, Layout referenceLayout, Transform transform, ILayerReadOnly placementLayer)
        {
            this.name = name;
            this.referenceLayout = referenceLayout;
            this.transform = transform ?? new Transform();
            this.placementLayer = placementLayer;
        }

        public string GetName()
        {
            return name;
        }

        /// <summary>
        /// The layout of the placed cell.
        /// </summary>
        public Layout GetReferenceLayout()
        {
            return referenceLayout;
        }

        /// <summary>
        /// Whether the instance is placed in 3D: never in the stand-in (2D placements only).
        /// </summary>
        public bool Is3DPlacement()
        {
            return false;
        }

        /// <summary>
        /// The 3D placement (axes, rotation angle and offset): false, as the stand-in has 2D placements only.
        /// </summary>
        public bool Get3DTransformation(ref Point3DData xAxis, ref Point3DData yAxis, ref Point3DData zAxis, ref Value angle, ref Point3DData offset)
        {
            return false;
        }

        public Transform GetTransform()
        {
            return transform;
        }

        public ILayerReadOnly GetPlacementLayer()
        {
            return placementLayer;
        }
    }
}
