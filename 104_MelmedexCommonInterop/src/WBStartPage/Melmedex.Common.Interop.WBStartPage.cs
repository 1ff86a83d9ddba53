namespace Melmedex.Common.Interop.WBStartPage
{
    /// <summary>
    /// The Guid is the class identity seen from outside. Changing it breaks creation by existing
    /// callers.
    /// </summary>
    [System.Runtime.InteropServices.Guid("692929e1-4ffb-4098-bcad-55234a3b467e")]
    public class WBStartPageService : _WBStartPageServiceClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBStartPageService()
        {
            // The callback is registered once per type, from the static constructor, before the
            // first instance is created.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// The aggregating outer object in aggr is dropped, and IntPtr.Zero is passed on instead.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must name this class. A mismatch would create a different
            // component.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBStartPageService), System.IntPtr.Zero);
        }
        #endregion

        public WBStartPageService()
        {
        }
    }

}
namespace Melmedex.Common.Interop.WBStartPage
{
    [System.Runtime.InteropServices.Guid("37434a10-dc6a-46a4-8806-d70f1cf0684b")]
    public class WBStartPageObject : _WBStartPageObjectClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static WBStartPageObject()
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
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBStartPageObject), System.IntPtr.Zero);
        }
        #endregion

        public WBStartPageObject()
        {
        }
    }

}
