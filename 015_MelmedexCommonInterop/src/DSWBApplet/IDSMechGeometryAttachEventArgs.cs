/*
 * Declares a managed view of a native COM dual interface holding one read-write string,
 * GeometryPath. The string is sent and received as a BSTR, through the vtable or by DispId 1.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("830139e4-4a90-4ced-8e14-ce6570b9a4e3")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSMechGeometryAttachEventArgs
    {			
    
        
	    
	    [System.Runtime.InteropServices.DispId(1)]
        string GeometryPath
        {
			[System.Runtime.InteropServices.DispId(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			// The setter allocates a BSTR from the managed string for the call, and a null string
			// arrives on the native side as a null BSTR.
			[System.Runtime.InteropServices.DispId(1)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    }
}
