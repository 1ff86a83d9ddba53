/*
 * Mirrors a native record field by field. Sequential layout fixes this order, and the IntPtr
 * fields change size with process bitness, which shifts later offsets.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.InteropServices;

#pragma warning disable 1591

    [StructLayout(LayoutKind.Sequential)]
    public struct _AnalysisPlyPiece
    {
        public Int32 _LayerNum;
        public IntPtr  _ElementIds;
        public Int32 _Count;
        public double  _LayerAngle;
        public double  _LayerFiberAngle;
        public double  _LayerTransverseAngle;
        public IntPtr  _CoordSysIndices;
        public IntPtr  _BodyIds;
    }

#pragma warning restore 1591
}
