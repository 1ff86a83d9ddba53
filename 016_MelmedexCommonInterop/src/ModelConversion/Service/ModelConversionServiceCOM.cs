/*
 * Each ModelConversionServiceCOM receives its unmanaged object from AnsCoCreateInstance through a
 * creation callback registered once in the static constructor and invoked by the runtime per
 * instance.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion.Service
{
    [System.Runtime.InteropServices.Guid("25f9688b-8489-4a0a-8830-ffbaad29832a")]
    public class ModelConversionServiceCOM : _ModelConversionServiceCOMClass
    {
    static ModelConversionServiceCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelConversionServiceCOM), System.IntPtr.Zero);
    }
    #endregion

    /// <summary>
    /// new here runs the static constructor first, so the callback exists before the base class
    /// requests its object.
    /// </summary>
    public ModelConversionServiceCOM() {}
    }
}
#pragma warning restore 1591
