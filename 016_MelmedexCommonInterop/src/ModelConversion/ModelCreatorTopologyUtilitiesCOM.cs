/*
 * Replaces default activation for ModelCreatorTopologyUtilitiesCOM with AnsCoCreateInstance. The
 * static constructor registers the creation callback, and the runtime calls it whenever the class
 * is instantiated.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    [System.Runtime.InteropServices.Guid("edef2568-f4e5-46fb-957d-43fafedef9bf")]
    public class ModelCreatorTopologyUtilitiesCOM : _ModelCreatorTopologyUtilitiesCOMClass
    {
    static ModelCreatorTopologyUtilitiesCOM()
    {
        // Kept in the static constructor because the runtime accepts this registration nowhere
        // else, and it must precede the first instance.
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelCreatorTopologyUtilitiesCOM), System.IntPtr.Zero);
    }
    #endregion

    public ModelCreatorTopologyUtilitiesCOM() {}
    }
}
#pragma warning restore 1591
