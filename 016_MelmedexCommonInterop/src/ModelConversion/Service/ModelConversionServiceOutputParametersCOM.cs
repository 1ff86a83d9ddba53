/*
 * Makes every ModelConversionServiceOutputParametersCOM obtain its COM object from
 * AnsCoCreateInstance. A creation callback, registered once in the static constructor, is what the
 * runtime calls on construction.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion.Service
{
    [System.Runtime.InteropServices.Guid("c2b4e3d0-f4f0-4646-b440-7ec1936e7101")]
    public class ModelConversionServiceOutputParametersCOM : _ModelConversionServiceOutputParametersCOMClass
    {
    static ModelConversionServiceOutputParametersCOM()
    {
        // Registration is per type and allowed only inside a class constructor, so every wrapper
        // class repeats it in its own static constructor.
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelConversionServiceOutputParametersCOM), System.IntPtr.Zero);
    }
    #endregion

    public ModelConversionServiceOutputParametersCOM() {}
    }
}
#pragma warning restore 1591
