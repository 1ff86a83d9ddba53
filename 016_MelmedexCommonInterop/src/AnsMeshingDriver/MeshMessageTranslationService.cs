/*
 * Routes construction of this managed class through a static creation callback, so the COM object
 * behind each instance comes from the call below.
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
    [Guid("1f3f0270-611e-49ee-9741-3aa7f7e373fc")]
    public class MeshMessageTranslationService : _MeshMessageTranslationServiceClass
    {
        /// <summary>
        /// Registration must happen in the static constructor, which runs once before any instance
        /// exists.
        /// </summary>
        static MeshMessageTranslationService()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The incoming aggr pointer is not forwarded, and the result is taken as the new
            // object's unknown pointer.
            return MiniCom.AnsCoCreateInstance(typeof(MeshMessageTranslationService), IntPtr.Zero);
        }

    }
}
