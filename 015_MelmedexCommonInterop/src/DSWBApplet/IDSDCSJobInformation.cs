/*
 * Declares a managed view of a native COM dual interface that only reads values: four strings and
 * four integers describing a job. Every property has just a get accessor, so managed code holding
 * this interface can query the values but cannot change them through it. The runtime copies each
 * returned BSTR into a managed string and then frees it, while the integers come back as plain
 * 32-bit values.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("5b790d67-a24f-455d-9edb-c948f8b51c03")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSDCSJobInformation
    {			
    
        
	    
	    /// <summary>
	    /// DispId 0 is DISPID_VALUE, the default member in COM Automation, so a late-bound caller
	    /// that reads the object's value without naming a member gets ServerUrl.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(0)]
        string ServerUrl
        {
			[System.Runtime.InteropServices.DispId(0)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	
	    /// <summary>
	    /// Username and the other string properties return BSTRs, and a null BSTR arrives as a null
	    /// managed string.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(1)]
        string Username
        {
			[System.Runtime.InteropServices.DispId(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	
	    [System.Runtime.InteropServices.DispId(2)]
        string JobId
        {
			[System.Runtime.InteropServices.DispId(2)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	
	    /// <summary>
	    /// ConfigurationId and the integer properties after it are blittable 32-bit values, so they
	    /// come back through the vtable with no conversion.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(3)]
        int ConfigurationId
        {
			[System.Runtime.InteropServices.DispId(3)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	
	    [System.Runtime.InteropServices.DispId(4)]
        int DesignPointId
        {
			[System.Runtime.InteropServices.DispId(4)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	
	    [System.Runtime.InteropServices.DispId(5)]
        int TaskId
        {
			[System.Runtime.InteropServices.DispId(5)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	
	    [System.Runtime.InteropServices.DispId(6)]
        int DSId
        {
			[System.Runtime.InteropServices.DispId(6)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	
	    /// <summary>
	    /// SolveManager is last, at DispId 7. New members have to be added after it so that the
	    /// existing vtable slots stay where the native interface expects them.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(7)]
        string SolveManager
        {
			[System.Runtime.InteropServices.DispId(7)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	}
}
