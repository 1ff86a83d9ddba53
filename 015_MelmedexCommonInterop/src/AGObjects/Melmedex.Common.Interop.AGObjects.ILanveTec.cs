/*
 * Declares a dual COM interface exposing read-only BSTR unit names and symbols, current-unit
 * queries, unit setup, and several conversion methods that take integer unit codes and return a
 * double. Its DispIds are not in declaration order. For example, UnitConversionWOSpecialConv2
 * carries 110 but sits before AngleUnitConversion, which carries 108. The vtable follows
 * declaration order while late-bound calls follow DispIds, so moving or renumbering a member
 * changes one binding or the other.
 */
using System;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.agmTypes;

using Melmedex.Common.Interop.AnsConstants;
using Melmedex.AGMUtilitiesObjects;
using Melmedex.AGDBObjects;
using Melmedex.ApplicationServices.Interop;
using Melmedex.Common.Interop.Functional;
using System.Runtime.Versioning;

namespace Melmedex.Common.Interop.AGObjects
{
	[ComImport]
	[Guid("c3914061-410c-4654-870e-422474b79ce6")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ILanveTec
	{
		[DispId(100)]
		string LengthUnit { [DispId(100)][MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(101)]
		string LengthSymbol { [DispId(101)][MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(102)]
		string AreaSymbol { [DispId(102)][MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(103)]
		string VolumeSymbol { [DispId(103)][MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(104)]
		string AngularSymbol { [DispId(104)][MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(105)]
		string FourthSymbol { [DispId(105)][MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(106)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		double UnitConversion([In()] int srcUnit, [In()] int destUnit);

		[DispId(107)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		double UnitConversionWOSpecialConv([In()] int srcUnit, [In()] int destUnit);

		/// <summary>
		/// This variant takes the same source and destination unit codes plus an ansParamUnitType
		/// argument, which is marshaled as its underlying integer.
		/// </summary>
		[DispId(110)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		double UnitConversionWOSpecialConv2([In()] int srcUnit, [In()] int destUnit, [In()] ansParamUnitType unitType);

		[DispId(108)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		double AngleUnitConversion([In()] int srcAngleUnit, [In()] int destAngleUnit);

		[DispId(3)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int GetCurrentAngularUnit();

		[DispId(4)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int GetCurrentLengthUnit();

		/// <summary>
		/// The axis length comes back through an out double, which the callee writes, rather than
		/// as a return value.
		/// </summary>
		[DispId(5)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetAxisLen(out double axisLen);

		[DispId(6)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetUnits([In()] int length, [In()] int angle, [In()] int largeModelSupportState);

		[DispId(7)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int IsCompatible();

		/// <summary>
		/// UnitsPrecision declares only a setter, so managed code can assign it but has no getter
		/// to read it back.
		/// </summary>
		[DispId(12)]
		int UnitsPrecision { [DispId(12)][MethodImplAttribute(MethodImplOptions.InternalCall)][param: In()]set; }

		[DispId(109)]
		string AngleUnit { [DispId(109)][MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }


	}
}
