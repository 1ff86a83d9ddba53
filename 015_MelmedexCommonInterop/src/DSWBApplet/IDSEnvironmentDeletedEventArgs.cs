/*
 * Declares a managed view of a native COM dual interface holding one read-write 32-bit
 * EnvironmentId, which callers can reach through its vtable or through IDispatch with DispId 1.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("2d667e9f-1f35-4123-8e81-4c667ab6fac9")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSEnvironmentDeletedEventArgs
    {			
    
        
	    
	    /// <summary>
	    /// The setter parameter is marked In only, so nothing flows back from the native side when
	    /// the value is set.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(1)]
        int EnvironmentId
        {
			[System.Runtime.InteropServices.DispId(1)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			[System.Runtime.InteropServices.DispId(1)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	}
}
