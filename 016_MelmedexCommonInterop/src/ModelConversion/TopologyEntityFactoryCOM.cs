/*
 * Gives TopologyEntityFactoryCOM its COM object through AnsCoCreateInstance instead of default
 * activation, via a creation callback registered in the static constructor and invoked for each
 * new instance.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    [System.Runtime.InteropServices.Guid("c3e65e25-7458-4030-b70e-28340152c650")]
    public class TopologyEntityFactoryCOM : _TopologyEntityFactoryCOMClass
    {
    static TopologyEntityFactoryCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    /// <summary>
    /// Receives the aggregation pointer but passes IntPtr.Zero onward and returns the created
    /// pointer unchanged.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(TopologyEntityFactoryCOM), System.IntPtr.Zero);
    }
    #endregion

    public TopologyEntityFactoryCOM() {}
    }
}
#pragma warning restore 1591
