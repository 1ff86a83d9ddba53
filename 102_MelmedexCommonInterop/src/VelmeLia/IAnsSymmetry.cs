/*
 * Declares a dual COM interface for a symmetry definition that hands out its topology pair
 * collection and coordinate system and carries an offset, a symmetry type and a MaxPair integer.
 * Offset and type are methods, not properties, so each direction has its own DispId (5 and 6, 7
 * and 8). Member order sets the vtable layout, so reordering members breaks calls.
 */
using System;
using System.ComponentModel;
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
	#region Symmetry
	#region Forward interface declaration
	/// <summary>
    /// IAnsSymmetry
	/// </summary>
	#endregion
	[ComImport]
	[Guid("a4f6b955-c4fb-4412-aec0-78e9373b1ba8")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsSymmetry
    {
        /// <summary>
        /// EditorBrowsable Never hides Save and Resume from IntelliSense; unlike the stream-taking
        /// versions elsewhere here, they take no arguments.
        /// </summary>
        [DispId(1)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Save();
        [DispId(2)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Resume();
        [DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
		VelmeLia.IAnsTopoListPairCollection GetTopoPairs();
        [DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
		VelmeLia.ICoordinateSystem GetCoordSys();
        [DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void AddOffset([In]double dOffset);
        [DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        double GetOffset();
        [DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void AddType([In]VelmeLia._eSymmetryType iType);
        /// <summary>
        /// This member hides object.GetType: through a variable typed IAnsSymmetry the call returns
        /// _eSymmetryType, but through a variable typed object it returns System.Type, so call it
        /// on the interface type.
        /// </summary>
        [DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		VelmeLia._eSymmetryType GetType();
        [DispId(9)]
		int MaxPair { [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]set; }
	}
	#endregion
}
