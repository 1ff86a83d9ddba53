namespace Melmedex.Common.Interop.CustomGfxObjects
{
    /// <summary>
    /// The Guid is the class identity seen from outside. Changing it breaks creation by existing
    /// callers.
    /// </summary>
    [System.Runtime.InteropServices.Guid("0f4289bd-fe01-43a0-8fd2-587e576ea40f")]
    public class CustomGfx : _CustomGfxClass
    {
        // The following block will add a class factory callback to the object
        // This is needed when creating the object via applications that don't use locally registered .NET classes. (e.g. excel)
        #region class factory support
        static CustomGfx()
        {
            // The callback is registered once per type, from the static constructor, before the
            // first instance is created.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// aggr is ignored, so every instance is created unaggregated.
        /// </summary>
        static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The typeof argument must match the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CustomGfx), System.IntPtr.Zero);
        }
        #endregion

        public CustomGfx()
        {
        }
    }

}
