/*
 * Declares a managed view of a native COM dual interface with four read-write values: two
 * integers, ExternalLoadGroupId and EnvironmentId, a string ExternalDataIdentifier, and a bool
 * OnAfterErase. Each pair of accessors is bound through the vtable in declaration order and also
 * carries a DispId for IDispatch callers.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("043e3349-b423-4ced-9e39-88cb37d9becc")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSExternalLoadGroupDeletedEventArgs
    {			
    
        
	    
	    /// <summary>
	    /// Both ids are 32-bit integers passed by value, and the declaration puts no range on them.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(1)]
        int ExternalLoadGroupId
        {
			[System.Runtime.InteropServices.DispId(1)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			[System.Runtime.InteropServices.DispId(1)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	
	    [System.Runtime.InteropServices.DispId(2)]
        int EnvironmentId
        {
			[System.Runtime.InteropServices.DispId(2)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			[System.Runtime.InteropServices.DispId(2)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	
	    /// <summary>
	    /// ExternalDataIdentifier crosses as a BSTR in both directions, and a null managed string
	    /// is sent as a null BSTR.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(3)]
        string ExternalDataIdentifier
        {
			[System.Runtime.InteropServices.DispId(3)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			[System.Runtime.InteropServices.DispId(3)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	
	    /// <summary>
	    /// OnAfterErase is a bool property, not an event or callback, and it marshals as a
	    /// VARIANT_BOOL.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(4)]
        bool OnAfterErase
        {
			[System.Runtime.InteropServices.DispId(4)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			[System.Runtime.InteropServices.DispId(4)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	}
}
