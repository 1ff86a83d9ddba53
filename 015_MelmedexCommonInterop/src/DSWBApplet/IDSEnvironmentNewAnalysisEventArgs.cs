/*
 * Declares a managed view of a native COM dual interface with five read-write values: three
 * strings for analysis, physics and solver type, an integer EnvironmentId, and an IAnsBSTRColl of
 * physics types. Strings travel as BSTRs, and the collection travels as an interface pointer. The
 * single PhysicsType string and the PhysicsTypeColl collection are separate properties with
 * separate DispIds, and nothing in this interface keeps them in step.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("bdd0ff8c-7f31-46f7-a7aa-4425acbc90ae")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSEnvironmentNewAnalysisEventArgs
    {			
    
        
	    
	    /// <summary>
	    /// Each string get returns a BSTR that the runtime copies into a managed string and frees.
	    /// Each set sends a newly allocated BSTR that lives for the duration of the call.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(1)]
        string AnalysisType
        {
			[System.Runtime.InteropServices.DispId(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			[System.Runtime.InteropServices.DispId(1)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	
	    /// <summary>
	    /// A null managed string is sent as a null BSTR rather than as an empty string.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(2)]
        string PhysicsType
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
    
	
	    /// <summary>
	    /// SolverType follows the same BSTR get and put pattern at DispId 3.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(3)]
        string SolverType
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
	    /// EnvironmentId sits at DispId 4 here, while other interfaces in this namespace place it
	    /// at DispId 1 or 2. Each interface numbers its DispIds on its own.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(4)]
        int EnvironmentId
        {
			[System.Runtime.InteropServices.DispId(4)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			[System.Runtime.InteropServices.DispId(4)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	
	    /// <summary>
	    /// The getter returns a wrapped interface pointer, so changes made through the returned
	    /// IAnsBSTRColl act on that COM object itself rather than on a copy.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(5)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PhysicsTypeColl
        {
			[System.Runtime.InteropServices.DispId(5)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			// The setter passes a reference to the caller's IAnsBSTRColl, not a copy of its
			// strings, so later changes to that collection are seen by whoever holds the pointer.
			[System.Runtime.InteropServices.DispId(5)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	}
}
