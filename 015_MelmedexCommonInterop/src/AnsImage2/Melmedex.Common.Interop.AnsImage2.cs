/*
 * Gives ImageFactory its own creation path: the static constructor registers a callback with
 * ExtensibleClassFactory, and each time an instance is built the runtime calls it to get the
 * pointer MiniCom.AnsCoCreateInstance returns for this type.
 */
namespace Melmedex.Common.Interop.AnsImage2
{
    [System.Runtime.InteropServices.GuidAttribute("1b815248-9acf-45a1-9e49-a45d38b4384f")]
    public class ImageFactory : _ImageFactoryClass
    {
        static ImageFactory()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ImageFactory), System.IntPtr.Zero);
        }
    }
}
