/*
 * Binds the managed CustomGfx class to its unmanaged object by registering, in its static
 * constructor, a callback that returns MiniCom.AnsCoCreateInstance's pointer for
 * typeof(CustomGfx).
 */
using System;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CustomGfxObjects
{
    [Guid("0f4289bd-fe01-43a0-8fd2-587e576ea40f")]
    public class CustomGfx : _CustomGfxClass
    {
        static CustomGfx() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CustomGfx), IntPtr.Zero);
        }
    }
}
