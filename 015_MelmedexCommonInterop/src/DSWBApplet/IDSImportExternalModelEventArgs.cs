/*
 * Declares a managed view of a native COM dual interface holding one read-write string, FilePath.
 * The string is sent and received as a BSTR, through the vtable or by DispId 1.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("f9d5a7a8-9aac-4d0a-8305-bcea5ecb290c")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSImportExternalModelEventArgs
    {			
    
        
	    
	    [System.Runtime.InteropServices.DispId(1)]
        string FilePath
        {
			[System.Runtime.InteropServices.DispId(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			// The setter allocates a BSTR from the managed string for the call and passes the path
			// text as given, since the declaration applies no checks.
			[System.Runtime.InteropServices.DispId(1)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    }
}
