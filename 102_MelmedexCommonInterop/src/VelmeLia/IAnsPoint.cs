/*
 * Declares a dual COM interface for a point that can be streamed out and back in, copied from
 * another point, and read or changed in location, pinball size, load behavior, DOF mask and
 * caption. Location and pinball size use getter and setter pairs that each take an integer
 * unit-system argument, so a value read in one unit system should be written back with the same
 * one. Because the interface is ComImport and dual, the order of members fixes the vtable slots
 * and each DispId fixes the late-bound entry, so neither may change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.InteropDomain;
using Melmedex.Common.Interop.CoreAutomationLib_v171;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.ANSObjectTypes;
using Melmedex.Common.Interop.VelmeLia;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.GeometryAbstractInterop;
using Melmedex.Common.Interop.ExtAPIObjectTypes;
using System.Security.Permissions;
namespace Melmedex.Common.Interop.VelmeLia
{
	#region Point
	#region Forward interface declaration
	/// <summary>
    /// IAnsPoint
	/// </summary>
	#endregion
	[ComImport]
	[Guid("41d3fed3-a8e8-4d94-93eb-24389d4588b0")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsPoint
    {
        /// <summary>
        /// The stream crosses as a raw IUnknown typed object, so the compiler checks nothing about
        /// what is passed.
        /// </summary>
        [DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In, MarshalAs(UnmanagedType.IUnknown)]object /*stdole.IUnknown*/ piStream);
        [DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Resume([In, MarshalAs(UnmanagedType.IUnknown)]object /*stdole.IUnknown*/ piStream);
        [DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Copy([In, MarshalAs(UnmanagedType.Interface)]VelmeLia.IAnsPoint pDisp);
        /// <summary>
        /// SizeConst=3 makes the marshaler treat the result as exactly three doubles, so the
        /// returned array has length three.
        /// </summary>
        [DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)]
		double[] GetLocation([In]int iUnitSystemForLocation);
        /// <summary>
        /// The array is marshaled as a C array of three doubles, so pass exactly three values, all
        /// in the unit system given by the second argument.
        /// </summary>
        [DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void SetLocation([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)]double[] dLocation, [In]int iUnitSystemForLocation);
        [DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        double GetPinballSize([In]int iUnitSystemForPinballSize);
        [DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void SetPinballSize([In]double newPinballSize, [In]int iUnitSystemForPinballSize);
        [DispId(8)]
		DSLoadBehavior Behavior { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]set; }
        [DispId(9)]
		uint DOFMask { [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]set; }
        [DispId(10)]
		string Caption { [DispId(10)] [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In, MarshalAs(UnmanagedType.BStr)]set; }
	}
	#endregion
}
