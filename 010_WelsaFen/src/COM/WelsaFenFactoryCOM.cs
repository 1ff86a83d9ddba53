/*
 * Extends the imported factory class so that creating it from managed code obtains the unmanaged
 * object through MiniCom.AnsCoCreateInstance. This goes through a callback that the static
 * constructor registers before any instance exists.
 */
#pragma warning disable 1591
namespace WelsaFen.COM
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  /// <summary>
  /// This Guid matches the base class's Guid apart from letter case.
  /// </summary>
  [Guid("05B5B4B8-D3E7-41D5-8691-3DFE53DA01D5")]
  public class WelsaFenFactoryCOM : _WelsaFenFactoryCOMClass
  {
    static WelsaFenFactoryCOM()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WelsaFenFactoryCOM.ClassFactoryCreateObjectDelegate));
    }
    
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WelsaFenFactoryCOM), System.IntPtr.Zero);
    }
  }
}
#pragma warning restore 1591
