namespace WelsaFen.ReferenceManager.COM { 
  using System;
  using System.Security.Permissions;
  using System.Runtime.InteropServices;
  using System.Runtime.Versioning;

  /// <summary>
  /// Allows an instantiation of a new <CODE>IMelvirenTopologyReferenceCOMColl</CODE>.
  /// </summary>
  [Guid("936e9ff6-0872-493b-badf-6a529db4400e")]
  public class MelvirenTopologyReferenceCOMColl : _MelvirenTopologyReferenceCOMCollClass
{
// <summary>
/// Calls the COM <CODE>CreateInstance</CODE> method to create a new instance of <CODE>MelvirenCoreObjectsServer.MelvirenTopologyReferenceCOMColl</CODE>.
/// </summary>
	static MelvirenTopologyReferenceCOMColl()
	{
		// Ensures every construction of this collection goes through the creation callback below.
		global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
            new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
	}
	private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
	
	{
		// The outer unknown in aggr is discarded; IntPtr.Zero is always passed, so no aggregation
		// happens.
		return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenTopologyReferenceCOMColl), System.IntPtr.Zero);
	}


  }
}
