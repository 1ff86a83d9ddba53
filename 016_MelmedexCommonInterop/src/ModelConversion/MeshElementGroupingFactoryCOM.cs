/*
 * Routes construction of MeshElementGroupingFactoryCOM through AnsCoCreateInstance. The static
 * constructor registers a creation delegate, and the runtime calls it whenever an instance is
 * made.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    [System.Runtime.InteropServices.Guid("63333900-cea6-4f8a-b498-57c210bfd69f")]
    public class MeshElementGroupingFactoryCOM : _MeshElementGroupingFactoryCOMClass
    {
    static MeshElementGroupingFactoryCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        // The aggr argument is ignored; AnsCoCreateInstance receives IntPtr.Zero and its returned
        // pointer goes straight back to the runtime.
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshElementGroupingFactoryCOM), System.IntPtr.Zero);
    }
    #endregion

    public MeshElementGroupingFactoryCOM() {}
    }
}
#pragma warning restore 1591
