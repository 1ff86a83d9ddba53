/*
 * Wraps one COM class, ExportController, whose static constructor registers a callback so that
 * every construction obtains its unmanaged object from MiniCom.AnsCoCreateInstance for this type,
 * passing IntPtr.Zero rather than the aggr pointer the runtime supplies; the constructor body is
 * empty.
 */
namespace Melmedex.Common.Interop.DSWBJNExport
{
    [System.Runtime.InteropServices.GuidAttribute("9da3e477-e411-45b3-a443-00bc71abc093")]
    public class ExportController : global::Melmedex.Common.Interop.DSWBJNExport._ExportControllerClass
    {
        static ExportController()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(global::Melmedex.Common.Interop.DSWBJNExport.ExportController), System.IntPtr.Zero);
        }

        public ExportController()
        {
            return;
        }
    }
}
