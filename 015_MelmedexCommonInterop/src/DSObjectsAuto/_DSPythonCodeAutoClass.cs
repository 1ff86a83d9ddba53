/*
 * Wraps a creatable COM class, identified by the GUID below, as a .NET type that implements
 * IDSPythonCodeAuto. Creating it with new asks COM to create the object. Every member is an extern
 * stub whose call the runtime forwards to that object, so nothing is stored on the .NET side and
 * each read goes back to COM. Strings cross the boundary as BSTRs. Parent comes back as an
 * IDispatch reference and PropertyProvider as an IUnknown reference, each surfaced as a wrapper
 * typed object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach these
    /// members through IDSPythonCodeAuto rather than through the class itself.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("95042B45-3830-495C-858C-39BB6E613359")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSPythonCodeAutoClass : IDSPythonCodeAuto
    {
        /// <summary>
        /// Late-bound IDispatch callers locate a member by its DispId, so a getter and setter of
        /// one property carry the same number, and changing a number changes which member such a
        /// caller reaches.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID and Class have only getters, so they can be read but not assigned through this
        /// wrapper.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        public virtual extern int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The IDispatch reference arrives typed object, so callers must cast it to an interface or
        /// bind late before calling into it.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(10)]
        public virtual extern string Text
        {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(12)]
        public virtual extern string ScriptExecutionScope
        {
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Both accessors marshal as IUnknown rather than IDispatch, so the object passed in or
        /// returned is not required to support late binding.
        /// </summary>
        [DispId(13)]
        public virtual extern object PropertyProvider
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing; an error HRESULT from the COM object surfaces as
        /// a .NET exception.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void NotifyPropertyProviderPropertyChange();

        [DispId(15)]
        public virtual extern string PropertyProviderText
        {
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReloadProperties();

        /// <summary>
        /// The bool carries no MarshalAs, so the default COM boolean mapping applies to both
        /// accessors.
        /// </summary>
        [DispId(17)]
        public virtual extern bool Connected
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Connect();

        [DispId(19)]
        public virtual extern bool IsEventBased
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
