/*
 * Three interop-derived classes each register, from their static constructor, a callback that the
 * runtime calls on every construction. The callback returns the MiniCom.AnsCoCreateInstance
 * pointer for that class's own type.
 */
using System;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.DSGStream
{
    /// <summary>
    /// global:: makes lookup of the base start at the root namespace, so GraphicsDataModel's
    /// _DSCameraItfClass is found whatever names exist under the enclosing DSGStream namespace.
    /// </summary>
    [Guid("2b406b15-6d43-4b33-b8ef-6dc274cd21a0")]
    public class DSCameraItf : global::Melmedex.Common.Interop.GraphicsDataModel._DSCameraItfClass
    {
        static DSCameraItf() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCameraItf), IntPtr.Zero);
        }
    }
    [Guid("a396807b-bfd2-4014-99a4-a401fd8527b6")]
    public class DSGStreamItf : _DSGStreamItfClass
    {
        static DSGStreamItf() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSGStreamItf), IntPtr.Zero);
        }
    }
    [Guid("62058626-598d-4422-a2dd-ac6790ae421c")]
    public class DUMMY : _DUMMYClass
    {
        static DUMMY() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // The callback is not run at registration, only when a DUMMY is constructed.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DUMMY), IntPtr.Zero);
        }
    }
}
