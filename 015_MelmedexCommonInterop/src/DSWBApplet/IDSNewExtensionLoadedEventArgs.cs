/*
 * Declares a managed view of a native COM dual interface exposing one read-only IAnsBSTRColl,
 * NewExtensionsLoaded, through its vtable or DispId 1.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("a66ef79f-8adc-4341-8dd5-206a8452e804")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSNewExtensionLoadedEventArgs
    {			
    
        
	    
	    /// <summary>
	    /// The collection comes back as a wrapped interface pointer. No setter exists, so managed
	    /// code cannot replace it through this interface.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl NewExtensionsLoaded
        {
			[System.Runtime.InteropServices.DispId(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	}
}
