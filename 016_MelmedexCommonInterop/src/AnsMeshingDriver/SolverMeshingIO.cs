/*
 * Replaces default activation with a creation callback, so each instance is backed by the COM
 * object returned below.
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
    [Guid("cf1077d2-6140-462a-8fe0-51c2b1995217")]
    public class SolverMeshingIO : _SolverMeshingIOClass
    {
        /// <summary>
        /// Registration happens once, in the static constructor, which the runtime requires before
        /// any instance exists.
        /// </summary>
        static SolverMeshingIO()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Zero is passed instead of aggr, and the returned pointer is wrapped as the new
            // instance's object.
            return MiniCom.AnsCoCreateInstance(typeof(SolverMeshingIO), IntPtr.Zero);
        }

    }
}
