/*
 * Declares a dual COM interface that exposes one IAnsDelegate getter and otherwise only writes
 * values. The written values are a location string, a unit system, read-only and 2D flags, a digit
 * count, and temperature, beta-key and angle flags. It also has an AddFeatureFlag call that takes
 * a string. None of the setters has a getter, so nothing here lets a caller read those values
 * back.
 */
namespace Melmedex.Common.Interop.SolutionManagerItfs
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.WBUnitTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4c8329a7-1b23-4d2c-b9c3-6f46c1745399"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsSettingsEvents
    {
        [DispId(1)]
        IAnsDelegate ValueChanged { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Location is set-only and marshaled as a BSTR, so it occupies a single vtable slot with
        /// no getter before it.
        /// </summary>
        [DispId(2)]
        string Location { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        WBUnitSystemType Units { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        [DispId(4)]
        bool ReadOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        /// <summary>
        /// SignificantDigits accepts any int, and this interface declares no range for it.
        /// </summary>
        [DispId(5)]
        int SignificantDigits { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }
        [DispId(6)]
        bool MetricTemperatureInCelsius { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }
        [DispId(7)]
        bool BetaKeyOn { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        [DispId(8)]
        bool AngleInDegrees { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }
        /// <summary>
        /// AddFeatureFlag sits between setters at DispId 9, so inserting a member before it would
        /// shift its vtable slot and misroute calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void AddFeatureFlag([In, MarshalAs(UnmanagedType.BStr)] string bsVal);
        [DispId(10)]
        bool Is2dAnalysis { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
    }
}
