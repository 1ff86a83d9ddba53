/*
 * Declares a dual COM interface made of argument-free update calls, a read-write flag, a read-only
 * string property and two update calls that take arguments. Every call goes through a
 * runtime-supplied wrapper, and any failing HRESULT comes back as a managed exception. Declaration
 * order sets the vtable layout that callers rely on.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace Melmedex.Common.Interop.SimulationUIHandlers
{
 #pragma warning disable 1591 
 
  	/// <summary>
  	/// After the seven IUnknown and IDispatch slots, StatusBarLoad is slot 7, the five sbUpdate
  	/// methods are slots 8 to 12, AfterPreviewSweep's getter and setter are 13 and 14, and so on,
  	/// so inserting or reordering members shifts every later call.
  	/// </summary>
  	[ InterfaceType( 
  		ComInterfaceType.InterfaceIsDual)] 
  	[ GuidAttribute( 
  		"8ffc76d7-7dbe-4990-8fe7-bcccab89a19b")]
  
	[ ComImport ]
    public interface ISimulationStatusBarHandler
    {               
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void StatusBarLoad();
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void sbUpdateLicensePaneString();
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void sbUpdateSelectionPaneString();
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void sbUpdateUnitsPaneString();
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void sbUpdateContextPaneString();
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void sbUpdateMsgTaskPaneString();
          /// <summary>
          /// A bool in a COM interface is marshaled as VARIANT_BOOL by default.
          /// </summary>
          bool AfterPreviewSweep
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          get;
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [ 
          param: In ]
          set;
      }
          /// <summary>
          /// Only a getter exists, so managed code can read this value but never set it; the
          /// returned BSTR is converted to a managed string.
          /// </summary>
          string sbUnitsPaneString
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.BStr)]
          get;
      }
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void sbUpdateContextPaneWithString( 
        [ 
        param: In ]
        [ 
        param: MarshalAs(UnmanagedType.BStr) ]
        
        		string bsStringID
        	);
          /// <summary>
          /// Both values go by value as 32-bit signed integers.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void sbUpdateSelectionPaneString2( 
        [ 
        param: In ]
        		int param1,
        [ 
        param: In ]
        		int param2
        	);
      
    }
 #pragma warning restore 1591 
}
