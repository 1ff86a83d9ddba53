namespace Melmedex.Common.Interop.DSGStream
{
    /// <summary>
    /// The Guid is the class identity seen from outside. Changing it breaks creation by existing
    /// callers.
    /// </summary>
    [System.Runtime.InteropServices.Guid("2b406b15-6d43-4b33-b8ef-6dc274cd21a0")]
    public class DSCameraItf : _DSCameraItfClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static DSCameraItf()
        {
            // The callback is registered once per type, from the static constructor, before the
            // first instance is created.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is ignored, and IntPtr.Zero is passed on, so no aggregation takes place.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must name this class. A mismatch would create a different
            // component.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCameraItf), System.IntPtr.Zero);
        }
        #endregion

        public DSCameraItf()
        {
        }
    }

}
namespace Melmedex.Common.Interop.DSGStream
{
    [System.Runtime.InteropServices.Guid("a396807b-bfd2-4014-99a4-a401fd8527b6")]
    public class DSGStreamItf : _DSGStreamItfClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static DSGStreamItf()
        {
            // The callback is registered once per type, before the first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is not forwarded.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSGStreamItf), System.IntPtr.Zero);
        }
        #endregion

        public DSGStreamItf()
        {
        }
    }

}
