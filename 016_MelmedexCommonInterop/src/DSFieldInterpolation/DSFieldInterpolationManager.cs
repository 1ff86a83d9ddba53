/*
 * Replaces default COM activation for DSFieldInterpolationManager with AnsCoCreateInstance by
 * registering a creation delegate in the static constructor; the runtime calls that delegate for
 * each new instance. CS1591 is suppressed throughout.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSFieldInterpolation
{
    [System.Runtime.InteropServices.Guid("8c998f2a-3528-45e8-8192-689f5f39f1fd")]
    public class DSFieldInterpolationManager : _DSFieldInterpolationManagerClass
    {
        static DSFieldInterpolationManager()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

    #region ClassFactory
    /// <summary>
    /// Receives the aggregation pointer but does not use it, and returns the pointer that
    /// AnsCoCreateInstance produces for this type.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSFieldInterpolationManager), System.IntPtr.Zero);
    }
    #endregion

    public DSFieldInterpolationManager() {}
}
}
#pragma warning restore 1591
