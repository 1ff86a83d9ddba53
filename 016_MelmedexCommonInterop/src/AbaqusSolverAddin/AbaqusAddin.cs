/*
 * Creates the COM object behind AbaqusAddin through AnsCoCreateInstance rather than default COM
 * activation. The static constructor registers a creation callback, and the runtime calls it
 * whenever an instance is constructed.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.AbaqusSolverAddin
{
    [System.Runtime.InteropServices.Guid("67147bf8-835d-4c6b-a617-0b4b72becdbc")]
    public class AbaqusAddin : _AbaqusAddinClass
    {
    static AbaqusAddin()
    {
        // RegisterObjectCreationCallback may only be called from a class constructor, so this line
        // cannot move into the instance constructor.
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AbaqusAddin), System.IntPtr.Zero);
    }
    #endregion

    public AbaqusAddin() {}
    }
}
#pragma warning restore 1591
