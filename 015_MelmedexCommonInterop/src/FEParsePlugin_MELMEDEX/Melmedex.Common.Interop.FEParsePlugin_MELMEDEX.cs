/*
 * CDBParser and CDBCommandsRepository each register a creation callback in their static
 * constructors. Building either one makes the runtime call MiniCom.AnsCoCreateInstance for that
 * type and wrap the pointer it returns.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    [System.Runtime.InteropServices.GuidAttribute("f1d1e1ef-5492-4ec6-ad5b-62c0ba405995")]
    public class CDBParser : _CDBParserClass
    {
        static CDBParser()
        {
            // The registration applies to the type whose static initializer makes it, hence one
            // call per class.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CDBParser), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    [System.Runtime.InteropServices.GuidAttribute("f7660570-7555-4fe1-b025-a5cd1af71e64")]
    public class CDBCommandsRepository : _CDBCommandsRepositoryClass
    {
        static CDBCommandsRepository()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        /// <summary>
        /// aggr, the managed object's IUnknown, is not passed on; the call receives the class type
        /// and IntPtr.Zero.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CDBCommandsRepository), System.IntPtr.Zero);
        }
    }
}
