/*
 * A struct handed to native code and laid out sequentially in declaration order.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    using System.Runtime.InteropServices;

    public struct DS_3DExportFileInfo
    {
        /// <summary>
        /// Marshaled inline as six doubles rather than as a pointer, so SizeConst fixes its length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
        public double[] bbox;
        /// <summary>
        /// Crosses as a BSTR pointer inside the struct.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string lengthUnit;
        public double resultMin;
        public double resultMax;
        public int legendWidth;
        public int legendHeight;
    }
}
