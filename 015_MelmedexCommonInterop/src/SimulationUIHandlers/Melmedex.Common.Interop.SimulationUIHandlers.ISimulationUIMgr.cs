/*
 * Declares a dual COM interface that gathers a set of handler objects behind read-only properties,
 * next to settable references and three lifecycle calls: Initialize, InitializeUI and Terminate.
 * Each handler comes back as a typed interface pointer, so managed code never has to cast. The
 * dashboard returned here has its own settable Manager property typed as this interface, so the
 * two can refer to each other. Every call goes through a runtime-supplied wrapper, and failing
 * HRESULTs become managed exceptions.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace Melmedex.Common.Interop.SimulationUIHandlers
{
 #pragma warning disable 1591 
 
  	/// <summary>
  	/// Slot numbers follow declaration order after the seven IUnknown and IDispatch slots: WB takes
  	/// 7 and 8, WBTabWindow 9 and 10, TreeHandler 11 through GeometryHandler 16, Initialize 17,
  	/// InitializeUI 18, MeshHandler 19, and ImportHandler ends at 24.
  	/// </summary>
  	[ InterfaceType( 
  		ComInterfaceType.InterfaceIsDual)] 
  	[ GuidAttribute( 
  		"0ee252e4-0b7f-4c69-b03f-5d8a80d77880")]
  
	[ ComImport ]
    public interface ISimulationUIMgr
    {               
          /// <summary>
          /// Both accessors exist, so this reference can be replaced from managed code, unlike the
          /// handler properties below.
          /// </summary>
          Melmedex.Common.Interop.MelmedexWB.IWB WB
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
          Melmedex.Common.Interop.WBGfxControls.IWBTabWindow WBTabWindow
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
          /// The handler properties expose only getters, so managed code can read the handlers but
          /// not swap them.
          /// </summary>
          Melmedex.Common.Interop.SimulationUIHandlers.ISimulationTreeHandler TreeHandler
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
      }
          Melmedex.Common.Interop.SimulationUIHandlers.ISimulationStatusBarHandler StatusBarHandler
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
      }
          Melmedex.Common.Interop.SimulationUIHandlers.ISimulationEditorsHandler EditorsHandler
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
      }
          Melmedex.Common.Interop.SimulationUIHandlers.ISimulationPropertyBrowserHandler PropertyBrowserHandler
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
      }
          Melmedex.Common.Interop.SimulationUIHandlers.ISimulationParamHandler ParamHandler
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
      }
          Melmedex.Common.Interop.SimulationUIHandlers.ISimulationGeometryHandler GeometryHandler
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
      }
          /// <summary>
          /// Initialize and InitializeUI are separate slots, and this interface does not enforce an
          /// order between them.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void Initialize();
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void InitializeUI();
          /// <summary>
          /// This getter sits between the methods, so its slot (19) depends on staying exactly
          /// here; moving it beside the other handlers would shift every later slot.
          /// </summary>
          Melmedex.Common.Interop.SimulationUIHandlers.ISimulationMeshHandler MeshHandler
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
      }
          Melmedex.Common.Interop.SimulationUIHandlers.ISimulationWB2APIHandler SimulationWB2APIHandler
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
      }
          /// <summary>
          /// Terminate takes no arguments and returns nothing, so success or failure can only show
          /// as a thrown exception.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void Terminate();
          Melmedex.Common.Interop.SimulationUIHandlers.ISimulationUIDashboard UIDashboard
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
      }
          Melmedex.Common.Interop.SimulationUIHandlers.ISimulationListViewHandler ListViewHandler
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
      }
          Melmedex.Common.Interop.SimulationUIHandlers.ISimulationImportHandler ImportHandler
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
      }
      
    }
 #pragma warning restore 1591 
}
