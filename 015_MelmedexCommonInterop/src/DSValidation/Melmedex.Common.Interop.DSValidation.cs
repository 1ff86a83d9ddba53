/*
 * Gives DSValidationService, AnalysisDataHelpers and DPFScriptParser the same creation path. Each
 * static constructor registers a callback with ExtensibleClassFactory. Whenever an instance is
 * built, the runtime calls that callback to get the unmanaged object from
 * MiniCom.AnsCoCreateInstance for that type. The three classes share no state.
 */
namespace Melmedex.Common.Interop.DSValidation
{
    [System.Runtime.InteropServices.GuidAttribute("302dc5b2-6503-48e3-b4bf-40598387d889")]
    public class DSValidationService : _DSValidationServiceClass
    {
        static DSValidationService()
        {
            // This registration must happen in the static initializer, which runs once for the
            // type before its first instance, so every later construction uses the callback.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSValidationService), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.DSValidation
{
    [System.Runtime.InteropServices.GuidAttribute("8faceba9-0df9-49f6-a936-7a2f048b7512")]
    public class AnalysisDataHelpers : _AnalysisDataHelpersClass
    {
        static AnalysisDataHelpers()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passes typeof(AnalysisDataHelpers), the enclosing class. The aggr argument is not
            // passed on; IntPtr.Zero is given in its place.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnalysisDataHelpers), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.DSValidation
{
    [System.Runtime.InteropServices.GuidAttribute("f450b736-3e7a-44f7-8ffd-ee6d6cd3b79d")]
    public class DPFScriptParser : _DPFScriptParserClass
    {
        static DPFScriptParser()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DPFScriptParser), System.IntPtr.Zero);
        }
    }
}
