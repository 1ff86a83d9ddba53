/*
 * Declares the managed view of a native COM dual interface, identified by its GUID, so .NET code
 * can read and set an object's properties and call its methods through a runtime callable wrapper.
 * No member has a managed body: each is marked InternalCall, and the runtime forwards the call to
 * the COM object, marshaling strings as BSTRs and one returned value as a VARIANT. A COM object is
 * reached through this interface by a cast, which succeeds only if the object answers
 * QueryInterface for this GUID. Plain getters and setters cover identity, naming, tree display,
 * table events, CSV import units, cable connection and equilibrium values.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
	/// <summary>
	/// ComImport makes the vtable follow member declaration order after the IUnknown and IDispatch
	/// slots, so inserting, removing or reordering members here misaligns every later early-bound
	/// call, and the GUID must equal the native interface ID.
	/// </summary>
	[Guid("0e25ff20-c93d-4935-a1d9-183e006d7de7")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IAQWAMatrix
	{
		/// <summary>
		/// Being dual, the interface is also callable late-bound through IDispatch, which finds
		/// members by these DispIds, so each must equal the native dispatch ID; the numbers are not
		/// in declaration order, and each accessor repeats its property's ID.
		/// </summary>
		[DispId(11)]
		uint ID { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(12)]
		KAQWAClassID Class { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Name has both accessors, so it takes a getter slot and a setter slot; the setter's value
		/// travels one way, into native code, as a BSTR.
		/// </summary>
		[DispId(1)]
		string Name
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(24)]
		bool IsPropagated { [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(25)]
		bool IsLinked { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(23)]
		string LinkedItemName
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(5)]
		string NameSuffix
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(6)]
		string Hash
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(13)]
		string Image
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(14)]
		string SelectedImage
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(15)]
		int ChildrenCount { [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(2)]
		string Visibility
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// pDisp is marshaled as an IDispatch pointer, so the argument must be an object the
		/// runtime can expose through IDispatch, or null.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch)][In] object pDisp);

		/// <summary>
		/// KAQWAUpdateType and the other enum-typed members cross to COM as their underlying
		/// integer values, so each enum's numeric values must match the native definitions.
		/// </summary>
		[DispId(4)]
		KAQWAUpdateType UpdateType
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(20)]
		KAQWAIconState UptoDateState { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(21)]
		bool IsAnalysisSpecific { [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(22)]
		bool IsHiddenFromTree { [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// An indexed getter written as an ordinary method: it takes an int and returns the native
		/// BSTR as a managed string.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ParamNameByDispid([In] int dispid);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		KAQWAType get_UnitType([In] int dispid);

		/// <summary>
		/// Returns one child for an int index, marshaled as a VARIANT, so the managed result may be
		/// a boxed value or a COM wrapper depending on the variant type; nothing here bounds i, and
		/// ChildrenCount is the only count the interface exposes.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_Children([In] int i);

		/// <summary>
		/// All seven table event handlers share this signature, with both arguments passed as
		/// IUnknown pointers, so any COM-exposable object or null can be given; their DispIds span
		/// 101 to 115 out of declaration order.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAfterTableEdit([MarshalAs(UnmanagedType.IUnknown)][In] object pSender, [MarshalAs(UnmanagedType.IUnknown)][In] object pArgs);

		[DispId(113)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnBeforeTablePaste([MarshalAs(UnmanagedType.IUnknown)][In] object pSender, [MarshalAs(UnmanagedType.IUnknown)][In] object pArgs);

		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAfterTablePaste([MarshalAs(UnmanagedType.IUnknown)][In] object pSender, [MarshalAs(UnmanagedType.IUnknown)][In] object pArgs);

		[DispId(111)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnTableGotFocus([MarshalAs(UnmanagedType.IUnknown)][In] object pSender, [MarshalAs(UnmanagedType.IUnknown)][In] object pArgs);

		[DispId(112)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnTableLostFocus([MarshalAs(UnmanagedType.IUnknown)][In] object pSender, [MarshalAs(UnmanagedType.IUnknown)][In] object pArgs);

		[DispId(114)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnBeforeTableDelete([MarshalAs(UnmanagedType.IUnknown)][In] object pSender, [MarshalAs(UnmanagedType.IUnknown)][In] object pArgs);

		[DispId(115)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAfterTableDelete([MarshalAs(UnmanagedType.IUnknown)][In] object pSender, [MarshalAs(UnmanagedType.IUnknown)][In] object pArgs);

		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetupTable();

		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CloseTable();

		/// <summary>
		/// Row and Col are unsigned, so a negative index cannot be passed without an explicit cast,
		/// and an unchecked cast of a negative int wraps to a large value.
		/// </summary>
		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PutValue([In] uint Row, [In] uint Col, [In] double Value);

		[DispId(105)]
		KAQWAInit InitType { [DispId(105)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// The file name and the four unit properties after it are all readable and writable.
		/// </summary>
		[DispId(116)]
		string ImportCSVFileName
		{
			[DispId(116)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			[DispId(116)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(117)]
		KAQWALengthUnit ImportCSVLengthUnit
		{
			[DispId(117)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(117)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(118)]
		KAQWAMassUnit ImportCSVMassUnit
		{
			[DispId(118)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(118)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(119)]
		KAQWAForceUnit ImportCSVForceUnit
		{
			[DispId(119)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(119)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(120)]
		KAQWARotationUnit ImportCSVRotationUnit
		{
			[DispId(120)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(120)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(121)]
		bool IsImported
		{
			[DispId(121)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(121)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// ConnectedStructureA and ConnectedStructureB use the same unsigned type as ID and can be
		/// both read and written.
		/// </summary>
		[DispId(106)]
		uint ConnectedStructureA
		{
			[DispId(106)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(106)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(107)]
		uint ConnectedStructureB
		{
			[DispId(107)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(107)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(108)]
		KAQWACableConnectionType Connectivity
		{
			[DispId(108)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(108)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// The twelve equilibrium position and force values are read-only properties here; writing
		/// them goes through the Put_ methods below, which occupy their own vtable slots.
		/// </summary>
		[DispId(123)]
		double EquilibriumPositionX { [DispId(123)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(124)]
		double EquilibriumPositionY { [DispId(124)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(125)]
		double EquilibriumPositionZ { [DispId(125)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(126)]
		double EquilibriumPositionRX { [DispId(126)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(127)]
		double EquilibriumPositionRY { [DispId(127)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(128)]
		double EquilibriumPositionRZ { [DispId(128)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(130)]
		double EquilibriumForceFX { [DispId(130)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(131)]
		double EquilibriumForceFY { [DispId(131)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(132)]
		double EquilibriumForceFZ { [DispId(132)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(133)]
		double EquilibriumForceMX { [DispId(133)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(134)]
		double EquilibriumForceMY { [DispId(134)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(135)]
		double EquilibriumForceMZ { [DispId(135)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// The twelve Put_ methods are the only members without a DispId attribute, so this
		/// declaration fixes no dispatch ID for them; early-bound calls still reach them by vtable
		/// position, which must match the native interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_EquilibriumPositionX([In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_EquilibriumPositionY([In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_EquilibriumPositionZ([In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_EquilibriumPositionRX([In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_EquilibriumPositionRY([In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_EquilibriumPositionRZ([In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_EquilibriumForceFX([In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_EquilibriumForceFY([In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_EquilibriumForceFZ([In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_EquilibriumForceMX([In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_EquilibriumForceMY([In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_EquilibriumForceMZ([In] double pVal);

		/// <summary>
		/// StateCheck takes no arguments and returns nothing; as the last member it holds the final
		/// vtable slot, so members appended after it leave every earlier slot unchanged.
		/// </summary>
		[DispId(109)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StateCheck();
	}
}
