/*
 * NASTRANParser and NASTRANCommandsRepository share one construction pattern. The static
 * constructor registers ClassFactoryCreateObjectDelegate with ExtensibleClassFactory, and the
 * runtime then calls it for each new instance to obtain the unmanaged object from
 * MiniCom.AnsCoCreateInstance.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    [System.Runtime.InteropServices.GuidAttribute("40c97d3a-db9b-40ef-b8c0-a2c5439c229b")]
    public class NASTRANParser : _NASTRANParserClass
    {
        static NASTRANParser()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(NASTRANParser), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    /// <summary>
    /// The GuidAttribute sets Type.GUID for this class; its value differs from NASTRANParser's
    /// above.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("943a17cd-cb40-4f4d-b5a7-e65a9f2b9865")]
    public class NASTRANCommandsRepository : _NASTRANCommandsRepositoryClass
    {
        static NASTRANCommandsRepository()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        /// <summary>
        /// Returns the pointer unchanged, and the runtime treats it as the object this instance
        /// wraps.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(NASTRANCommandsRepository), System.IntPtr.Zero);
        }
    }
}
