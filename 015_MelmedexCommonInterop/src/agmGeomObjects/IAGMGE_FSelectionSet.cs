/*
 * Declares a COM selection set interface, reached through IUnknown. It reports the selected
 * entities through raw native pointers and exposes int and melvirenYN flags. Member order fixes
 * the vtable slots.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.agmGeomObjects
{
    ///<summary>
    ///Selection Set Object
    ///</summary>
    [ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("F563DAE4-0F91-4C4A-84EB-D10D36FF4E20")]
	public interface IAGMGE_FSelectionSet
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getFeatureSeqNum();
        /// <summary>
        /// n_entities goes in and may come back changed, while dims and SeqNums are raw pointers
        /// that the marshaler does not copy or free; getSelectionPIDs follows the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSelectionSeqNums([In, Out] ref int n_entities, out System.IntPtr dims, out System.IntPtr SeqNums);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSelectionPIDs([In, Out] ref int n_entities, out System.IntPtr dims, out System.IntPtr PIDs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getChainData([In] int chType, [In, Out] ref int nChains, out System.IntPtr nEdges);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsSingleType();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsSSAnnular();

        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();

        /// <summary>
        /// These getters return agmTypes.melvirenYN directly, so the enum size must equal the native
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        agmTypes.melvirenYN get_PropagateNamedSelection();

        /// <summary>
        /// Declared as get_ methods rather than C# properties, so callers invoke them as plain
        /// method calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        agmTypes.melvirenYN get_ExportNamedSelection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        agmTypes.melvirenYN get_IncludeInLegend();
    }
}
