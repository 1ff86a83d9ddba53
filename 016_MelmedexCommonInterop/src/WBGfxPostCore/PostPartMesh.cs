/*
 * Swaps default COM activation for AnsCoCreateInstance whenever a PostPartMesh is constructed, via
 * a creation callback that the static constructor registers once.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBGfxPostCore
{
    [System.Runtime.InteropServices.Guid("e59e6985-fc97-4f26-bc5e-e6cdc1c4bb36")]
    public class PostPartMesh : _PostPartMeshClass
    {
    static PostPartMesh()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        // The aggr argument is not forwarded; IntPtr.Zero is passed in its place.
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PostPartMesh), System.IntPtr.Zero);
    }
    #endregion

    public PostPartMesh() {}
    }
}
#pragma warning restore 1591
