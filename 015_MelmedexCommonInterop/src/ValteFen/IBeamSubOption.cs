/*
 * Declares the COM option object for beam sub-options: a named value of type eBeamSubOption, plus
 * conversions between that enum and strings. The kBeamSubOption properties are read-only getters
 * that return enum values through COM, not compile-time constants. getEnumString and getEnumValue
 * form one conversion pair, and getEnumLocaleString and getEnumLocaleValue form a second pair of
 * the same shape.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.ValteFen
{
#pragma warning disable 1591
    [ComImport, Guid("ca96b120-d54a-4337-b301-25f4901a53fa"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBeamSubOption : IIOption
    {
        [DispId(1)]
        System.String Name { [DispId(1)] [return:MarshalAs(UnmanagedType.BStr)]get; [DispId(1)] [param: In][param:MarshalAs(UnmanagedType.BStr)]set; }

        /// <summary>
        /// Each read of one of these getters fetches the value from the native object, and nothing
        /// here stores it on the managed side.
        /// </summary>
        [DispId(2)]
        Melmedex.Common.Interop.BeamEnums.eBeamSubOption kBeamSubOptionUndefined { [DispId(2)]get; }

        [DispId(3)]
        Melmedex.Common.Interop.BeamEnums.eBeamSubOption kBeamSubOptionCentroid { [DispId(3)]get; }

        [DispId(4)]
        Melmedex.Common.Interop.BeamEnums.eBeamSubOption kBeamSubOptionShearCenter { [DispId(4)]get; }

        [DispId(5)]
        Melmedex.Common.Interop.BeamEnums.eBeamSubOption kBeamSubOptionOrigin { [DispId(5)]get; }

        [DispId(6)]
        Melmedex.Common.Interop.BeamEnums.eBeamSubOption kBeamSubOptionUser { [DispId(6)]get; }

        [DispId(7)]
        Melmedex.Common.Interop.BeamEnums.eBeamSubOption Type { [DispId(7)]get; [DispId(7)] [param: In]set; }

        [DispId(8)]
        void InitializeEnumLocaleStrings([In][MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.WBUtils.IWBStringTable pVal);

        [DispId(9)]
        [return:MarshalAs(UnmanagedType.BStr)]
        System.String getEnumString([In]Melmedex.Common.Interop.BeamEnums.eBeamSubOption eVal);

        [DispId(10)]
        Melmedex.Common.Interop.BeamEnums.eBeamSubOption getEnumValue([In][MarshalAs(UnmanagedType.BStr)]System.String pVal);

        [DispId(11)]
        [return:MarshalAs(UnmanagedType.BStr)]
        System.String getEnumLocaleString([In]Melmedex.Common.Interop.BeamEnums.eBeamSubOption eVal);

        [DispId(12)]
        Melmedex.Common.Interop.BeamEnums.eBeamSubOption getEnumLocaleValue([In][MarshalAs(UnmanagedType.BStr)]System.String pVal);

        /// <summary>
        /// The parameter is typed IBeamSubOption, not object, so this overloads object.Equals and
        /// is reached only with a typed argument.
        /// </summary>
        [DispId(13)]
        bool Equals([In][MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.ValteFen.IBeamSubOption pOtherInterface);
    }
#pragma warning restore 1591
}
