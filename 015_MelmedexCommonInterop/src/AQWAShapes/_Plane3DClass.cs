#pragma warning disable 1591

namespace Melmedex.Common.Interop.AQWAShapes
{
    /// <summary>
    /// ComImport with this GUID makes new _Plane3DClass() ask COM to create the class registered
    /// under that GUID, so a changed or unregistered GUID fails at run time, not at compile time.
    /// FCanCreate marks the class as creatable, and ClassInterfaceType.None generates no extra
    /// class interface, so members are reached through IPlane3D.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("f8ef1f8d-6a58-41bf-9665-8075d926f1ed")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _Plane3DClass :
        global::Melmedex.Common.Interop.AQWAShapes.IPlane3D
    {
        // Methods
        [global::System.Runtime.InteropServices.DispId(100)]
        public virtual extern void Draw([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);
        // Properties
        [global::System.Runtime.InteropServices.DispId(102)]
        public virtual extern bool IsSea { [global::System.Runtime.InteropServices.DispId(102)] get; [global::System.Runtime.InteropServices.DispId(102)] [param: global::System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// The DispIds run 100, then 102 onward. Late-bound callers find each member by these
        /// numbers, so they must match the native type library and must not be renumbered.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        public virtual extern bool Mark { [global::System.Runtime.InteropServices.DispId(103)] get; [global::System.Runtime.InteropServices.DispId(103)] [param: global::System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Colour has only a setter, so reading it from C# does not compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(104)]
        public virtual extern uint Colour { [global::System.Runtime.InteropServices.DispId(104)] [param: global::System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// The six bounds, XMin to ZMax, are getters only and come from the native object on each
        /// read.
        /// </summary>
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
        /// All eight arguments are doubles, so the compiler cannot catch swapped positions. The
        /// order must match the native signature: Width and Height, then the point x, y, z, then
        /// n1, n2, n3.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(113)]
        public virtual extern void setNorm([global::System.Runtime.InteropServices.In] double Width, [global::System.Runtime.InteropServices.In] double Height, [global::System.Runtime.InteropServices.In] double x, [global::System.Runtime.InteropServices.In] double y, [global::System.Runtime.InteropServices.In] double z, [global::System.Runtime.InteropServices.In] double n1, [global::System.Runtime.InteropServices.In] double n2, [global::System.Runtime.InteropServices.In] double n3);

        /// <summary>
        /// Takes four points as twelve doubles, grouped x, y, z per point from point 1 to point 4.
        /// As with setNorm, a misordered argument still compiles.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(114)]
        public virtual extern void setVertices([global::System.Runtime.InteropServices.In] double x1, [global::System.Runtime.InteropServices.In] double y1, [global::System.Runtime.InteropServices.In] double z1, [global::System.Runtime.InteropServices.In] double x2, [global::System.Runtime.InteropServices.In] double y2, [global::System.Runtime.InteropServices.In] double z2, [global::System.Runtime.InteropServices.In] double x3, [global::System.Runtime.InteropServices.In] double y3, [global::System.Runtime.InteropServices.In] double z3, [global::System.Runtime.InteropServices.In] double x4, [global::System.Runtime.InteropServices.In] double y4, [global::System.Runtime.InteropServices.In] double z4);
    }
}
