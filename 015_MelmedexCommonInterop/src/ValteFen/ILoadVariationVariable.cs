/*
 * Declares the COM-imported dual interface for a load variation variable, extending IITVariable
 * with members for data, bounds, units, offset, scale and per-row values, all implemented by the
 * native component. Every member except TypeNew carries a DispId for IDispatch callers, while
 * early-bound calls go through vtable slots laid out in declaration order. Unit-system arguments
 * travel as VARIANTs, and collections of doubles or strings come back as native collection
 * interfaces rather than managed arrays.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.ValteFen
{
	/// <summary>
	/// Because the interface is ComImport, the order of the members below fixes their vtable slots,
	/// so inserting or reordering members would send early-bound calls to the wrong native method,
	/// and the Guid has to match the native interface IID.
	/// </summary>
	[ComImport]
	[Guid("ef47f988-e4fe-4441-8697-68348d391a36")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ILoadVariationVariable : IITVariable
	{
		/// <summary>
		/// The unit system is passed as a VARIANT and bUseVariation is optional, defaulting to
		/// false; the values return as an IAnsDoubleColl interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsDoubleColl getData([In][MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [Optional][DefaultParameterValue(false)][In] bool bUseVariation);

		/// <summary>
		/// The new values go in as an IAnsDoubleColl interface pointer next to the unit-system
		/// VARIANT, and bAppend is optional with a default of false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void putData([In][MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl newVal, [Optional][DefaultParameterValue(false)][In] bool bAppend);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsDoubleColl getDataUnique([In][MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [Optional][DefaultParameterValue(false)][In] bool bUseVariation);

		/// <summary>
		/// ValueExists and ValueDuplicated both default lUniqueSet to 1 and vbAddingValue to false,
		/// and their bool results are marshalled by default as VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		bool ValueExists([In] double pVal, [In][MarshalAs(UnmanagedType.Struct)] object pUnitSys, [Optional][DefaultParameterValue(1)][In] int lUniqueSet, [Optional][DefaultParameterValue(false)][In] bool vbAddingValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		bool ValueDuplicated([In] double pVal, [In][MarshalAs(UnmanagedType.Struct)] object pUnitSys, [Optional][DefaultParameterValue(1)][In] int lUniqueSet, [Optional][DefaultParameterValue(false)][In] bool vbAddingValue);

		/// <summary>
		/// MultEqual and PlusEqual take the operand and the unit system both as VARIANTs and return
		/// nothing, so any change is visible only through the native object itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void MultEqual([In][MarshalAs(UnmanagedType.Struct)] object vtVal, [In][MarshalAs(UnmanagedType.Struct)] object vpUnitSys);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void PlusEqual([In][MarshalAs(UnmanagedType.Struct)] object vtVal, [In][MarshalAs(UnmanagedType.Struct)] object vpUnitSys);

		[DispId(8)]
		IFunction Function { [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)][return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(9)]
		uint ID { [MethodImpl(MethodImplOptions.InternalCall)][DispId(9)] get; }

		[DispId(10)]
		bool IsDependent { [MethodImpl(MethodImplOptions.InternalCall)][DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(10)][param: In] set; }

		[DispId(11)]
		double LowerBound { [MethodImpl(MethodImplOptions.InternalCall)][DispId(11)] get; }

		/// <summary>
		/// MinValue and MaxValue are parameterized property getters, so they appear as get_ methods
		/// taking the unit system and an optional flag that defaults to false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		double get_MinValue([In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [Optional][DefaultParameterValue(false)][In] bool vbUseVariation);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		double get_MaxValue([In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [Optional][DefaultParameterValue(false)][In] bool vbUseVariation);

		[DispId(14)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall)][DispId(14)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(14)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(15)]
		uint DataSize { [MethodImpl(MethodImplOptions.InternalCall)][DispId(15)] get; }

		/// <summary>
		/// get_Offset and set_Offset share DispId 16 and form the get/put pair of one parameterized
		/// property; the setter takes the new value last, after the unit system.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		double get_Offset([In][MarshalAs(UnmanagedType.Struct)] object pVarSys);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		void set_Offset([In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] double newVal);

		/// <summary>
		/// Parent is marshalled as a raw IDispatch pointer typed as object, so callers must cast it
		/// to the interface they expect.
		/// </summary>
		[DispId(17)]
		object Parent { [MethodImpl(MethodImplOptions.InternalCall)][DispId(17)][return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(17)][param: In][param: MarshalAs(UnmanagedType.IDispatch)] set; }

		[DispId(18)]
		double Scale { [MethodImpl(MethodImplOptions.InternalCall)][DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(18)][param: In] set; }

		[DispId(19)]
		int UnitCategory { [MethodImpl(MethodImplOptions.InternalCall)][DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(19)][param: In] set; }

		[DispId(20)]
		IUnits Units { [MethodImpl(MethodImplOptions.InternalCall)][DispId(20)][return: MarshalAs(UnmanagedType.Interface)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_UnitsRemark([MarshalAs(UnmanagedType.Struct)] object pVarSys);

		[DispId(22)]
		double UpperBound { [MethodImpl(MethodImplOptions.InternalCall)][DispId(22)] get; }

		/// <summary>
		/// get_Value and set_Value share DispId 23 as one property indexed by an int row; in the
		/// setter the optional vbUseVariation comes before newVal because a COM property put takes
		/// its value as the final argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		double get_Value(int row, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [Optional][DefaultParameterValue(false)][In] bool vbUseVariation);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void set_Value(int row, [In][MarshalAs(UnmanagedType.Struct)] object pVarSys, [Optional][DefaultParameterValue(false)][In] bool vbUseVariation, [In] double newVal);

		[DispId(24)]
		kEDDataType DataType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(24)] get; }

		[DispId(25)]
		Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType Type { [MethodImpl(MethodImplOptions.InternalCall)][DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(25)][param: In] set; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		bool get_Validation(uint ulIndex, double Value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		void Clone([In][MarshalAs(UnmanagedType.Interface)] ILoadVariationVariable pVal);

		/// <summary>
		/// Equals here returns its answer through the ref bool argument rather than a return value,
		/// and it does not replace object.Equals because its signature differs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		void Equals([MarshalAs(UnmanagedType.Interface)] ILoadVariationVariable pOtherLoadVariationVar, ref bool pVal);

		/// <summary>
		/// Turning an eLoadVariationVariableType into a BSTR and turning a BSTR back into the enum
		/// are two separate native calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getEnumLocaleString([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType eVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType getEnumLocaleValue([In][MarshalAs(UnmanagedType.BStr)] string pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void putIndexedData([MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl newDoubleValue, [MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl newVal, [Optional][DefaultParameterValue(false)][In] bool bAppend);

		/// <summary>
		/// The BSTR collection is the return value, while a second double collection comes back
		/// through the out parameter as a separate interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsBSTRColl getIndexedData([In][MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pDoubleVal, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppIndices);

		/// <summary>
		/// TypeNew has no DispId attribute, unlike every other member here, so it is reached only
		/// by its vtable position after the members above.
		/// </summary>
		Melmedex.Common.Interop.LoadVariationEnums.LoadVariationVariableKey TypeNew { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
	}
}
