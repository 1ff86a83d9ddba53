/*
 * Carries one detail entry across a COM boundary: a name, a detail type, integer and real
 * min/max/step ranges, three integer fields named as pointers, and a group name.
 */
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AQWAUserObjects;


namespace Melmedex.Common.Interop.AQWAObjects
{
    #region marshaled structures
    /// <summary>
    /// Structs default to sequential layout, so this field order is the native layout and must not
    /// change.
    /// </summary>
    public struct DetailDataStruct
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string name;
        public AQWAUserObjectDetailType DataType;
        public int imin;
        public int imax;
        public int istep;
        public double rmin;
        public double rmax;
        public double rstep;
        public int classesPtr;
        public int comboPtr;
        public uint TopoListPtr;
        [MarshalAs(UnmanagedType.BStr)]
        public string GroupName;
    }
    #endregion marshaled structures
}
