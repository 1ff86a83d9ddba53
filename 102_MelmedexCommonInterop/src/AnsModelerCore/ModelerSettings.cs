/*
 * Supplies the unmanaged object behind each new ModelerSettings through a creation callback, which
 * the static constructor registers before the first instance is built.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.AnsModelerCore
{
    //
    //An internal helper class for creating a CoClass directly.
    //
    [Guid("9107fe4c-0bb9-49a7-9ff3-c01ffb960640")]
    public class ModelerSettings : _ModelerSettingsClass
    {
        /// <summary>
        /// The runtime calls this for each construction; the aggr pointer is not passed on, and
        /// MiniCom.AnsCoCreateInstance receives IntPtr.Zero instead.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return MiniCom.AnsCoCreateInstance(typeof(ModelerSettings), IntPtr.Zero);
        }

        static ModelerSettings()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new
                System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        public ModelerSettings() :
            base()
        {
        }
    }
}
