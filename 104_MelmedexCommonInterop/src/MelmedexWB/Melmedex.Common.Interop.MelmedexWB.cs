/*
 * Wraps three COM classes whose unmanaged objects come from MiniCom.AnsCoCreateInstance. Each
 * static constructor registers a creation callback with ExtensibleClassFactory before first use,
 * and each new instance makes the runtime call it with the class's own Type.
 */
namespace Melmedex.Common.Interop.MelmedexWB
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("590f48d7-8cf5-4555-bc76-97f18303a6b5")]
    public class WBLicenseInfo : _WBLicenseInfoClass
    {
        /// <summary>
        /// ExtensibleClassFactory accepts the registration only here, in the static constructor,
        /// which runs once before the first WBLicenseInfo is built.
        /// </summary>
        static WBLicenseInfo()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.MelmedexWB.WBLicenseInfo), System.IntPtr.Zero);
        }
        
        public WBLicenseInfo()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("ccf93694-2662-4a65-98b3-e3bf50e13acb")]
    public class WBAppletInfo : _WBAppletInfoClass
    {
        static WBAppletInfo()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof must name WBAppletInfo itself; the incoming aggr is dropped and
            // IntPtr.Zero is passed.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.MelmedexWB.WBAppletInfo), System.IntPtr.Zero);
        }
        
        public WBAppletInfo()
        {
        }
    }
    
    [System.Runtime.InteropServices.GuidAttribute("5ddfe1a3-a4ce-480e-861f-b40dc05c0b3d")]
    public class WBSession : _WBSessionClass
    {
        static WBSession()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.MelmedexWB.WBSession), System.IntPtr.Zero);
        }
        
        /// <summary>
        /// The body is empty; constructing the COM base class is what invokes the registered
        /// callback.
        /// </summary>
        public WBSession()
        {
        }
    }
}
