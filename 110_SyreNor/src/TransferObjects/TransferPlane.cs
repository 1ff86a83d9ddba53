/*
 * Wraps a named datum plane and exposes its origin and normal as part-manager plane vectors in the
 * part's local coordinates. The annotation frame is mapped through the inverse of the part
 * transform once, in the constructor, and is not recomputed if the part transform changes later.
 */
using TransferPartComponent = SyreNor.TransferComponents.TransferPartComponent;
using IAnnotationParent = OblaLio.Api.V18.IAnnotationParent;
using IDatumPlane = OblaLio.Api.V18.IDatumPlane;
using Frame = OblaLio.Api.V18.Geometry.Frame;
using Direction = OblaLio.Api.V18.Geometry.Direction;

namespace SyreNor.TransferObjects
{
    internal class TransferPlane
    {
        public TransferPlane(string name, IDatumPlane plane, TransferPartComponent part)
        {
            this.Name = name;
            this.Plane = plane;
            // The inverse transform brings the plane's frame out of the part's placement, so
            // Origin and Normal are in the part's own coordinates.
            this.TransformedFrame = part.Transform.Inverse * plane.AnnotationPlane.Frame;
        }

        public string Name { get; private set; }

        public IDatumPlane Plane { get; private set; }

        public Frame TransformedFrame { get; private set; }

        /// <summary>
        /// Builds a new vector with a fresh three-element array on each read, so a caller can
        /// change it without affecting this plane.
        /// </summary>
        public Melmedex.Common.Interop.DSPartMgrTypes.AnsPlaneVector Origin
        {
            get
            {
                Melmedex.Common.Interop.DSPartMgrTypes.AnsPlaneVector vector = new Melmedex.Common.Interop.DSPartMgrTypes.AnsPlaneVector();
                Frame frame = this.TransformedFrame;
                vector.xyz = new double[] { frame.Origin.X, frame.Origin.Y, frame.Origin.Z };
                return vector;
            }
        }

        /// <summary>
        /// The normal is the frame's Z axis, copied into a new array on every read.
        /// </summary>
        public Melmedex.Common.Interop.DSPartMgrTypes.AnsPlaneVector Normal
        {
            get
            {
                Melmedex.Common.Interop.DSPartMgrTypes.AnsPlaneVector vector = new Melmedex.Common.Interop.DSPartMgrTypes.AnsPlaneVector();
                Frame frame = this.TransformedFrame;
                vector.xyz = new double[] { frame.DirZ.X, frame.DirZ.Y, frame.DirZ.Z };
                return vector;
            }
        }
    }
}
