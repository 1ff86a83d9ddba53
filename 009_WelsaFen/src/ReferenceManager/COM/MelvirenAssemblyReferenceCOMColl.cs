namespace WelsaFen.ReferenceManager.COM { 
  using System;
  using System.Security.Permissions;
  using System.Runtime.InteropServices;
  using System.Runtime.Versioning;

  /// <summary>
  /// Allows an instantiation of a new <CODE>IMelvirenAssemblyReferenceCOMColl</CODE>.
  /// </summary>
  [Guid("5a03baaa-3bbb-4ea8-b07b-41339363dbbb")]
  public class MelvirenAssemblyReferenceCOMColl : _MelvirenAssemblyReferenceCOMCollClass
{
// <summary>
/// Calls the COM <CODE>CreateInstance</CODE> method to create a new instance of <CODE>MelvirenCoreObjectsServer.MelvirenAssemblyReferenceCOMColl</CODE>.
/// </summary>
	static MelvirenAssemblyReferenceCOMColl()
	{
		// The static constructor registers the creation callback once per type, before the first
		// instance is built, so that every later construction routes through
		// ClassFactoryCreateObjectDelegate instead of the default COM activation.
		global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
            new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
	}
	private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
	
	{
		// The aggregation pointer is not forwarded; IntPtr.Zero is always passed, so the new
		// object is never aggregated. The returned pointer becomes the unmanaged part of this
		// managed wrapper.
		return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenAssemblyReferenceCOMColl), System.IntPtr.Zero);
	}


  }
}
