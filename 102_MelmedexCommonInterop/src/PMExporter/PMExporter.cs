/*
 * Four COM-backed wrappers, each extending a generated base and registering, in its static
 * constructor, an ExtensibleClassFactory callback that returns the pointer from
 * MiniCom.AnsCoCreateInstance for its own type. Each new instance runs base construction, which
 * calls the callback to obtain the unmanaged object.
 */
namespace Melmedex.Common.Interop.PMExporter {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// BrExport's CLSID, separate from its base's; each GUID in this file must stay distinct.
    /// </summary>
    [GuidAttribute("5ce6480e-9dab-4b80-bb1d-936db01b0675")]
    public class BrExport : _BrExportClass {
        
        static BrExport() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BrExport), IntPtr.Zero);
        }
        
        public BrExport() {
        }
    }
    
    [GuidAttribute("1a287dd3-a95b-4ed7-b09d-78ab38a3cd23")]
    public class PCurve : _PCurveClass {
        
        /// <summary>
        /// Must stay in the static constructor so the callback exists before the first PCurve is
        /// built.
        /// </summary>
        static PCurve() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PCurve), IntPtr.Zero);
        }
        
        public PCurve() {
        }
    }
    
    [GuidAttribute("10bfa5f2-587d-4588-a2b4-a4a4ba045f65")]
    public class BCurve : _BCurveClass {
        
        static BCurve() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // Passes typeof(BCurve); renaming the class without updating this argument would send
            // a different type to AnsCoCreateInstance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BCurve), IntPtr.Zero);
        }
        
        public BCurve() {
        }
    }
    
    [GuidAttribute("f914f5f3-77e9-4d14-ba0e-20fc4e327bd7")]
    public class BSurface : _BSurfaceClass {
        
        static BSurface() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BSurface), IntPtr.Zero);
        }
        
        /// <summary>
        /// Empty; the base constructor and the registered callback do all the work of creating a
        /// BSurface.
        /// </summary>
        public BSurface() {
        }
    }
}
