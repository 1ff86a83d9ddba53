/*
 * Two classes each register, in their static constructor, an ExtensibleClassFactory callback that
 * returns MiniCom.AnsCoCreateInstance's result for their own type. This runs before the first
 * instance, so every new Controller or Helper gets its unmanaged object from that call.
 */
using Melmedex.Common.Interop.DesignAssessmentAssembly;
using Ans.ComponentSystem.Interop;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Melmedex.Common.Interop.DesignAssessmentAssembly
{
    [Guid("732cea3e-ab44-3d07-8e48-20c1949a74df")]
    public class Controller : _ControllerClass
    {
        static Controller()
        {
            // Registration must come from the static constructor, and only once, or
            // ExtensibleClassFactory throws.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DesignAssessmentAssembly.Controller), System.IntPtr.Zero);
        }
    }
    [Guid("67103ccd-f84a-30a1-9ed1-bc93adde36f7")]
    public class Helper : _HelperClass
    {
        static Helper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
           // aggr is ignored; Zero is passed, and typeof must stay Helper for this class.
           return MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DesignAssessmentAssembly.Helper), System.IntPtr.Zero);
        }
    }
}
