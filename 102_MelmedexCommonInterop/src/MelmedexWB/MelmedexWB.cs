/*
 * Wrappers for nine COM-backed classes, each registering in its static constructor an
 * ExtensibleClassFactory callback that supplies the unmanaged object through
 * MiniCom.AnsCoCreateInstance. The runtime fixes the sequence per class: the type initializer
 * once, then, for each new, the base constructor, which invokes the callback and uses the pointer
 * it returns as the object's unmanaged part. The classes declare no members of their own.
 */
namespace Melmedex.Common.Interop.MelmedexWB {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Addin's own CLSID; COM identifies this managed class by it rather than by the GUID of
    /// _AddinClass.
    /// </summary>
    [GuidAttribute("54557772-7eb2-4667-8301-163ffb3654b0")]
    public class Addin : _AddinClass {
        
        static Addin() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // The pointer returned here becomes the result of the callback; aggr is left unused.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Addin), IntPtr.Zero);
        }
        
        public Addin() {
        }
    }
    
    [GuidAttribute("3ae789a6-8562-484a-9deb-cc39990cb0a4")]
    public class WBContext : _WBContextClass {
        
        /// <summary>
        /// Registration happens before any WBContext exists, since the runtime completes the type
        /// initializer before running an instance constructor.
        /// </summary>
        static WBContext() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBContext), IntPtr.Zero);
        }
        
        public WBContext() {
        }
    }
    
    [GuidAttribute("cdfb04c5-b04a-4bd3-aeed-6cb6cf10cdb2")]
    public class Applet : _AppletClass {
        
        static Applet() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // typeof(Applet) resolves to this class, declared in the current namespace.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Applet), IntPtr.Zero);
        }
        
        public Applet() {
        }
    }
    
    [GuidAttribute("7412c6ec-a4d4-4f7c-b0bd-101850d3eeb4")]
    public class WBCommandLine : _WBCommandLineClass {
        
        static WBCommandLine() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBCommandLine), IntPtr.Zero);
        }
        
        /// <summary>
        /// The empty body runs after the base constructor has already obtained the unmanaged object
        /// through the callback.
        /// </summary>
        public WBCommandLine() {
        }
    }
    
    [GuidAttribute("2797eb73-2451-481c-bc3d-765b5a34d45f")]
    public class WBSplashScreen : _WBSplashScreenClass {
        
        static WBSplashScreen() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBSplashScreen), IntPtr.Zero);
        }
        
        public WBSplashScreen() {
        }
    }
    
    [GuidAttribute("b0aca3a6-2f4a-4039-9618-73e13c91d258")]
    public class WB : _WBClass {
        
        static WB() {
            // Same once-per-type registration as the other classes, here for WB.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WB), IntPtr.Zero);
        }
        
        public WB() {
        }
    }
    
    [GuidAttribute("590f48d7-8cf5-4555-bc76-97f18303a6b5")]
    public class WBLicenseInfo : _WBLicenseInfoClass {
        
        /// <summary>
        /// A failure in this registration makes WBLicenseInfo unusable for the rest of the
        /// application domain, as every later use then throws TypeInitializationException.
        /// </summary>
        static WBLicenseInfo() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBLicenseInfo), IntPtr.Zero);
        }
        
        public WBLicenseInfo() {
        }
    }
    
    [GuidAttribute("ccf93694-2662-4a65-98b3-e3bf50e13acb")]
    public class WBAppletInfo : _WBAppletInfoClass {
        
        static WBAppletInfo() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // Each construction calls this again; nothing is cached between calls.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBAppletInfo), IntPtr.Zero);
        }
        
        public WBAppletInfo() {
        }
    }
    
    [GuidAttribute("5ddfe1a3-a4ce-480e-861f-b40dc05c0b3d")]
    public class WBSession : _WBSessionClass {
        
        static WBSession() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // Forwards only the type; the outer pointer the runtime passes in aggr does not reach
            // AnsCoCreateInstance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBSession), IntPtr.Zero);
        }
        
        public WBSession() {
        }
    }
}
