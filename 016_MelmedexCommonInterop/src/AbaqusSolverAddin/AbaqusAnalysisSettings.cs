/*
 * Builds the unmanaged object for AbaqusAnalysisSettings with AnsCoCreateInstance by hooking a
 * creation callback into the runtime once, in the static constructor. Warning CS1591 for missing
 * XML documentation is turned off for the whole file.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.AbaqusSolverAddin
{
    [System.Runtime.InteropServices.Guid("4612aa7e-a163-4241-90a4-b7781212b772")]
    public class AbaqusAnalysisSettings : _AbaqusAnalysisSettingsClass
    {
    static AbaqusAnalysisSettings()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        // The aggr pointer is not passed on; IntPtr.Zero goes to AnsCoCreateInstance, and the
        // pointer it returns becomes the COM object behind the new instance.
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AbaqusAnalysisSettings), System.IntPtr.Zero);
    }
    #endregion

    public AbaqusAnalysisSettings() {}
    }
}
#pragma warning restore 1591
