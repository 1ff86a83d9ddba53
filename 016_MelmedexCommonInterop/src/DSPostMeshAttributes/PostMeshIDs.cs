/*
 * Makes new PostMeshIDs instances obtain their COM object from AnsCoCreateInstance, through a
 * creation callback that the static constructor registers with the runtime.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSPostMeshAttributes
{
    [System.Runtime.InteropServices.Guid("73c99c1d-28b9-41ea-833c-83e2f68e2ba1")]
    public class PostMeshIDs : _PostMeshIDsClass
    {
    static PostMeshIDs()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        // IntPtr.Zero is passed in place of aggr, and the result is handed back unchanged to the
        // runtime.
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PostMeshIDs), System.IntPtr.Zero);
    }
    #endregion

    public PostMeshIDs() {}
    }
}
#pragma warning restore 1591
