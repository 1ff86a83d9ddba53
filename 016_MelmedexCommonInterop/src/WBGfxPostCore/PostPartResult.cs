/*
 * Gives each PostPartResult a COM object from AnsCoCreateInstance. The static constructor
 * registers the creation callback, and the runtime calls it per instance.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBGfxPostCore
{
    /// <summary>
    /// Fixes the GUID under which COM identifies this class.
    /// </summary>
    [System.Runtime.InteropServices.Guid("9a39c43b-834b-4821-a191-dfa89ac899e9")]
    public class PostPartResult : _PostPartResultClass
    {
    static PostPartResult()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PostPartResult), System.IntPtr.Zero);
    }
    #endregion

    /// <summary>
    /// Constructing an instance triggers the static constructor and then the callback.
    /// </summary>
    public PostPartResult() {}
    }
}
#pragma warning restore 1591
