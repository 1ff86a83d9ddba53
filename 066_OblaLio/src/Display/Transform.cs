/*
 * Bundles a device transform built from a matrix with two flags, for pixel space and flat-on.
 */
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Geometry;

namespace OblaLio.Display
{
    struct Transform
    {
        public DxWrapper.Transform4 Trans;

        public bool IsFlatOn;

        public bool IsPixelSpace;

        public Transform(Matrix trans, bool isPixelSpace, bool isFlatOn)
        {
            Trans = new DxWrapper.Transform4(trans);
            IsPixelSpace = isPixelSpace;
            IsFlatOn = isFlatOn;
        }
    }
}
