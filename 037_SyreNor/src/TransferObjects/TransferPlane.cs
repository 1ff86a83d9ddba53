/*
 * Captures a named datum plane with its annotation frame mapped into the part's local space, and
 * exposes that frame's origin and Z direction as three-element arrays inside AnsPlaneVector
 * values. The frame is computed once in the constructor, so later transform changes do not affect
 * it.
 */
namespace SyreNor.TransferObjects
{
    using OblaLio.Api.V23;                               // API to access items from the OblaLio object tree.
    using OblaLio.Api.V23.Geometry;                      // API used to defines geometry classes
    using SyreNor.TransferComponents;

    using DSPartMgrTypesLib = Melmedex.Common.Interop.DSPartMgrTypes;

    /// <summary>
    /// Stores data of a single plane.
    /// </summary>
    internal class TransferPlane
    {
        public TransferPlane(string name, IDatumPlane plane, TransferPartComponent part)
        {
            Name = name;
            Plane = plane;
            // The inverse part transform takes the plane's frame out of the part's placement;
            // Origin and Normal both read this stored frame.
            TransformedFrame = part.Transform.Inverse * plane.AnnotationPlane.Frame;
        }

        public string Name { get; private set; }
        public IDatumPlane Plane { get; private set; }
        public Frame TransformedFrame { get; private set; }

        public DSPartMgrTypesLib.AnsPlaneVector Origin
        {
            get
            {
                DSPartMgrTypesLib.AnsPlaneVector origin = default(DSPartMgrTypesLib.AnsPlaneVector);
                Frame frame = TransformedFrame;
                Point origin3D = frame.Origin;
                // Each read allocates a new array holding the X, Y and Z of the frame origin.
                origin.xyz = new double[] { origin3D.X, origin3D.Y, origin3D.Z };
                return (DSPartMgrTypesLib.AnsPlaneVector)origin;
            }
        }

        public DSPartMgrTypesLib.AnsPlaneVector Normal
        {
            get
            {
                DSPartMgrTypesLib.AnsPlaneVector normal = default(DSPartMgrTypesLib.AnsPlaneVector);
                Frame frame = TransformedFrame;
                // The normal is the frame's Z direction, copied component by component.
                Direction normal3D = frame.DirZ;
                normal.xyz = new double[] { normal3D.X, normal3D.Y, normal3D.Z };
                return (DSPartMgrTypesLib.AnsPlaneVector)normal;
            }
        }
    }
}
