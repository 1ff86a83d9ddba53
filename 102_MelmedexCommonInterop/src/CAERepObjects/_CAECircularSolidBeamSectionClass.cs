/*
 * Wraps a COM class named by the GUID below, so managed code can create it with new and call its
 * two radius accessors. Each accessor takes a units string, sent as a BSTR, and the runtime
 * supplies every method body.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("4b8e28e7-36ed-4d78-9017-d002fee55e03")]
    [ClassInterface(ClassInterfaceType.None)]
	[ComImport]
    public class _CAECircularSolidBeamSectionClass : ICAECircularSolidBeamSection
	{
		    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			public virtual extern void set_Radius	([In, MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dRadius);
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			public virtual extern double get_Radius	([In, MarshalAs(UnmanagedType.BStr)] string bsUnits);
	}
}
