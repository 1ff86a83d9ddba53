/*
 * Declares a dual COM interface whose one member takes a BSTR identifier and returns a new object
 * as an IDispatch pointer, which the caller then casts to the interface it needs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Melmedex.Common.InteropDomain;
using Melmedex.Common.Interop.CoreAutomationLib_v171;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.ANSObjectTypes;
using Melmedex.Common.Interop.VelmeLia;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.GeometryAbstractInterop;
using Melmedex.Common.Interop.ExtAPIObjectTypes;
namespace Melmedex.Common.Interop.VelmeLia
{
	#region ObjectFactory
	#region Forward interface declaration
	/// <summary>
    /// IAnsObjectFactory
	/// </summary>
	#endregion
	[ComImport]
	[Guid("e18a407d-04ae-490e-8fdd-d4f29b55d774")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsObjectFactory
    {
        /// <summary>
        /// The result is a plain object wrapping IDispatch, so casting it to a typed interface runs
        /// a QueryInterface that throws InvalidCastException if the object lacks that interface.
        /// </summary>
        [DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
		object get_CreateObject([In, MarshalAs(UnmanagedType.BStr)]string progid);
	}
	#endregion
}
