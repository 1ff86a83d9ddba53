/*
 * Four floats kept in declared order, sixteen bytes, no padding.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout( LayoutKind.Sequential )]
    public struct Plane
    {
        public float A;
        public float B;
        public float C;
        public float D;
    }
}
