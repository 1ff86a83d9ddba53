/*
 * NastranConsumer hooks its own creation: the static constructor registers
 * ClassFactoryCreateObjectDelegate, and each later construction takes the pointer that
 * MiniCom.AnsCoCreateInstance returns for the NastranConsumer type.
 */
namespace Melmedex.Common.Interop.FEConsumePlugin_NASTRAN
{
    [System.Runtime.InteropServices.GuidAttribute("d229fdab-24b6-44e6-a856-0237f2664cd2")]
    public class NastranConsumer : _NastranConsumerClass
    {
        static NastranConsumer()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(NastranConsumer), System.IntPtr.Zero);
        }
    }
}
