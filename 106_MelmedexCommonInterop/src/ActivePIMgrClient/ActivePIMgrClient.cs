/*
 * Lets six managed wrapper classes be created with new while their unmanaged objects come from
 * MiniCom.AnsCoCreateInstance. Every class follows one pattern: a GuidAttribute with its own GUID,
 * a static constructor that registers a private callback with ExtensibleClassFactory, and a public
 * constructor with an empty body. The runtime runs the static constructor once per type, before
 * the first instance is built, so the callback is registered by the time an instance needs its
 * unmanaged object. The runtime then calls that callback and uses the returned pointer for the new
 * instance.
 */
namespace Melmedex.Common.Interop.ActivePIMgrClient
{
   /// <summary>
   /// GuidAttribute sets the GUID that COM interop reports for this class. Every class here carries
   /// a distinct GUID, and copying one onto another class would give two types the same identity.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("95ba7c43-9d7f-4552-b182-e5af21acdc9e")]
   public class ActivePIMgrObject : _ActivePIMgrObjectClass
   {
      /// <summary>
      /// ExtensibleClassFactory expects the callback to be registered from the type's static
      /// constructor. The runtime runs that constructor once, before the first instance is created
      /// or a static member is used.
      /// </summary>
      static ActivePIMgrObject()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                ActivePIMgrObject.ClassFactoryCreateObjectDelegate));
      }

      /// <summary>
      /// The runtime invokes this method through the registered delegate when a new instance needs
      /// its unmanaged object, and it takes the returned IntPtr as that object's IUnknown.
      /// </summary>
      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ActivePIMgrObject), System.IntPtr.Zero);
      }

      /// <summary>
      /// The body does nothing because, by the time it runs, the unmanaged object has already come
      /// from the callback.
      /// </summary>
      public ActivePIMgrObject()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("44cad67a-fd45-4a11-99f6-1797de1fb483")]
   public class ActivePIMgrClient : _ActivePIMgrClientClass
   {
      static ActivePIMgrClient()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                ActivePIMgrClient.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         // The type passed here must be this class itself. Naming a sibling type would still
         // compile but would hand the new instance an object of the wrong class.
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ActivePIMgrClient), System.IntPtr.Zero);
      }

      public ActivePIMgrClient()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("aa86c168-6fd6-4175-8526-c9fd3904b421")]
   public class ActivePlugInServer : _ActivePlugInServerClass
   {
      static ActivePlugInServer()
      {
         // Registration is per class, so each extending type repeats it with its own callback. A
         // callback registered by one type does not serve another.
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                ActivePlugInServer.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ActivePlugInServer), System.IntPtr.Zero);
      }

      public ActivePlugInServer()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("3bb95ee7-9cf2-46dd-8fc6-7a894581d11c")]
   public class ActiveDirectPIMgrObject : _ActiveDirectPIMgrObjectClass
   {
      static ActiveDirectPIMgrObject()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                ActiveDirectPIMgrObject.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ActiveDirectPIMgrObject), System.IntPtr.Zero);
      }

      public ActiveDirectPIMgrObject()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("881165ce-5296-4062-a55b-ee8ec3c8d613")]
   public class ActiveDirectPIMgrClient : _ActiveDirectPIMgrClientClass
   {
      static ActiveDirectPIMgrClient()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                ActiveDirectPIMgrClient.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ActiveDirectPIMgrClient), System.IntPtr.Zero);
      }

      public ActiveDirectPIMgrClient()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("966dd5d4-7de9-4b0f-98a5-1481bf1071bd")]
   public class ActiveDirectPlugInServer : _ActiveDirectPlugInServerClass
   {
      static ActiveDirectPlugInServer()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                ActiveDirectPlugInServer.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ActiveDirectPlugInServer), System.IntPtr.Zero);
      }

      public ActiveDirectPlugInServer()
      {
      }
   }
}
