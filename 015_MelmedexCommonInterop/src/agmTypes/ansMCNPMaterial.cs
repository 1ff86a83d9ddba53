/*
 * Native-layout material record for one body: label, index, material id and density, in that
 * order.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Material Information
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ansMCNPMaterial
    {
        /// <summary>
        /// The label occupies 1024 inline signed bytes ahead of index.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public SByte[] bodyLabel;
        public int index;
        public int matId;
        public double density;
    }
}
