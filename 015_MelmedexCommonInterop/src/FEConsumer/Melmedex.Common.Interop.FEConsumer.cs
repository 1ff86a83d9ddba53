/*
 * FEConsumerController, FEConsumerSettings and FEConsumerDataModel each route their construction
 * through a callback registered with ExtensibleClassFactory in the static constructor. The runtime
 * calls that callback while building an instance, and it returns the pointer from
 * MiniCom.AnsCoCreateInstance for the enclosing type. Nothing is shared among the three classes;
 * each registration belongs to its own class.
 */
namespace Melmedex.Common.Interop.FEConsumer
{
    [System.Runtime.InteropServices.GuidAttribute("3ec8db33-9033-4efa-acae-a8ca592da5df")]
    public class FEConsumerController : _FEConsumerControllerClass
    {
        static FEConsumerController()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEConsumerController), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEConsumer
{
    [System.Runtime.InteropServices.GuidAttribute("00386cbb-1254-48b2-83c5-93ae0d948b88")]
    public class FEConsumerSettings : _FEConsumerSettingsClass
    {
        /// <summary>
        /// Runs once, before the first FEConsumerSettings exists, which is when the runtime first
        /// needs the callback in place.
        /// </summary>
        static FEConsumerSettings()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEConsumerSettings), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEConsumer
{
    [System.Runtime.InteropServices.GuidAttribute("7494c9dd-c1c3-4e7a-842a-7a2e0fb53fda")]
    public class FEConsumerDataModel : _FEConsumerDataModelClass
    {
        static FEConsumerDataModel()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Each class here names itself in typeof, so copying this block into a new class means
            // changing the type here as well as the class names.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEConsumerDataModel), System.IntPtr.Zero);
        }
    }
}
