/*
 * Hooks the creation of MeshingDriver, ProgressHandler and MeshDefaultAttributes into
 * MiniCom.AnsCoCreateInstance. Each class's static constructor registers a private callback with
 * ExtensibleClassFactory before any instance exists. When new is called, the runtime invokes that
 * callback and takes the returned pointer as the instance's unmanaged object. The constructors
 * themselves hold no logic.
 */
namespace Melmedex.Common.Interop.MeshingController
{
   [System.Runtime.InteropServices.GuidAttribute("e22c57b7-6e2d-4458-9f19-90f5d3099564")]
   public class MeshingDriver : _MeshingDriverClass
   {
      static MeshingDriver()
      {
         // Because this call runs inside the static constructor, the callback is registered
         // exactly once for MeshingDriver, before its first construction.
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                MeshingDriver.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshingDriver), System.IntPtr.Zero);
      }

      public MeshingDriver()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("ed0520d5-e114-40ba-a3b5-1fa2053d237f")]
   public class ProgressHandler : _ProgressHandlerClass
   {
      static ProgressHandler()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                ProgressHandler.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         // typeof(ProgressHandler) must match the enclosing class so the created object belongs to
         // the wrapper being built.
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProgressHandler), System.IntPtr.Zero);
      }

      public ProgressHandler()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("f40e151f-bb64-4e00-9f2b-5947dadb6864")]
   public class MeshDefaultAttributes : _MeshDefaultAttributesClass
   {
      static MeshDefaultAttributes()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                MeshDefaultAttributes.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshDefaultAttributes), System.IntPtr.Zero);
      }

      /// <summary>
      /// The body is empty because all creation work is done by the callback registered above.
      /// </summary>
      public MeshDefaultAttributes()
      {
      }
   }
}
