/*
 * Wraps a COM object holding DCS job details: strings for the server URL, user name, job id and
 * solve manager, plus four integer ids. Every property has only a getter, so .NET code can read
 * these values but cannot change them. Each read is forwarded by the runtime to the COM object.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(2), ComImport, Guid("201663E6-3470-4212-A1D0-BD728F73C271"), ClassInterface(ClassInterfaceType.None)]
    public class _DSDCSJobInformationClass : IDSDCSJobInformation
    {
        /// <summary>
        /// In COM, DispId 0 is DISPID_VALUE, so a late-bound caller asking for the object's default
        /// value gets ServerUrl.
        /// </summary>
        [DispId(0)]
        public virtual extern string ServerUrl { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Each property repeats its DispId on both the declaration and the getter, and the ids run
        /// from 0 to 7 with no gaps.
        /// </summary>
        [DispId(1)]
        public virtual extern string Username { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        public virtual extern string JobId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// ConfigurationId, DesignPointId, TaskId and DSId come back as 32-bit ints with no
        /// marshalling attribute.
        /// </summary>
        [DispId(3)]
        public virtual extern int ConfigurationId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }
        [DispId(4)]
        public virtual extern int DesignPointId { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(5)]
        public virtual extern int TaskId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }
        [DispId(6)]
        public virtual extern int DSId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; }
        [DispId(7)]
        public virtual extern string SolveManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
