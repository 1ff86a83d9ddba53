/*
 * Each instance of this class gets its COM object from the registered callback, which delegates
 * creation to the factory call below.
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
    [Guid("e5cacbc8-de92-4034-ad80-bb85febe347b")]
    public class PartDisplayMeshModProvider : _PartDisplayMeshModProviderClass
    {
        /// <summary>
        /// The runtime accepts this registration only from a static constructor, so it runs once,
        /// before the first instance.
        /// </summary>
        static PartDisplayMeshModProvider()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The aggr argument is dropped, zero is passed, and the returned pointer becomes the
            // object that this instance wraps.
            return MiniCom.AnsCoCreateInstance(typeof(PartDisplayMeshModProvider), IntPtr.Zero);
        }

    }
}
