/*
 * Makes new PostDataStore instances get their COM object from AnsCoCreateInstance, using a
 * creation callback registered in the static constructor. CS1591 is off for the file.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBGfxPostCore
{
    [System.Runtime.InteropServices.Guid("987dbab3-0e50-4002-8d86-03fa9099f5b4")]
    public class PostDataStore : _PostDataStoreClass
    {
    static PostDataStore()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PostDataStore), System.IntPtr.Zero);
    }
    #endregion

    /// <summary>
    /// new here runs the static constructor first, so the callback is ready when the base class
    /// needs its object.
    /// </summary>
    public PostDataStore() {}
    }
}
#pragma warning restore 1591
