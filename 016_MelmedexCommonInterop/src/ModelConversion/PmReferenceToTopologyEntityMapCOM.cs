/*
 * Creates the COM object behind PmReferenceToTopologyEntityMapCOM through AnsCoCreateInstance. The
 * static constructor registers a creation callback, which the runtime calls whenever an instance
 * is made.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    [System.Runtime.InteropServices.Guid("e2898640-623a-45e1-a371-fba03a62572d")]
    public class PmReferenceToTopologyEntityMapCOM : _PmReferenceToTopologyEntityMapCOMClass
    {
    static PmReferenceToTopologyEntityMapCOM()
    {
        // Must stay in the static constructor, the only place RegisterObjectCreationCallback may
        // be called, so it runs before the first instance.
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmReferenceToTopologyEntityMapCOM), System.IntPtr.Zero);
    }
    #endregion

    public PmReferenceToTopologyEntityMapCOM() {}
    }
}
#pragma warning restore 1591
