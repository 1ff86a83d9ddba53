/*
 * Declares a dual COM interface that managed code calls through a runtime-supplied wrapper; its
 * one method hands three objects to the COM side as dispatch pointers and returns nothing.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace Melmedex.Common.Interop.SimulationUIHandlers
{
 #pragma warning disable 1591 
 
  	[ InterfaceType( 
  		ComInterfaceType.InterfaceIsDual)] 
  	[ GuidAttribute( 
  		"2869895c-71af-434c-86ca-17ab3793055a")]
  
	[ ComImport ]
    public interface ISimulationScopeBrowser
    {               
          /// <summary>
          /// Each argument is marshaled one way, caller to callee, as an IDispatch pointer; a
          /// failing HRESULT from the call is raised as a managed exception.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void ScopeButtonClick(
        [ 
        param: In ]
        [ 
        param: MarshalAs(UnmanagedType.IDispatch) ]
        
        		object ds,
        [ 
        param: In ]
        [ 
        param: MarshalAs(UnmanagedType.IDispatch) ]
        
        		object objSelected,
        [ 
        param: In ]
        [ 
        param: MarshalAs(UnmanagedType.IDispatch) ]
        
        		object eventArgs
        	);
      
    }
 #pragma warning restore 1591 
}
