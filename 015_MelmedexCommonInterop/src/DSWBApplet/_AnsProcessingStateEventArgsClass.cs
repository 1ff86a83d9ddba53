/*
 * Wraps a COM coclass, chosen by its Guid CLSID, that reports a processing state through three
 * enum-typed properties, each forwarded by extern InternalCall accessors to
 * IAnsProcessingStateEventArgs.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("a1eb6ef8-73b0-4347-9402-3eb2a139da6d"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _AnsProcessingStateEventArgsClass : IAnsProcessingStateEventArgs
    {
        /// <summary>
        /// Outcome has only a getter, so managed code can read it but cannot set it through this
        /// wrapper, unlike SubType and Type.
        /// </summary>
        [DispId(3)]
        public virtual extern DSProcessingOutcome Outcome
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }
        [DispId(2)]
        public virtual extern DSProcessingStateSubType SubType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            set;
        }
        [DispId(1)]
        public virtual extern DSProcessingStateType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            set;
        }
    }
}
