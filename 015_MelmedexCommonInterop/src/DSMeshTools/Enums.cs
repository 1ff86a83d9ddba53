/*
 * Declares value types for the IDSMeshTools COM interface: GetToolType returns a MESHTOOLTYPE,
 * onPrefsChanged takes a PREFSCHANGEDTYPE, and onGetVisibleMinMaxInfo fills an
 * MSVisibleMinMaxInfo_ as an out parameter.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMeshTools
{
    /// <summary>
    /// Members take values 0, 1, 2 and so on in declaration order, so inserting or reordering them
    /// changes the numbers the native side sees.
    /// </summary>
    public enum MESHTOOLTYPE
    {
        TTY_NOTSET,
        TTY_EXTERIOR,
        TTY_WIREFRAME,
        TTY_ISOSURFACE,
        TTY_CAPPEDISOSURFACE,
        TTY_SLICEMODEL,
        TTY_DATAPROBE,
        TTY_MESHSELECTION,
        TTY_GENERIC
    }
    /// <summary>
    /// Marshaled in field order as 2 doubles, then inline arrays of 3, 3 and 4 doubles and 4 ints
    /// (112 bytes). An array shorter than its SizeConst fails to marshal.
    /// </summary>
    public struct MSVisibleMinMaxInfo_
    {
        /// double
        public double minVal;

        /// double
        public double maxVal;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] minPos;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] maxPos;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public double[] dblRes;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] iRes;
    }
    public enum PREFSCHANGEDTYPE
    {
        PCT_NOTSET,
        PCT_ISOSTYLE,
        PCT_ISOVALUE
    }
}
