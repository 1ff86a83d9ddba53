namespace WelsaFen.ReferenceManager.COM { 
  using System;
  using System.Security.Permissions;
  using System.Runtime.InteropServices;
  using System.Runtime.Versioning;

  /// <summary>
  /// Allows an instantiation of a new <CODE>IMimeLixonentReferenceCOMColl</CODE>.
  /// </summary>
  [Guid("2da79eea-8707-4388-b725-85c490f3e288")]
  public class MimeLixonentReferenceCOMColl : _MimeLixonentReferenceCOMCollClass
{
// <summary>
/// Calls the COM <CODE>CreateInstance</CODE> method to create a new instance of <CODE>MelvirenCoreObjectsServer.MimeLixonentReferenceCOMColl</CODE>.
/// </summary>
	static MimeLixonentReferenceCOMColl()
	{
		// Registered in the static constructor so the callback is in place before any instance of
		// this collection is created; the runtime invokes it for every construction of this type.
		global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
            new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
	}
	private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
	
	{
		// The outer pointer passed in as aggr is ignored and IntPtr.Zero is passed instead, so
		// creation never aggregates. The unmanaged object returned backs the new wrapper instance.
		return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MimeLixonentReferenceCOMColl), System.IntPtr.Zero);
	}


  }
}
