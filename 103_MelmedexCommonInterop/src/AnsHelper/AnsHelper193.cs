/*
 * Declares two managed classes whose instances get their unmanaged object from the component
 * system rather than from default activation. For each class, a static constructor registers a
 * creation callback with the runtime once. That callback then asks MiniCom.AnsCoCreateInstance for
 * an instance of the same class.
 */
namespace Melmedex.Common.Interop.AnsHelper
{
    [global::System.Runtime.InteropServices.Guid("30d02211-edc1-4de1-85c4-bd416bd028d2")]
    public class DispHelper : _DispHelperClass
    {
        static DispHelper()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // Passes typeof(DispHelper), so copying this block to another class without changing
            // the type argument would request the wrong component.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DispHelper), global::System.IntPtr.Zero);
        }

        public DispHelper()
        {
        }
    }

    [global::System.Runtime.InteropServices.Guid("a6b245cb-3eee-49bb-959f-20253fb2b26c")]
    public class CryptoHelper : _CryptoHelperClass
    {
        static CryptoHelper()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            // The pointer returned here goes back to the runtime as the unmanaged object behind
            // the new CryptoHelper.
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CryptoHelper), global::System.IntPtr.Zero);
        }

        public CryptoHelper()
        {
        }
    }
}
