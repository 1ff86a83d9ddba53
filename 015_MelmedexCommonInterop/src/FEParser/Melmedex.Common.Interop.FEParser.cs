/*
 * FEParserController and FEParserSettings take their unmanaged objects from
 * MiniCom.AnsCoCreateInstance rather than from default activation. Each static constructor
 * registers a callback once, and the runtime calls it whenever an instance is constructed.
 */
namespace Melmedex.Common.Interop.FEParser
{
    [System.Runtime.InteropServices.GuidAttribute("08e7f301-1772-41a6-aceb-00f3cfebcd79")]
    public class FEParserController : _FEParserControllerClass
    {
        static FEParserController()
        {
            // This call must stay in the static constructor, because the runtime expects it from
            // the type's static initializer.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEParserController), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEParser
{
    [System.Runtime.InteropServices.GuidAttribute("508ffc4e-beb8-484a-972e-5781280c0fba")]
    public class FEParserSettings : _FEParserSettingsClass
    {
        static FEParserSettings()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // typeof(FEParserSettings) names the enclosing class, and IntPtr.Zero is passed rather
            // than aggr.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEParserSettings), System.IntPtr.Zero);
        }
    }
}
