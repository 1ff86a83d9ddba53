/*
 * Lets WBGUIDriver and WBMenuListener be created with new while their unmanaged objects come from
 * MiniCom.AnsCoCreateInstance. This works through a callback that each class registers with
 * ExtensibleClassFactory in its static constructor.
 */
namespace Melmedex.Common.Interop.WBGUIDriver
{
   /// <summary>
   /// The class has the same name as its namespace, so code outside that namespace must qualify or
   /// alias it to avoid the clash.
   /// </summary>
   [System.Runtime.InteropServices.GuidAttribute("583ddc41-adb3-4722-9e59-c3a34c7292c8")]
   public class WBGUIDriver : _WBGUIDriverClass
   {
      static WBGUIDriver()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBGUIDriver.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGUIDriver), System.IntPtr.Zero);
      }

      public WBGUIDriver()
      {
      }
   }
   [System.Runtime.InteropServices.GuidAttribute("c42185ea-19a4-4317-b037-01ced7b6befa")]
   public class WBMenuListener : _WBMenuListenerClass
   {
      static WBMenuListener()
      {
         System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(
                                                                WBMenuListener.ClassFactoryCreateObjectDelegate));
      }

      private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
      {
         // Returns the pointer from AnsCoCreateInstance for typeof(WBMenuListener) unchanged, as
         // the runtime's handle on the new listener's unmanaged object.
         return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBMenuListener), System.IntPtr.Zero);
      }

      public WBMenuListener()
      {
      }
   }
}
