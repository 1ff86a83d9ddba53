namespace WelsaFen.ReferenceManager.COM { 
  using System;
  using System.Security.Permissions;
  using System.Runtime.InteropServices;
  using System.Runtime.Versioning;

  /// <summary>
  /// Allows an instantiation of a new <CODE>IMelvirenTopologyReferenceCOMCollOfColl</CODE>.
  /// </summary>
  [Guid("1427f266-7189-4760-a389-c316526d6329")]
  public class MelvirenTopologyReferenceCOMCollOfColl : _MelvirenTopologyReferenceCOMCollOfCollClass
{
// <summary>
/// Calls the COM <CODE>CreateInstance</CODE> method to create a new instance of <CODE>MelvirenCoreObjectsServer.MelvirenTopologyReferenceCOMCollOfColl</CODE>.
/// </summary>
	static MelvirenTopologyReferenceCOMCollOfColl()
	{
		// Registration in the static constructor is needed before the first instance; the callback
		// then serves every construction of this type.
		global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
            new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
	}
	private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
	
	{
		// Creates a non-aggregated collection of collections; aggr is ignored in favour of
		// IntPtr.Zero.
		return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenTopologyReferenceCOMCollOfColl), System.IntPtr.Zero);
	}


  }
}
