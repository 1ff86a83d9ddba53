/*
 * Gives PostMeshAttributes its unmanaged object through AnsCoCreateInstance. The runtime calls a
 * creation callback, registered once in the static constructor, whenever an instance is made.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSPostMeshAttributes
{
    [System.Runtime.InteropServices.Guid("2307c048-3d27-43d5-8a70-d73400b7ff23")]
    public class PostMeshAttributes : _PostMeshAttributesClass
    {
    static PostMeshAttributes()
    {
        // The registration applies only to the type whose class constructor makes it, so each
        // wrapper class needs its own copy of this line.
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PostMeshAttributes), System.IntPtr.Zero);
    }
    #endregion

    public PostMeshAttributes() {}
    }
}
#pragma warning restore 1591
