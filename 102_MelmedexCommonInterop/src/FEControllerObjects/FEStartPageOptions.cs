/*
 * Registers a creation callback once per type, so building an instance gets its underlying object
 * from MiniCom.AnsCoCreateInstance.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    [Guid("a3022025-5938-492b-a11e-07bb85d1f502")]
    public class FEStartPageOptions : _FEStartPageOptionsClass
    {
        static FEStartPageOptions()
        {
            // The static constructor runs before the first instance is made, so the callback is in
            // place before the public constructor runs.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The aggr argument is ignored and IntPtr.Zero is passed instead.
            return MiniCom.AnsCoCreateInstance(typeof(FEStartPageOptions), IntPtr.Zero);
        }

        public FEStartPageOptions()
        {
        }
    }
}
