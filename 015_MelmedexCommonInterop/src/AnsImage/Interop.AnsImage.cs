namespace Melmedex.Common.Interop.AnsImage
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Creating this class with new goes through the registered callback below, so the native
    /// factory supplies the underlying COM object.
    /// </summary>
    [Guid("fdad9230-19e7-4bd3-b7bb-6836161491d1")]
    public class AnsImageItf : Melmedex.Common.Interop.AnsImage._AnsImageItfClass
    {
        // Register the delegate to create the object when not using the new keyword.
        static AnsImageItf()
        {
            // Must run before any instance is created; the static constructor guarantees that
            // ordering.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(Melmedex.Common.Interop.AnsImage.AnsImageItf.ClassFactoryCreateObjectDelegate));
        }
        /// <summary>
        /// Aggregation is not forwarded: the outer pointer is ignored and IntPtr.Zero is passed
        /// instead.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            //Create the object
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsImage.AnsImageItf), IntPtr.Zero);
        }
        public AnsImageItf()
        {
        }
    }
}
