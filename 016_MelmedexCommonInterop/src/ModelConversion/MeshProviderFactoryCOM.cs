/*
 * Gives each new MeshProviderFactoryCOM a COM object from AnsCoCreateInstance by registering a
 * creation callback in the static constructor. Missing-XML-comment warnings are off here.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    [System.Runtime.InteropServices.Guid("160a474b-edcc-4591-aa19-782d937d54ad")]
    public class MeshProviderFactoryCOM : _MeshProviderFactoryCOMClass
    {
    static MeshProviderFactoryCOM()
    {
        // Runs once per type, and only a class constructor may make this registration.
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshProviderFactoryCOM), System.IntPtr.Zero);
    }
    #endregion

    public MeshProviderFactoryCOM() {}
    }
}
#pragma warning restore 1591
