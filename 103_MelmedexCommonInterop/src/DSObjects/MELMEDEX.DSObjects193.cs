/*
 * Lets ScopedMeshCommitPause be created through the component system: its static constructor
 * registers a runtime callback once, and each new instance gets its unmanaged object from
 * MiniCom.AnsCoCreateInstance called with this class's type.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    [global::System.Runtime.InteropServices.Guid("bfdb141a-ac97-468b-8025-291de5b1eff3")]
    public class ScopedMeshCommitPause : _ScopedMeshCommitPauseClass
    {
        static ScopedMeshCommitPause()
        {
            global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
        {
            return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ScopedMeshCommitPause), global::System.IntPtr.Zero);
        }

        public ScopedMeshCommitPause()
        {
        }
    }
}
