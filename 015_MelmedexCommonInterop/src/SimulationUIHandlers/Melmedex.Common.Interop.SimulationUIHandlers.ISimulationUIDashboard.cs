/*
 * Declares a dual COM interface holding three read-write references: a manager, a list view and a
 * tree view. The manager and list view travel as typed interface pointers, while the tree view
 * goes as a bare IUnknown.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace Melmedex.Common.Interop.SimulationUIHandlers
{
 #pragma warning disable 1591 
 
  	[ InterfaceType( 
  		ComInterfaceType.InterfaceIsDual)] 
  	[ GuidAttribute( 
  		"eb9aaf76-15b5-4edd-8578-5daa3d1fc42e")]
  
	[ ComImport ]
    public interface ISimulationUIDashboard
    {               
          Melmedex.Common.Interop.SimulationUIHandlers.ISimulationUIMgr Manager
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [ 
          param: In ]
          [ 
          param: MarshalAs(UnmanagedType.Interface) ]
          
          set;
      }
          Melmedex.Common.Interop.WBControls.IWBListView ListView
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [ 
          param: In ]
          [ 
          param: MarshalAs(UnmanagedType.Interface) ]
          
          set;
      }
          /// <summary>
          /// Because this property is typed object and marshaled as IUnknown, callers must cast it
          /// to a specific interface before they can use it, unlike ListView above.
          /// </summary>
          object TreeView
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.IUnknown)]
          get;
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [ 
          param: In ]
          [ 
          param: MarshalAs(UnmanagedType.IUnknown) ]
          
          set;
      }
      
    }
 #pragma warning restore 1591 
}
