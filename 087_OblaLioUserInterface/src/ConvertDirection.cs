/*
 * Converts a direction between the geometry library's Direction and the DirectX wrapper's Vector3,
 * one component at a time.
 */
using DxWrapper;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    sealed class ConvertDirection
    {
        public static DxWrapper.Vector3 ToDirectX(Direction dir)
        {
            // Each double component is narrowed to float, so precision beyond single precision is
            // lost.
            return new DxWrapper.Vector3((float)dir.X, (float)dir.Y, (float)dir.Z);
        }

        public static Direction FromDirectX(DxWrapper.Vector3 dir)
        {
            return new Direction(dir.X, dir.Y, dir.Z);
        }
    }
}
