/*
 * Declares a creatable COM class whose extern methods the runtime forwards to the COM object
 * registered under its GUID. The methods translate between string labels and numeric part and
 * reference ids.
 */
namespace Melmedex.Common.Interop.GeometryInterfaceManager
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("777d8032-8da0-4eca-a724-3b92e1201070")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _TopologyLabelManagerClass : ITopologyLabelManager
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In] uint rootAssemblyId, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSPartMgr.IPmPartMgr partManager, [In, MarshalAs(UnmanagedType.BStr)] string clientType);
        
        /// <summary>
        /// A label maps to two uint values returned through out parameters, while GetLabelFromRefId
        /// goes the other way starting from a refId alone.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTopologyReferenceFromLabel([In, MarshalAs(UnmanagedType.BStr)] string clientLabel, out uint partId, out uint refId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLabelFromRefId([In] uint refId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RefreshIdTable();
    }
}
