/*
 * Extends the imported reference manager class so that constructing it from managed code gets its
 * unmanaged object through MiniCom.AnsCoCreateInstance, using a callback registered in the static
 * constructor.
 */
#pragma warning disable 1591
namespace WelsaFen.ReferenceManager.COM
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  [Guid("6D05E299-1645-4E3E-B8DF-15D345DA83FD")]
  public class AnsReferenceManagerCOM : _AnsReferenceManagerCOMClass
  {
    static AnsReferenceManagerCOM()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(AnsReferenceManagerCOM.ClassFactoryCreateObjectDelegate));
    }
    
    /// <summary>
    /// The runtime calls this on each construction and takes the returned pointer as the object's
    /// unmanaged part.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsReferenceManagerCOM), System.IntPtr.Zero);
    }
  }
}
#pragma warning restore 1591
