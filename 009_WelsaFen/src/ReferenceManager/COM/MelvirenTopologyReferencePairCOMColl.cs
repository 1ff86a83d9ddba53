namespace WelsaFen.ReferenceManager.COM { 
  using System;
  using System.Security.Permissions;
  using System.Runtime.InteropServices;
  using System.Runtime.Versioning;

  /// <summary>
  /// Allows an instantiation of a new <CODE>IMelvirenTopologyReferencePairCOMColl</CODE>.
  /// </summary>
  [Guid("0b6aaa4b-f997-466f-bcf1-8fc392cbe64e")]
  public class MelvirenTopologyReferencePairCOMColl : _MelvirenTopologyReferencePairCOMCollClass
{
// <summary>
/// Calls the COM <CODE>CreateInstance</CODE> method to create a new instance of <CODE>MelvirenCoreObjectsServer.MelvirenTopologyReferencePairCOMColl</CODE>.
/// </summary>
	static MelvirenTopologyReferencePairCOMColl()
	{
		// Registers the callback once per type so construction always goes through the callback
		// below.
		global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
            new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
	}
	private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
	
	{
		// Always passes IntPtr.Zero, so the pair collection is created without aggregation.
		return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenTopologyReferencePairCOMColl), System.IntPtr.Zero);
	}


  }
}
