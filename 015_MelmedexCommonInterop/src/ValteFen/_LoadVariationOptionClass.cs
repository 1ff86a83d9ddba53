/*
 * Wraps a COM object that holds one load-variation option. It carries a Name string, an
 * eLoadVariationOption Type, an eLoadVariationSubOption Value and a read-only SubOptions
 * collection. Its methods add a sub-option, load locale strings from an IWBStringTable and convert
 * eLoadVariationOption values to and from plain and locale strings. Every member is extern and
 * forwarded to the COM object created from the class GUID, so the option's state lives in the
 * server, not in managed fields.
 */
using Melmedex.Common.Interop.LoadVariationEnums;
using Melmedex.Common.Interop.WBUtils;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// The activation and creatable-class attributes match the other wrappers, with this class's
    /// own GUID. It implements both ILoadVariationOption and IIOption, so one COM object answers
    /// through either interface.
    /// </summary>
    [ComImport]
    [ClassInterface((short)0)]
    [TypeLibType((short)2)]
    [Guid("f36644f2-dcb8-44ff-a00d-68e17e1b595e")]
    public class _LoadVariationOptionClass : ILoadVariationOption, IIOption
    {
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter passes the new name as an in-only BSTR, so nothing is marshalled back to
            // the caller.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern ILoadVariationSubOptions SubOptions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Value is typed eLoadVariationSubOption while Type is eLoadVariationOption, so the two
        /// setters take values from different enums.
        /// </summary>
        [DispId(3)]
        public virtual extern eLoadVariationSubOption Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }

        [DispId(4)]
        public virtual extern eLoadVariationOption Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        /// <summary>
        /// AddSubOption passes only the sub-option kind and returns the ILoadVariationSubOption the
        /// server hands back, marshalled as a COM interface pointer.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILoadVariationSubOption AddSubOption([In] eLoadVariationSubOption eSubOptType);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeEnumLocaleStrings([In][MarshalAs(UnmanagedType.Interface)] IWBStringTable pVal);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumString([In] eLoadVariationOption eVal);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eLoadVariationOption getEnumValue([In][MarshalAs(UnmanagedType.BStr)] string pVal);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumLocaleString([In] eLoadVariationOption eVal);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eLoadVariationOption getEnumLocaleValue([In][MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// Overload resolution picks this COM Equals only when the argument is statically typed as
        /// ILoadVariationOption; an argument typed as object goes to Object.Equals instead.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Equals([In][MarshalAs(UnmanagedType.Interface)] ILoadVariationOption pOtherInterface);
    }
}
