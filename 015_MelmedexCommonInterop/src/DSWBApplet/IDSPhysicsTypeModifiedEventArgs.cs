/*
 * Declares a managed view of a native COM dual interface with two read-only values, an integer
 * EnvironmentId and an IAnsBSTRColl PhysicsTypeColl, neither of which has a setter.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("b3fba66d-79dc-4b8b-b9a0-f914e7134a5f")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSPhysicsTypeModifiedEventArgs
    {			
    
        
	    
	    [System.Runtime.InteropServices.DispId(1)]
        int EnvironmentId
        {
			[System.Runtime.InteropServices.DispId(1)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	
	    /// <summary>
	    /// PhysicsTypeColl is read-only here, while IDSEnvironmentNewAnalysisEventArgs also gives
	    /// it a setter. The getter returns a reference to the COM collection rather than a copy of
	    /// its strings.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(2)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PhysicsTypeColl
        {
			[System.Runtime.InteropServices.DispId(2)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	}
}
