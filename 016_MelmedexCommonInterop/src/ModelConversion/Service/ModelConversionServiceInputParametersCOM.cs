/*
 * Replaces default activation for ModelConversionServiceInputParametersCOM with
 * AnsCoCreateInstance. The static constructor registers the creation delegate, and the runtime
 * calls it whenever the class is instantiated. CS1591 is disabled throughout.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion.Service
{
    [System.Runtime.InteropServices.Guid("bfc75696-df72-481b-a3cd-f4fd01ea3fec")]
    public class ModelConversionServiceInputParametersCOM : _ModelConversionServiceInputParametersCOMClass
    {
    static ModelConversionServiceInputParametersCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    /// <summary>
    /// The aggr pointer is dropped; IntPtr.Zero is passed, and the resulting pointer becomes the
    /// new instance's COM object.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelConversionServiceInputParametersCOM), System.IntPtr.Zero);
    }
    #endregion

    public ModelConversionServiceInputParametersCOM() {}
    }
}
#pragma warning restore 1591
