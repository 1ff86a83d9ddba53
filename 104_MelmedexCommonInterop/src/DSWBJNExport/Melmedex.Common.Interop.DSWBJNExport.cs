/*
 * Wraps one COM class, ExportController, whose unmanaged object comes from
 * MiniCom.AnsCoCreateInstance. The static constructor registers the callback, and each new
 * instance triggers it.
 */
namespace Melmedex.Common.Interop.DSWBJNExport
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.GuidAttribute("9da3e477-e411-45b3-a443-00bc71abc093")]
    public class ExportController : _ExportControllerClass
    {
        static ExportController()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// The aggregation pointer aggr is not forwarded; IntPtr.Zero is passed instead.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSWBJNExport.ExportController), System.IntPtr.Zero);
        }
        
        public ExportController()
        {
        }
    }
}
