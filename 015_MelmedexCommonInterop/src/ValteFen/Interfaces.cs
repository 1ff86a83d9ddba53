/*
 * Declares three dual COM interfaces that managed code uses to call into native objects. IFunction
 * and IITVariable refer to each other: a function's Parent is typed as IITVariable, and a
 * variable's Function returns IFunction. Each method and accessor is declared InternalCall with no
 * managed body, so the runtime forwards every call through the COM interface. Strings cross the
 * boundary as BSTRs, `object` parameters as VARIANTs, and interface values as interface pointers.
 * Because the interfaces are ComImport, the order of declarations fixes their vtable slots, so
 * members must not be reordered, removed or inserted.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen {
	#region IFunction

	/// <summary>
	/// The GUID has to equal the IID that the native object exposes. If it differs, the
	/// QueryInterface cast from a runtime callable wrapper fails with an InvalidCastException.
	/// </summary>
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("DFB3ECA3-50B2-467E-9347-63CD6930C3A1")]
	public interface IFunction {
		/// <summary>
		/// Being dual, the interface can also be reached through IDispatch by these DispIds. Each
		/// property repeats its DispId on both accessors so the get and put calls map to the same
		/// dispatch member.
		/// </summary>
		[DispId(1)]
		int ActiveDomain {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}
		[DispId(2)]
		bool AngleInDegrees {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}
		[DispId(3)]
		bool AngularVelocityInRPM {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}
		/// <summary>
		/// Get-only, so managed code can read the domain collection but cannot replace it. Domains
		/// are changed through addDomain and clearDomains instead.
		/// </summary>
		[DispId(4)]
		IDomains Domains {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Typed as IITVariable, so a value assigned here must be a COM object that implements that
		/// interface. It is passed as an interface pointer, not as IDispatch.
		/// </summary>
		[DispId(5)]
		IITVariable Parent {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		[DispId(6)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl PrimaryVariableTypes {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(7)]
		int UnitSystem {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In]
			set;
		}
		/// <summary>
		/// The getter takes an output argument, so it is declared as a method rather than a C#
		/// property. The bool is the call's return value, and the message comes back through the
		/// out BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		bool get_Validation([MarshalAs(UnmanagedType.BStr)] out string bsMessage);
		[DispId(9)]
		string XML {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(10)]
		bool ZeroEquation {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			get;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void addDomain([In] double dLowerLimit, [In] double dUpperLimit, [In, MarshalAs(UnmanagedType.BStr)] string bsExpression);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void clearDomains();
		/// <summary>
		/// Clone takes the other function as its argument. Which object is copied into which is
		/// decided by the native side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void Clone([MarshalAs(UnmanagedType.Interface)] IFunction piOtherFunction);
		/// <summary>
		/// Both arguments are marshalled as VARIANTs, so callers may pass any boxed value the
		/// native side accepts, including null for VT_EMPTY.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void MultEqual([In, MarshalAs(UnmanagedType.Struct)] object vtVal, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		void Save([MarshalAs(UnmanagedType.Struct)] object vXML);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		void Resume([MarshalAs(UnmanagedType.Struct)] object vXML);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getGraphPoints([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl PrimaryIndependentValues, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl IndependentValues);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		double getEvaluation([In] double PrimaryIndVal, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Values);
		/// <summary>
		/// This overload takes IFunction, so a call whose argument is typed IFunction goes to the
		/// COM method. A call with an `object` argument still binds to the managed Object.Equals.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		bool Equals([In, MarshalAs(UnmanagedType.Interface)] IFunction piOtherFunction);
		[DispId(20)]
		Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType Type {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[param: In]
			set;
		}
		/// <summary>
		/// Marshalled as IDispatch rather than as a typed interface, so callers receive and supply
		/// late-bound objects.
		/// </summary>
		[DispId(21)]
		object VariableData {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		/// <summary>
		/// Independent variables are passed as two parallel collections, an integer collection and
		/// a VARIANT collection. The caller is responsible for keeping their entries in matching
		/// order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getEvaluationValues([In, MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl enumIndependentVarColl, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl vtIndependentVarColl);
		/// <summary>
		/// Set-only, so managed code cannot read the value back through this member.
		/// shouldSetAllowedPrimaryVars on the next slot is a separate query.
		/// </summary>
		[DispId(23)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl AllowedPrimaryVariableTypes {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		bool shouldSetAllowedPrimaryVars();
		[DispId(25)]
		int FunctionTemperatureUnit {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			[param: In]
			set;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void ResetUnitSystems();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		bool get_ValidationInLocale([MarshalAs(UnmanagedType.BStr)] out string bsMessage);
		/// <summary>
		/// This and the following members carry no DispId attributes. They sit after slot 27 and
		/// take the last vtable positions, so new members must be appended below them.
		/// </summary>
		Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl PrimaryVariableTypesNew {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		object TypeNew {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
		/// <summary>
		/// Same shape as getEvaluationValues, except that the first collection is a VARIANT
		/// collection instead of an integer collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getEvaluationValuesNew([In, MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl independentVarColl, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl vtIndependentVarColl);
		Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl AllowedPrimaryVariableTypesNew {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		/// <summary>
		/// Set-only Boolean property, declared last, so it holds the final vtable slot of
		/// IFunction.
		/// </summary>
		bool CylindricalCoordinateSystem {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}

	#endregion IFunction
}
namespace Melmedex.Common.Interop.ValteFen {
	#region IIOption

	/// <summary>
	/// IIOption exposes a single read-write Name property, sent as a BSTR in both directions.
	/// </summary>
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("C97D06C6-82DD-400E-AB81-F8B77507E5F0")]
	public interface IIOption {
		[DispId(1)]
		string Name {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}

	#endregion IIOption
}
namespace Melmedex.Common.Interop.ValteFen {
	#region IITVariable

	/// <summary>
	/// IITVariable groups data access through collections, scalar queries, per-row access and
	/// arithmetic helpers. Most of them take a unit-system VARIANT as their first or second
	/// argument.
	/// </summary>
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("86F34817-957B-4D66-BCEA-EE00B76CA6EB")]
	public interface IITVariable {
		/// <summary>
		/// The bool argument is Optional with a default of false, so C# callers may leave it out
		/// and the runtime supplies false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getData([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In, Optional] [DefaultParameterValue(false)] bool bUseVariation);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void putData([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl newVal, [In, Optional] [DefaultParameterValue(false)] bool bAppend);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl getDataUnique([In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys, [In, Optional] [DefaultParameterValue(false)] bool bUseVariation);
		/// <summary>
		/// Has two optional trailing arguments, an int that defaults to 1 and a bool that defaults
		/// to false. ValueDuplicated on the next slot has exactly the same signature, so a call
		/// meant for one compiles against the other.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		bool ValueExists([In] double pVal, [In, MarshalAs(UnmanagedType.Struct)] object pUnitSys, [In, Optional] [DefaultParameterValue(1)] int lUniqueSet, [In, Optional] [DefaultParameterValue(false)] bool vbAddingValue);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		bool ValueDuplicated([In] double pVal, [In, MarshalAs(UnmanagedType.Struct)] object pUnitSys, [In, Optional] [DefaultParameterValue(1)] int lUniqueSet, [In, Optional] [DefaultParameterValue(false)] bool vbAddingValue);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void MultEqual([In, MarshalAs(UnmanagedType.Struct)] object vtVal, [In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void PlusEqual([In, MarshalAs(UnmanagedType.Struct)] object vtVal, [In, MarshalAs(UnmanagedType.Struct)] object vpUnitSys);
		/// <summary>
		/// Read-only link back to an IFunction. With IFunction.Parent, this lets code move between
		/// a function and its variable in either direction.
		/// </summary>
		[DispId(8)]
		IFunction Function {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(9)]
		uint ID {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
		}
		[DispId(10)]
		bool IsDependent {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[param: In]
			set;
		}
		[DispId(11)]
		double LowerBound {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		double get_MinValue([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, Optional] [DefaultParameterValue(false)] bool vbUseVariation);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		double get_MaxValue([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, Optional] [DefaultParameterValue(false)] bool vbUseVariation);
		[DispId(14)]
		string Name {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(15)]
		uint DataSize {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
		}
		/// <summary>
		/// The getter takes a unit-system argument, so Offset is a parameterized COM property. C#
		/// cannot express that as a property, so both accessors are written as methods that share
		/// DispId 16.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		double get_Offset([In, MarshalAs(UnmanagedType.Struct)] object pVarSys);
		/// <summary>
		/// Following the COM convention for a property put, the new value comes last, after the
		/// index-like unit-system argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		void set_Offset([In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In] double newVal);
		/// <summary>
		/// Unlike IFunction.Parent, this one is late-bound through IDispatch, so any automation
		/// object can be assigned.
		/// </summary>
		[DispId(17)]
		object Parent {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		[DispId(18)]
		double Scale {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			[param: In]
			set;
		}
		[DispId(19)]
		int UnitCategory {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			[param: In]
			set;
		}
		[DispId(20)]
		IUnits Units {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// The only parameter lacks an In attribute, but a VARIANT passed by value is still
		/// marshalled in one direction only.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_UnitsRemark([MarshalAs(UnmanagedType.Struct)] object pVarSys);
		[DispId(22)]
		double UpperBound {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			get;
		}
		/// <summary>
		/// Row-indexed parameterized property sharing DispId 23 with set_Value. The optional bool
		/// defaults to false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		double get_Value(int row, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, Optional] [DefaultParameterValue(false)] bool vbUseVariation);
		/// <summary>
		/// The value being written is the last argument, after the optional bool. Because of that,
		/// C# callers must pass vbUseVariation explicitly to reach newVal, or use a named argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void set_Value(int row, [In, MarshalAs(UnmanagedType.Struct)] object pVarSys, [In, Optional] [DefaultParameterValue(false)] bool vbUseVariation, [In] double newVal);
	}

	#endregion IITVariable
}
