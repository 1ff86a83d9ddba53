/*
 * Declares a managed view of a native COM dual interface with four read-write values:
 * SourceEnvironmentId and TargetEnvironmentId as integers, a bool DoUnlink, and a further integer
 * SourceEnvironmentIdOld. Each value is a plain get and put pair bound through the vtable in
 * declaration order, and each also has a DispId for IDispatch calls. No member here relates the
 * values to one another.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("6ace48c7-035c-4275-96ee-f28fc2e8754e")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSEnvironmentLinkUnlinkAnalysisEventArgs
    {			
    
        
	    
	    /// <summary>
	    /// For calls made through IDispatch, the DispIds written here have to match those of the
	    /// native interface. This holds for every member in this interface.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(1)]
        int SourceEnvironmentId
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
	    /// TargetEnvironmentId uses DispId 2 and, like the source id, passes a 32-bit integer by
	    /// value in both directions.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(2)]
        int TargetEnvironmentId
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
	    /// DoUnlink marshals as a VARIANT_BOOL. At DispId 3 it sits between the id pair and
	    /// SourceEnvironmentIdOld.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(3)]
        bool DoUnlink
        {
			[System.Runtime.InteropServices.DispId(3)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			[System.Runtime.InteropServices.DispId(3)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	
	    /// <summary>
	    /// SourceEnvironmentIdOld has its own get and put slots, separate from those of
	    /// SourceEnvironmentId, and comes last at DispId 4.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(4)]
        int SourceEnvironmentIdOld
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
