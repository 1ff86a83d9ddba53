/*
 * Managed wrapper for a COM event class whose unmanaged object is made by a callback registered
 * with the runtime's extensible class factory instead of default activation.
 */
namespace Melmedex.Common.Interop.ansBMAddIn;

[global::System.Runtime.InteropServices.GuidAttribute("e22fd0bc-26ce-4856-b689-3b90bc9bf5ac")]
public class BMEvents : global::Melmedex.Common.Interop.ansBMAddIn._BMEventsClass
{
    static BMEvents()
    {
        // Registered once in the static constructor, before any instance exists, so each
        // construction goes through this callback.
        global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static global::System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        // The outer aggregation pointer is not passed on; a zero pointer goes instead.
        return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BMEvents), global::System.IntPtr.Zero);
    }

    public BMEvents()
    {
    }
}
