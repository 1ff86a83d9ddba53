/*
 * Wraps a COM coclass, chosen by its Guid CLSID, whose three properties are all read-only. Their
 * extern InternalCall getters forward to IAnsRegisterFileEventArgs, and none of them has a setter.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("27f1a8ba-d26b-4a5c-a3e2-f8db0ab4e5fe"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _AnsRegisterFileEventArgsClass : IAnsRegisterFileEventArgs
    {
        [DispId(3)]
        public virtual extern int DispID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }
        /// <summary>
        /// FilesToRegister comes back as an IAnsBSTRColl interface pointer. With no setter, the
        /// collection reference itself cannot be replaced from managed code.
        /// </summary>
        [DispId(1)]
        public virtual extern IAnsBSTRColl FilesToRegister
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(2)]
        public virtual extern int ObjectID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
        }
    }
}
