/*
 * Wraps a COM object for one load-variation sub-option. It has a Name string, a settable
 * eLoadVariationSubOption Type and five read-only properties that each return one
 * eLoadVariationSubOption value. Its methods load locale strings from an IWBStringTable and
 * convert eLoadVariationSubOption values to and from plain and locale strings. Every member is
 * extern and forwarded to the COM object created from the class GUID, so all state lives in the
 * server.
 */
using Melmedex.Common.Interop.LoadVariationEnums;
using Melmedex.Common.Interop.WBUtils;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// The attributes match the option wrapper, with this class's own GUID. It implements
    /// ILoadVariationSubOption and IIOption on the same COM object.
    /// </summary>
    [ComImport]
    [ClassInterface((short)0)]
    [TypeLibType((short)2)]
    [Guid("f64c20b0-b6a7-482d-ac42-16224b822df2")]
    public class _LoadVariationSubOptionClass : ILoadVariationSubOption, IIOption
    {
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This class carries its own enum-value getters, which start at DispId 2 because Name
        /// holds DispId 1. These ids belong to this class alone and do not line up with those of
        /// _LoadVariationOptionClass.
        /// </summary>
        [DispId(2)]
        public virtual extern eLoadVariationSubOption kLoadVariationSubOptionUndefined
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        public virtual extern eLoadVariationSubOption kLoadVariationSubOptionConvectionFILM
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        public virtual extern eLoadVariationSubOption kLoadVariationSubOptionConvectionSURF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        public virtual extern eLoadVariationSubOption kLoadVariationSubOptionConvectionBULK
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        public virtual extern eLoadVariationSubOption kLoadVariationSubOptionConvectionDIFF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }

        /// <summary>
        /// Type sits at DispId 7 here, not 4 as in the option wrapper, so ids cannot be copied
        /// between the two classes.
        /// </summary>
        [DispId(7)]
        public virtual extern eLoadVariationSubOption Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        /// <summary>
        /// InitializeEnumLocaleStrings passes the string table as an in-only COM interface pointer.
        /// The locale getters below are separate members from getEnumString and getEnumValue.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeEnumLocaleStrings([In][MarshalAs(UnmanagedType.Interface)] IWBStringTable pVal);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumString([In] eLoadVariationSubOption eVal);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eLoadVariationSubOption getEnumValue([In][MarshalAs(UnmanagedType.BStr)] string pVal);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumLocaleString([In] eLoadVariationSubOption eVal);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eLoadVariationSubOption getEnumLocaleValue([In][MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// As in the option wrapper, this Equals runs only for an argument statically typed as
        /// ILoadVariationSubOption; an object-typed argument resolves to Object.Equals.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Equals([In][MarshalAs(UnmanagedType.Interface)] ILoadVariationSubOption pOtherInterface);
    }
}
