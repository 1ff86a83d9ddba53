/*
 * Wraps a COM class for managed use, creating its unmanaged object through a callback that calls
 * MiniCom's AnsCoCreateInstance; the static constructor registers that callback before any
 * instance exists.
 */
namespace Melmedex.Common
{
    namespace Interop
    {
        namespace DSPartMgr
        {
            [System.Runtime.InteropServices.Guid("547d2e22-1a6a-4455-a0a0-8b3bdca80ed6")]
            public class PMPreferenceObject : _PMPreferenceObjectClass
            {
                static PMPreferenceObject()
                {
                    // The runtime accepts this registration only from a static constructor, which
                    // runs once per type.
                    System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(PMPreferenceObject.ClassFactoryCreateObjectDelegate));
                }
                
                private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
                {
                    // The incoming aggr pointer is ignored and zero is passed instead, so the
                    // object is created without an outer aggregating object.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PMPreferenceObject), System.IntPtr.Zero);
                }
                
                public PMPreferenceObject()
                {
                }
            }
        }
    }
}
