/*
 * Wraps one COM-backed class, ExportController, whose static constructor registers an
 * ExtensibleClassFactory callback so that each new instance obtains its unmanaged object from
 * MiniCom.AnsCoCreateInstance rather than from the runtime's default activation.
 */
namespace Melmedex.Common.Interop.DSWBJNExport {
    using System;
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("9da3e477-e411-45b3-a443-00bc71abc093")]
    public class ExportController : _ExportControllerClass {
        
        static ExportController() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ExportController), IntPtr.Zero);
        }
        
        public ExportController() {
        }
    }
}
