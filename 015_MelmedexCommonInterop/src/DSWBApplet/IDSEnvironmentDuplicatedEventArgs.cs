/*
 * Declares a managed view of a native COM dual interface with two read-write values, an integer
 * EnvironmentId and a bool DuplicateWithoutResults. Each is available early-bound or by DispId
 * through IDispatch.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("a12211b1-a4a8-4422-99a1-2a32715b6c0a")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSEnvironmentDuplicatedEventArgs
    {			
    
        
	    
	    /// <summary>
	    /// Several interfaces in this namespace reuse DispId 1 for EnvironmentId. DispIds are
	    /// scoped to each interface, and the Guid above keeps this one a separate COM type.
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
    
	
	    /// <summary>
	    /// In COM interop a bool crosses as a VARIANT_BOOL by default, so native code sees a 16-bit
	    /// value rather than a 4-byte BOOL.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(2)]
        bool DuplicateWithoutResults
        {
			[System.Runtime.InteropServices.DispId(2)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			[System.Runtime.InteropServices.DispId(2)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	}
}
