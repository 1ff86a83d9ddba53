/*
 * Binds a COM cluster collection to managed code, and all logic lives in the COM object the
 * runtime calls into. Clusters are addressed by integer index. The getters that return arrays
 * report the element count through a ref int and the data through an IntPtr to unmanaged memory,
 * which the caller reads with Marshal methods using that count. None of the methods uses
 * PreserveSig, so a failing HRESULT surfaces as an exception rather than a return code.
 */
namespace Melmedex.Common.Interop.AGPSEngine
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("23008850-2f97-416c-953c-62f4ee156074")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AGClustersClass : Melmedex.Common.Interop.AgEngine.IAGClusters
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void initialize([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AgEngine.IAGVirtualEngine psEngine);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSize(out int size);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void removeAt([In] int index);
        /// <summary>
        /// The type is passed both in and out, so the caller supplies a starting value that the
        /// call may overwrite.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getClusterType([In] int index, [In, Out] ref agmTypes.ansTopoType type);
        /// <summary>
        /// nEntities goes in and comes back updated. entityArray is a bare pointer that the
        /// marshaller does not copy into a managed array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getClusterEntities([In] int index, [In] agmTypes.ansTopoType type, [In, Out] ref int nEntities, out IntPtr entityArray);
        /// <summary>
        /// Only the pointer crosses the boundary, so compatibility must point to memory holding
        /// nEntities elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setCompatibility([In] int index, [In] int nEntities, [In] IntPtr compatibility);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getOwnerBodies([In] int index, [In, Out] ref int nOwnerBodies, out IntPtr ownerBodies);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSheetBodies([In] int index, [In, Out] ref int nSheetBodies, out IntPtr sheetBodies);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void combineClusters([In] int index1, [In] int index2);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getClusterColor([In] int index, out int color);
    }
}
