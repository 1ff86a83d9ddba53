/*
 * Wraps a COM class with a bool query method and two string properties, Scoping and Type, whose
 * getters and setters the runtime forwards to the COM object. Strings travel as BSTRs, and the
 * setters take their value marked In, so it is marshalled only toward the native side.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("113b5e42-680d-4e4d-ac55-b0cfa799561c")]
    [ClassInterface(ClassInterfaceType.None)]
	[ComImport]
    public class _CAEConvectionClass : ICAEConvection
	{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			public virtual extern bool isTemperatureDependent	();

        public virtual extern string Scoping
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// As with Scoping, the attribute order differs between the accessors, but this does not
        /// change how the value is marshalled.
        /// </summary>
        public virtual extern string Type
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }
	}
}
