namespace WelsaFen.ReferenceManager.COM { 
  using System;
  using System.Security.Permissions;
  using System.Runtime.InteropServices;
  using System.Runtime.Versioning;

  /// <summary>
  /// Creates MelvirenReferenceManagerCOM objects.
  /// </summary>
  [Guid("6d05e299-1645-4e3e-b8df-15d345da83fd")]
  public class MelvirenReferenceManagerCOM : _MelvirenReferenceManagerCOMClass
{
// <summary>
/// Calls the COM <CODE>CreateInstance</CODE> method to create a new instance of <CODE>MelvirenReferenceManagerCOM</CODE>.
/// </summary>
	static MelvirenReferenceManagerCOM()
	{
		// Registers the creation callback once, before any reference manager wrapper can be built.
		global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
            new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
	}
	private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
	
	{
		// Creates a non-aggregated instance; the aggr argument is not used.
		return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenReferenceManagerCOM), System.IntPtr.Zero);
	}


  }
}
