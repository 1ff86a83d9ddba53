namespace WelsaFen.Engine.COM { 
  using System;
  using System.Security.Permissions;
  using System.Runtime.InteropServices;
  using System.Runtime.Versioning;

  /// <summary>
  /// Creates WelsaFenCOM objects.
  /// </summary>
  [Guid("49f70205-f67c-43f0-969d-38e0324e7290")]
  public class WelsaFenCOM : _WelsaFenCOMClass
{
// <summary>
/// Calls the COM <CODE>CreateInstance</CODE> method to create a new instance of <CODE>WelsaFenCOM</CODE>.
/// </summary>
	static WelsaFenCOM()
	{
		// Runs once per type; without this registration, constructing WelsaFenCOM would fall back
		// to standard COM activation instead of the creation call below.
		global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
            new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
	}
	private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
	
	{
		// Always creates a non-aggregated instance, since IntPtr.Zero replaces aggr. The returned
		// pointer is the engine factory behind this wrapper.
		return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(WelsaFenCOM), System.IntPtr.Zero);
	}


  }
}
