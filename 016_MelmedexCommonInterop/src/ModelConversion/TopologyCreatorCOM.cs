/*
 * Hooks TopologyCreatorCOM into AnsCoCreateInstance: the static constructor registers a creation
 * callback, and the runtime calls it to build each instance's unmanaged object.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    /// <summary>
    /// Sets the class GUID by which COM identifies this managed type.
    /// </summary>
    [System.Runtime.InteropServices.Guid("123bd825-bb48-4dc9-a880-4a8f57709043")]
    public class TopologyCreatorCOM : _TopologyCreatorCOMClass
    {
    static TopologyCreatorCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(TopologyCreatorCOM), System.IntPtr.Zero);
    }
    #endregion

    /// <summary>
    /// Constructing an instance triggers the static constructor, then the registered callback.
    /// </summary>
    public TopologyCreatorCOM() {}
    }
}
#pragma warning restore 1591
