/*
 * Supplies the unmanaged object for MeshContainerCOM through AnsCoCreateInstance, using a creation
 * callback registered once in the static constructor.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    /// <summary>
    /// Sets the class GUID that COM uses for this managed type.
    /// </summary>
    [System.Runtime.InteropServices.Guid("769ef9a6-d28c-433b-b269-f4c39b479b4c")]
    public class MeshContainerCOM : _MeshContainerCOMClass
    {
    static MeshContainerCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshContainerCOM), System.IntPtr.Zero);
    }
    #endregion

    /// <summary>
    /// Creating an instance runs the static constructor first, so the callback is in place before
    /// the base class asks for its object.
    /// </summary>
    public MeshContainerCOM() {}
    }
}
#pragma warning restore 1591
