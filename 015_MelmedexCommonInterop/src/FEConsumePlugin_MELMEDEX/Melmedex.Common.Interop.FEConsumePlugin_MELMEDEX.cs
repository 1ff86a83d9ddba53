/*
 * CDBConsumer replaces default activation with a callback registered once in its static
 * constructor. Each construction then gets its unmanaged object from MiniCom.AnsCoCreateInstance,
 * called with this type and IntPtr.Zero.
 */
namespace Melmedex.Common.Interop.FEConsumePlugin_MELMEDEX
{
    [System.Runtime.InteropServices.GuidAttribute("2da08b8b-ef17-4ee3-bc05-411466e2fbcc")]
    public class CDBConsumer : _CDBConsumerClass
    {
        static CDBConsumer()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CDBConsumer), System.IntPtr.Zero);
        }
    }
}
