using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.LoadVariationEnums;

namespace Melmedex.Common.Interop.ValteFen
{
	/// <summary>
	/// ComImport together with the Guid makes `new _FunctionClass()` create the COM object
	/// registered under that class identifier. ClassInterfaceType.None generates no class interface
	/// of its own, so members are reached through IFunction.
	/// </summary>
	[ComImport]
	[Guid("e593c713-7be9-4ab7-8ffc-cd3995953969")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _FunctionClass : IFunction
	{
		/// <summary>
		/// Each accessor repeats its property's DispId, so late-bound callers resolve the getter
		/// and the setter to the same dispatch member.
		/// </summary>
		[DispId(1)]
		public virtual extern int ActiveDomain { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(2)]
		public virtual extern bool AngleInDegrees { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(3)]
		public virtual extern bool AngularVelocityInRPM { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// Domains is read-only here; the collection changes only through addDomain and
		/// clearDomains.
		/// </summary>
		[DispId(4)]
		public virtual extern IDomains Domains { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(5)]
		public virtual extern IITVariable Parent { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(6)]
		public virtual extern IAnsUINTColl PrimaryVariableTypes { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(7)]
		public virtual extern int UnitSystem { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// Both the boolean result and the message come from the COM object. The out parameter is
		/// marshalled from a BSTR and arrives as a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern bool get_Validation([MarshalAs(UnmanagedType.BStr)] out string bsMessage);
	
		[DispId(9)]
		public virtual extern string XML { [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(10)]
		public virtual extern bool ZeroEquation { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Both limits and the expression are passed as [In] values only, and nothing is returned,
		/// so callers cannot learn from this call whether the domain was accepted.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void addDomain([In] double dLowerLimit, [In] double dUpperLimit, [In] [MarshalAs(UnmanagedType.BStr)] string bsExpression);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void clearDomains();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] IFunction piOtherFunction);

		/// <summary>
		/// UnmanagedType.Struct on an object parameter marshals it as a VARIANT. Any value the
		/// runtime can convert to a VARIANT can therefore be passed for vtVal and pVarSys.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void MultEqual([In] [MarshalAs(UnmanagedType.Struct)] object vtVal, [In] [MarshalAs(UnmanagedType.Struct)] object pVarSys);

		/// <summary>
		/// Save and Resume take their XML argument as a VARIANT without [In], so it is marshalled
		/// in both directions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void Save([MarshalAs(UnmanagedType.Struct)] object vXML);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void Resume([MarshalAs(UnmanagedType.Struct)] object vXML);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsDoubleColl getGraphPoints([In] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl PrimaryIndependentValues, [In] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl IndependentValues);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern double getEvaluation([In] double PrimaryIndVal, [In] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl Values);

		/// <summary>
		/// The parameter is IFunction, not object, so this overloads rather than overrides
		/// Object.Equals. A call with an object-typed argument still reaches the managed
		/// Object.Equals, not the COM comparison.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern bool Equals([In] [MarshalAs(UnmanagedType.Interface)] IFunction piOtherFunction);

		[DispId(20)]
		public virtual extern eLoadVariationVariableType Type { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// VariableData is marshalled as an IDispatch pointer, so only objects exposing IDispatch
		/// can be assigned.
		/// </summary>
		[DispId(21)]
		public virtual extern object VariableData { [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsDoubleColl getEvaluationValues([In] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl enumIndependentVarColl, [In] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl vtIndependentVarColl);

		/// <summary>
		/// The setter has no matching getter; the allowed types are read back through
		/// PrimaryVariableTypes instead.
		/// </summary>
		[DispId(23)]
		public virtual extern IAnsUINTColl AllowedPrimaryVariableTypes { [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern bool shouldSetAllowedPrimaryVars();

		[DispId(25)]
		public virtual extern int FunctionTemperatureUnit { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		public virtual extern void ResetUnitSystems();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		public virtual extern bool get_ValidationInLocale([MarshalAs(UnmanagedType.BStr)] out string bsMessage);

		/// <summary>
		/// The ...New members mirror earlier ones but exchange VARIANT collections or a VARIANT in
		/// place of UINT or int collections and the enum. PrimaryVariableTypesNew pairs with
		/// PrimaryVariableTypes, TypeNew with Type, getEvaluationValuesNew with
		/// getEvaluationValues, and AllowedPrimaryVariableTypesNew with
		/// AllowedPrimaryVariableTypes. Unlike the members above, they carry no DispId.
		/// </summary>
		public virtual extern IAnsVARIANTColl PrimaryVariableTypesNew { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		public virtual extern object TypeNew { [MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)]
[param: In]
[param: MarshalAs(UnmanagedType.Struct)] set; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsDoubleColl getEvaluationValuesNew([In] [MarshalAs(UnmanagedType.Struct)] object vtUnitSystem, [In] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl independentVarColl, [In] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl vtIndependentVarColl);

		public virtual extern IAnsVARIANTColl AllowedPrimaryVariableTypesNew { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

		/// <summary>
		/// This property is set-only, so its value cannot be read back through this class.
		/// </summary>
		public virtual extern bool CylindricalCoordinateSystem { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

	}
}
