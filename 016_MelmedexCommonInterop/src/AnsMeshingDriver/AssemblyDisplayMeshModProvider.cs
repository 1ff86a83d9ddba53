/*
 * Makes each new instance of this managed class get its underlying COM object from a registered
 * creation callback rather than from default runtime activation.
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
    [Guid("cc734c41-132c-45ba-8c13-8e36757454c5")]
    public class AssemblyDisplayMeshModProvider : _AssemblyDisplayMeshModProviderClass
    {
        static AssemblyDisplayMeshModProvider()
        {
            // The runtime allows this registration only from a static constructor, so it runs
            // once, before the first instance.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The aggregation pointer is ignored and zero is passed instead; the returned pointer
            // becomes the wrapped COM object.
            return MiniCom.AnsCoCreateInstance(typeof(AssemblyDisplayMeshModProvider), IntPtr.Zero);
        }

    }
}
