/*
 * Sets up AnalyticsService, AnalyticsDB and AnalyticsHelper so that constructing one runs a
 * registered callback instead of the runtime's default activation. The callback returns the
 * pointer that MiniCom.AnsCoCreateInstance yields for that type. Each class registers its own
 * callback once, from its static constructor, and none shares state with the others.
 */
namespace Melmedex.Common.Interop.DataAnalytics
{
    [System.Runtime.InteropServices.GuidAttribute("1447bbe9-a829-40d1-b8da-1bfceefdd74d")]
    public class AnalyticsService : _AnalyticsServiceClass
    {
        static AnalyticsService()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnalyticsService), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.DataAnalytics
{
    /// <summary>
    /// The GuidAttribute sets Type.GUID for AnalyticsDB; the three GUIDs in this file differ, so
    /// each type keeps its own identity.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4075cebe-3245-4846-adb2-09b5ee667406")]
    public class AnalyticsDB : _AnalyticsDBClass
    {
        static AnalyticsDB()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnalyticsDB), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.DataAnalytics
{
    [System.Runtime.InteropServices.GuidAttribute("6b48cce9-c4fc-43f9-b84c-bcce1dbc53e6")]
    public class AnalyticsHelper : _AnalyticsHelperClass
    {
        static AnalyticsHelper()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        /// <summary>
        /// The runtime calls this with the managed object's IUnknown in aggr while an
        /// AnalyticsHelper is being constructed, and it wraps whatever pointer comes back.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnalyticsHelper), System.IntPtr.Zero);
        }
    }
}
