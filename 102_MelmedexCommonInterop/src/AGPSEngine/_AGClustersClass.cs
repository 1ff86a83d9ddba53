/*
 * Wraps a native COM cluster collection as a managed class whose extern methods the runtime
 * forwards to the object through IAGClusters. initialize hands it the engine, and clusters are
 * then addressed by index, with getSize giving the count. Array results arrive as unmanaged IntPtr
 * buffers, and their lengths come back through ref counts, so callers copy the data out with
 * Marshal.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.AgEngine;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.AGPSEngine
{
    [ComImport, Guid("23008850-2f97-416c-953c-62f4ee156074"), TypeLibType(TypeLibTypeFlags.FDispatchable), ClassInterface(ClassInterfaceType.None)]
    public class _AGClustersClass : IAGClusters
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void initialize([In, MarshalAs(UnmanagedType.Interface)] IAGVirtualEngine psEngine);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSize(out int size);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void removeAt([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getClusterType([In] int index, [In, Out] ref ansTopoType type);
        /// <summary>
        /// nEntities goes in and comes back updated; read entityArray using the returned count,
        /// since it is a raw pointer with no length of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getClusterEntities([In] int index, [In] ansTopoType type, [In, Out] ref int nEntities, out IntPtr entityArray);
        /// <summary>
        /// compatibility points to a caller-supplied unmanaged buffer of nEntities values.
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
