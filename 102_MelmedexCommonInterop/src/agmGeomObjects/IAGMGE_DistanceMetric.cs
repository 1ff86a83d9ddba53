/*
 * Computes one distance between two sets of integers held by a native metric object.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("625ce51c-e545-49d8-aa5a-88b775a1c5af")]
    public interface IAGMGE_DistanceMetric
    {
        /// <summary>
        /// Each ref int passes a pointer to the first element. Pass ref a[0] with its length, for
        /// example ref a[0] with sizeA 4 for a four-item array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDistance([In] int sizeA, [In] ref int setA, [In] int sizeB, [In] ref int setB, out double distance);
    }
}
