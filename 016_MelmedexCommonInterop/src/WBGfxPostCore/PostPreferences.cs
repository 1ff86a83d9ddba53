/*
 * Routes construction of PostPreferences through AnsCoCreateInstance by registering a creation
 * callback in the static constructor, which the runtime then calls for every new instance.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBGfxPostCore
{
    [System.Runtime.InteropServices.Guid("a7974633-e4e9-44b5-91e7-28ecd748ef24")]
    public class PostPreferences : _PostPreferencesClass
    {
    static PostPreferences()
    {
        // Must remain in the class constructor, the only place the runtime permits this
        // registration, so it precedes any instance.
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PostPreferences), System.IntPtr.Zero);
    }
    #endregion

    public PostPreferences() {}
    }
}
#pragma warning restore 1591
