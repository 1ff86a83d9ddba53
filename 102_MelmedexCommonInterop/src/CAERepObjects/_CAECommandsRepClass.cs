/*
 * Wraps a COM class that has three string properties, Commands, ParentName and Context, each with
 * a getter and a setter that the runtime forwards to the COM object. Values cross as BSTRs both
 * ways: getters return one, and setters take one marked In.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [Guid("04c2875b-f4ed-419f-8365-6bf0ce1be65e")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
    public class _CAECommandsRepClass : ICAECommandsRep
	{
        /// <summary>
        /// The property is extern, so only the attributes on its accessors shape the call; get and
        /// set reach the COM property get and put for this name.
        /// </summary>
        public virtual extern string Commands
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }
        public virtual extern string ParentName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This property follows the same BSTR in-and-out pattern as the two above; the order of
        /// attributes within an accessor does not change the marshalling.
        /// </summary>
        public virtual extern string Context
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }
	}
}
