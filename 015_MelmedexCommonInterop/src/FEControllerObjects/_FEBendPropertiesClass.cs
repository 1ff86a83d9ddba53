/*
 * Wraps a COM object holding bend values: an id, an outer radius, a thickness and a radius of
 * curvature, with every value a double except the ids. Each property pairs a setter and a getter
 * under one DispId, and every accessor is an extern stub that the runtime forwards to the COM
 * object.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short) 2), ClassInterface((short) 0), Guid("e7501ecc-e29e-4cd4-8f25-c7a087309eea")]
    public class _FEBendPropertiesClass : IFEBendProperties
    {
        [DispId(1)]
        public virtual extern int Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(2)]
        public virtual extern double RadOuter { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }
        [DispId(3)]
        public virtual extern double Thickness { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }
        [DispId(4)]
        public virtual extern double RadCurvature { [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] set; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// get_IsEqualTo takes the other bend object as an interface pointer, and the comparison
        /// runs inside the COM object. A bool return on a COM-imported method is marshaled as
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEBendProperties pIFEBendProperties);
        /// <summary>
        /// OrigId is a second writable id kept beside Id, under its own DispId 6.
        /// </summary>
        [DispId(6)]
        public virtual extern int OrigId { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
