/*
 * AbaqusConsumer registers a creation callback with ExtensibleClassFactory in its static
 * constructor, so each new instance is backed by the unmanaged object MiniCom.AnsCoCreateInstance
 * returns for this type rather than by default activation.
 */
namespace Melmedex.Common.Interop.FEConsumePlugin_ABAQUS
{
    [System.Runtime.InteropServices.GuidAttribute("cad993c3-ed7b-4ed4-bfac-7200ba36e2fb")]
    public class AbaqusConsumer : _AbaqusConsumerClass
    {
        static AbaqusConsumer()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AbaqusConsumer), System.IntPtr.Zero);
        }
    }
}
