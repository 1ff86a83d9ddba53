/*
 * Registers a creation callback so that each instance of this class is backed by a COM object from
 * the factory call below.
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
    [Guid("4ca69a3f-2dc1-4c62-a6da-babe427baa3b")]
    public class MeshProgressDisplayProvider : _MeshProgressDisplayProviderClass
    {
        /// <summary>
        /// Called from the static constructor, the only place the runtime permits this
        /// registration, so it happens once.
        /// </summary>
        static MeshProgressDisplayProvider()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Zero goes in place of aggr, so no outer object is passed along, and the returned
            // pointer backs the instance.
            return MiniCom.AnsCoCreateInstance(typeof(MeshProgressDisplayProvider), IntPtr.Zero);
        }

    }
}
