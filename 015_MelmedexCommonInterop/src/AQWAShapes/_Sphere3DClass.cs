/*
 * Exposes a native COM sphere object to .NET in the same way as the plane class. Calls on an
 * instance go through the runtime to the COM object created from the class GUID and are routed by
 * ISphere3D. It has the same members and DispIds 100 to 112 as the plane class, and in place of
 * the two geometry setters it has SetXYZ at DispId 113.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.AQWAShapes
{
    /// <summary>
    /// Creating an instance asks COM for the class registered under this GUID. FCanCreate allows
    /// new, and ClassInterfaceType.None leaves ISphere3D as the way members are reached.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("d4cd3ec7-5816-400b-abce-0ce64be1a71d")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _Sphere3DClass :
        global::Melmedex.Common.Interop.AQWAShapes.ISphere3D
    {
        // Methods
        [global::System.Runtime.InteropServices.DispId(100)]
        public virtual extern void Draw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);
        // Properties
        [global::System.Runtime.InteropServices.DispId(102)]
        public virtual extern bool IsSea { [global::System.Runtime.InteropServices.DispId(102)] get; [global::System.Runtime.InteropServices.DispId(102)] [param: global::System.Runtime.InteropServices.In] set; }
        [global::System.Runtime.InteropServices.DispId(103)]
        public virtual extern bool Mark { [global::System.Runtime.InteropServices.DispId(103)] get; [global::System.Runtime.InteropServices.DispId(103)] [param: global::System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Colour, Size and Translucency are write-only here, so a caller that needs their values
        /// must keep its own copy.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(104)]
        public virtual extern uint Colour { [global::System.Runtime.InteropServices.DispId(104)] [param: global::System.Runtime.InteropServices.In] set; }
        [global::System.Runtime.InteropServices.DispId(105)]
        public virtual extern double XMin { [global::System.Runtime.InteropServices.DispId(105)] get; }
        [global::System.Runtime.InteropServices.DispId(106)]
        public virtual extern double XMax { [global::System.Runtime.InteropServices.DispId(106)] get; }
        [global::System.Runtime.InteropServices.DispId(107)]
        public virtual extern double YMin { [global::System.Runtime.InteropServices.DispId(107)] get; }
        [global::System.Runtime.InteropServices.DispId(108)]
        public virtual extern double YMax { [global::System.Runtime.InteropServices.DispId(108)] get; }
        [global::System.Runtime.InteropServices.DispId(109)]
        public virtual extern double ZMin { [global::System.Runtime.InteropServices.DispId(109)] get; }
        [global::System.Runtime.InteropServices.DispId(110)]
        public virtual extern double ZMax { [global::System.Runtime.InteropServices.DispId(110)] get; }
        [global::System.Runtime.InteropServices.DispId(111)]
        public virtual extern double Size { [global::System.Runtime.InteropServices.DispId(111)] [param: global::System.Runtime.InteropServices.In] set; }
        [global::System.Runtime.InteropServices.DispId(112)]
        public virtual extern double Translucency { [global::System.Runtime.InteropServices.DispId(112)] [param: global::System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// SetXYZ takes three doubles in x, y, z order. It shares DispId 113 with setNorm on the
        /// plane class, so code that calls by id must know which class it holds.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(113)]
        public virtual extern void SetXYZ([global::System.Runtime.InteropServices.In] double x, [global::System.Runtime.InteropServices.In] double y, [global::System.Runtime.InteropServices.In] double z);
    }
}
