/*
 * Hooks instance creation so that the COM object behind each new instance comes from the factory
 * call below.
 */
#pragma warning disable 1591


#region Using directives

using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Ans.ComponentSystem.Interop;


#pragma warning restore 1591

#endregion
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// .CoClass
    /// </summary>
    [Guid("60e28108-0baa-49b8-a764-eac627edd60e")]
    public class PostMeshConnections : _PostMeshConnectionsClass
    {
        /// <summary>
        /// Performed once, in the static constructor, where the runtime requires the registration
        /// to be made.
        /// </summary>
        static PostMeshConnections()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The aggregation pointer is ignored in favour of zero, and the result becomes the
            // instance's underlying object.
            return MiniCom.AnsCoCreateInstance(typeof(PostMeshConnections), IntPtr.Zero);
        }

    }
}
