/*
 * Makes new FEStatusArg() get its unmanaged object from MiniCom.AnsCoCreateInstance by registering
 * a creation callback with ExtensibleClassFactory in the static constructor.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
   [System.Runtime.InteropServices.GuidAttribute("60dbd401-5dc6-4e75-b19e-c134b5287a22")]
   public class FEStatusArg : _FEStatusArgClass
   {
      static FEStatusArg()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                FEStatusArg.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         // The IntPtr returned here becomes the new FEStatusArg's unmanaged object.
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEStatusArg), System.IntPtr.Zero);
      }

      public FEStatusArg()
      {
      }
   }
}
