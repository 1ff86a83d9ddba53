/*
 * Declares a managed view of a native COM dual interface whose object holds two read-write values,
 * an integer Id and a string NewCaption. Callers can reach each value through its vtable slot or
 * through IDispatch by its DispId. The runtime uses the Guid in QueryInterface when a COM object
 * is cast to this type, so it has to match the native interface identifier.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("67d65fec-e3b7-42f8-b8eb-e3b906f547c9")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSCaptionChangedEventArgs
    {			
    
        
	    
	    /// <summary>
	    /// The getter and the setter each take their own vtable slot, in the order the members
	    /// appear, so reordering members shifts the slots that early-bound calls use.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(1)]
        int Id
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
	    /// NewCaption crosses as a BSTR. Each set allocates one for the call, and each get copies
	    /// the returned BSTR into a managed string and frees it.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(2)]
        string NewCaption
        {
			[System.Runtime.InteropServices.DispId(2)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			[System.Runtime.InteropServices.DispId(2)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	}
}
