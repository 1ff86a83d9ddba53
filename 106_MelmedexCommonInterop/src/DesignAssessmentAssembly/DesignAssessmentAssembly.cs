/*
 * Gives the Controller and Helper wrapper classes the same creation hook. Each class's static
 * constructor registers a callback with ExtensibleClassFactory, and that callback gets the
 * unmanaged object from MiniCom.AnsCoCreateInstance for its own type.
 */
namespace Melmedex.Common.Interop.DesignAssessmentAssembly
{
   [System.Runtime.InteropServices.GuidAttribute("732cea3e-ab44-3d07-8e48-20c1949a74df")]
   public class Controller : _ControllerClass
   {
      static Controller()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                Controller.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         // Returns whatever AnsCoCreateInstance yields for typeof(Controller), and the runtime
         // treats that pointer as the new instance's unmanaged object.
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Controller), System.IntPtr.Zero);
      }

      public Controller()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("67103ccd-f84a-30a1-9ed1-bc93adde36f7")]
   public class Helper : _HelperClass
   {
      static Helper()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                Helper.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Helper), System.IntPtr.Zero);
      }

      /// <summary>
      /// The constructor is public and parameterless so code can create a Helper with new. The
      /// creation callback supplies the unmanaged part.
      /// </summary>
      public Helper()
      {
      }
   }
}
