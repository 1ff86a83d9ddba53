/*
 * When an LSDYNAConsumer is constructed, the runtime calls the callback registered by its static
 * constructor. The pointer MiniCom.AnsCoCreateInstance returns for this type becomes the unmanaged
 * object the new instance wraps.
 */
namespace Melmedex.Common.Interop.FEConsumePlugin_LSDYNA
{
    [System.Runtime.InteropServices.GuidAttribute("fd771987-3604-4567-ac95-7a4f261eb631")]
    public class LSDYNAConsumer : _LSDYNAConsumerClass
    {
        static LSDYNAConsumer()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LSDYNAConsumer), System.IntPtr.Zero);
        }
    }
}
