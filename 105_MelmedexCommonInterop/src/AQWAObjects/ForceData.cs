/*
 * Defines a six-component X/Y/Z/RX/RY/RZ record and a timed block of records sized for marshaling.
 */
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.AQWAObjects
{
    #region structure members

    public struct ForceData
    {
        public double X;
        public double Y;
        public double Z;
        public double RX;
        public double RY;
        public double RZ;
    }

    public struct ForceDataArray
    {
        public double Time;
        /// <summary>
        /// ByValArray with SizeConst 50 embeds exactly 50 records inline, so the managed array
        /// should hold 50 elements when marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public ForceData[] StrData;
    }

    #endregion
}
