/*
 * Declares two dual COM interfaces: one for a single mesh control with type, subtype, flags, part
 * and topology values, indexed data slots and indexed attached part and topology getters, and one
 * for a collection of controls with add, remove, lookup, copy, compare, XML and stream
 * persistence. The collection hands out and accepts IAnsMeshControl, not the IAnsMeshControlAuto
 * declared here, so moving between the two needs a cast that the COM object must support. In both
 * interfaces the member order fixes the vtable slots, so members must not be reordered or removed.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Melmedex.Common.InteropDomain;
using Melmedex.Common.Interop.CoreAutomationLib_v171;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.ANSObjectTypes;
using Melmedex.Common.Interop.VelmeLia;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.GeometryAbstractInterop;
using System.Security.Permissions;
namespace Melmedex.Common.Interop.VelmeLia
{
	#region MeshControl
	#region Forward interface declaration
	/// <summary>
    /// IAnsMeshControlAuto
	/// </summary>
	#endregion
	[ComImport]
	[Guid("6dc38188-6d7f-42b1-80fb-45fd1a9b599d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsMeshControlAuto
    {
        [DispId(1)]
		DSMeshControls Type { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]set; }
        [DispId(2)]
		uint SubType { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]set; }
        /// <summary>
        /// In a COM interface, bool marshals as VARIANT_BOOL by default, so EnabledFlag,
        /// IgnoredFlag and PersistentFlag cross as 16-bit values.
        /// </summary>
        [DispId(3)]
		bool EnabledFlag { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]set; }
        [DispId(4)]
		bool IgnoredFlag { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]set; }
        [DispId(5)]
		uint Part { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]set; }
        [DispId(6)]
		uint Topology { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]set; }
        /// <summary>
        /// set_Data and get_Data share DispId 7, so late-bound callers see one indexed Data
        /// property, while early-bound calls use separate vtable slots in declaration order, setter
        /// first. UnmanagedType.Struct on object means the value crosses as a VARIANT, so anything
        /// convertible to a VARIANT can be stored and get_Data returns it boxed.
        /// </summary>
        [DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void set_Data([In]uint ulVectPos, [In,MarshalAs(UnmanagedType.Struct)]object vData);
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_Data([In]uint ulVectPos);
        [DispId(8)]
		bool PersistentFlag { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]set; }
        [DispId(9)]
		Melmedex.Common.Interop.idlDSLibrary.DSRefData PersistentTopology { [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]set; }
        /// <summary>
        /// TopologyType, Active and NumAttached declare only a getter, so they have no setter slot
        /// and cannot be assigned.
        /// </summary>
        [DispId(10)]
		uint TopologyType { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)]get; }
        [DispId(11)]
		bool Active
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
        [DispId(12)]
		uint NumAttached { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)]get; }
        [DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint get_AttachedPart([In]uint i);
        [DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint get_AttachedTopo([In]uint i);
	}
	#endregion

	#region MeshControlColl
	#region Forward interface declaration
	/// <summary>
    /// IAnsMeshControlColl
	/// </summary>
	#endregion
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("0f8b9da0-875b-4709-8e39-4becc92918f2")]
    public interface IAnsMeshControlColl
    {
        /// <summary>
        /// Count, get_Item, EnabledCount and get_EnabledItem use signed int, while the
        /// attached-part and attached-topology getters on the single control take uint.
        /// </summary>
        [DispId(1)]
		int Count { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)]get; }
        [DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
		VelmeLia.IAnsMeshControl get_Item([In]int lNum);
        [DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)]VelmeLia.IAnsMeshControl piControl);
        [DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)]VelmeLia.IAnsMeshControl piControl);
        [DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        [DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void SaveToXML([In, MarshalAs(UnmanagedType.BStr)]string bstrFileName);
        [DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFromXML([In, MarshalAs(UnmanagedType.BStr)]string bstrFileName);
        [DispId(8)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Save();
        /// <summary>
        /// The two flags cross as single raw bytes rather than bool, so no VARIANT_BOOL conversion
        /// applies and the caller chooses the byte values.
        /// </summary>
        [DispId(9)]
		[EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
		void Resume([In]byte cReadLittleEndian, [In]byte cHostLittleEndian);
        [DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Copy([In, MarshalAs(UnmanagedType.Interface)]VelmeLia.IAnsMeshControlColl piColl);
        [DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void ShallowCopy([In, MarshalAs(UnmanagedType.Interface)]VelmeLia.IAnsMeshControlColl piColl);
        /// <summary>
        /// Compare returns _eControlCollCompare, and Contains and ContainsUnitSystemDependence
        /// return int, so callers get the raw native values with no conversion to bool.
        /// </summary>
        [DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		VelmeLia._eControlCollCompare Compare([In, MarshalAs(UnmanagedType.Interface)]VelmeLia.IAnsMeshControlColl piColl);
        [DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Contains([In, MarshalAs(UnmanagedType.Interface)]VelmeLia.IAnsMeshControl piControl);
        [DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ContainsUnitSystemDependence();
		/// <summary>
		/// ppulChecksum is an IntPtr passed by value, so the callee can only write through memory
		/// at that address and the IntPtr itself is never changed for the caller, whatever [Out]
		/// says.
		/// </summary>
		[DispId(15)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateChecksums([Out] IntPtr ppulChecksum);
        [DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
		VelmeLia.IAnsMeshControl CreateNewControl();
        [DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void SetPersistentFlags([In]int bPersistent);
        [DispId(18)]
		int EnabledCount { [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)]get; }
        [DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
		VelmeLia.IAnsMeshControl get_EnabledItem([In]int lNum);
        /// <summary>
        /// Save2 and Resume2 take a typed IAnsMultiplatformStream, while Save and Resume take no
        /// stream; the two endian bytes on Resume are the only format arguments of the older pair.
        /// </summary>
        [DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Save2([In, MarshalAs(UnmanagedType.Interface)]AnsCoreObjects.IAnsMultiplatformStream piStream);
        [DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Resume2([In, MarshalAs(UnmanagedType.Interface)]AnsCoreObjects.IAnsMultiplatformStream piStream);
	}
	#endregion
}
