/*
 * Routes creation of AnsXMLCOMWrapperDOMDocument through AnsCoCreateInstance. The static
 * constructor registers a creation callback, and the runtime invokes it whenever an instance is
 * constructed.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.AnsXMLCOMWrapper
{
    [System.Runtime.InteropServices.Guid("b78153c8-2897-4047-84b7-e2476a0ca3db")]
    public class AnsXMLCOMWrapperDOMDocument : _AnsXMLCOMWrapperDOMDocumentClass
    {
        static AnsXMLCOMWrapperDOMDocument()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsXMLCOMWrapperDOMDocument), System.IntPtr.Zero);
    }
    #endregion

    /// <summary>
    /// Constructing an instance runs the static constructor first, so the callback is registered
    /// before the base COM class needs its object.
    /// </summary>
    public AnsXMLCOMWrapperDOMDocument() {}
}
}
#pragma warning restore 1591
