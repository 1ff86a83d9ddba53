/*
 * Wraps one native plot object: an identifier and a name, plus indexed data slots read and written
 * as VARIANT values. All members are extern calls carried out by the COM coclass.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, Guid("e5efee71-bb06-4b7d-a3b1-210c1189eda3"), ClassInterface(ClassInterfaceType.None)]
    public class _FEPlotClass : IFEPlot
    {
        [DispId(1)]
        public virtual extern int Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        [DispId(2)]
        public virtual extern string Name { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// set_Data and get_Data share DispId 3, the COM pattern for one indexed property with put
        /// and get accessors. The object is marshaled as a VARIANT, so only values a VARIANT can
        /// hold pass through.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void set_Data([In] int lIndex, [In, MarshalAs(UnmanagedType.Struct)] object v);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Data([In] int lIndex);
    }
}
