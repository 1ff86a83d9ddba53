/*
 * Hooks creation of this COM-wrapped class so that its underlying object comes from MiniCom's
 * AnsCoCreateInstance.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBResultReaderPlugin_ABAQUS
{
    [Guid("dd6e78bc-cef3-4edc-819d-9b267f801e21")]
    public class WBReaderPlugin_ODBMT : _WBReaderPlugin_ODBMTClass
    {
        /// <summary>
        /// The callback is registered in the static constructor so it is in place before any
        /// instance is created.
        /// </summary>
        static WBReaderPlugin_ODBMT() => System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(WBReaderPlugin_ODBMT.ClassFactoryCreateObjectDelegate));

        /// <summary>
        /// The outer pointer aggr is not forwarded; IntPtr.Zero is passed instead.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) => Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBReaderPlugin_ODBMT), IntPtr.Zero);
    }
}
