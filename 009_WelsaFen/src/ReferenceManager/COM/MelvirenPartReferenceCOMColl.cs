namespace WelsaFen.ReferenceManager.COM { 
  using System;
  using System.Security.Permissions;
  using System.Runtime.InteropServices;
  using System.Runtime.Versioning;

  /// <summary>
  /// Allows an instantiation of a new <CODE>IMelvirenPartReferenceCOMColl</CODE>.
  /// </summary>
  [Guid("eef36d66-0faf-47ff-aebc-713798388db6")]
  public class MelvirenPartReferenceCOMColl : _MelvirenPartReferenceCOMCollClass
{
// <summary>
/// Calls the COM <CODE>CreateInstance</CODE> method to create a new instance of <CODE>MelvirenCoreObjectsServer.MelvirenPartReferenceCOMColl</CODE>.
/// </summary>
	static MelvirenPartReferenceCOMColl()
	{
		// Static constructor registration makes every construction of this type go through the
		// callback below.
		global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
            new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
	}
	private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
	
	{
		// IntPtr.Zero always replaces aggr, so the created part reference collection is never
		// aggregated.
		return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenPartReferenceCOMColl), System.IntPtr.Zero);
	}


  }
}
