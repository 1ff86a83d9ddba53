/*
 * Declares the runtime-callable wrapper for a COM coclass that exposes IPropertyOption and
 * IIOption. Every member is an extern InternalCall stub, so the CLR forwards each call to the
 * native object instead of running managed code. A property option carries a BSTR name, an
 * eMatlPropSubOption value and an eMatlPropOption type. It reaches a sub-option collection through
 * SubOptions, adds to it with AddSubOption, and converts its option enum to and from plain and
 * localized strings.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport makes new create the coclass registered under this Guid. TypeLibType 2 is the
    /// FCanCreate flag. ClassInterfaceType.None means no class interface is generated, so callers
    /// work through the implemented interfaces.
    /// </summary>
    [Guid("45cf8E19-94B6-4AB4-8FBF-44CFF084A563"), TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _PropertyOptionClass : IPropertyOption, IIOption
    {
        /// <summary>
        /// Both accessors repeat DispId 1, so the getter and setter map to the same dispatch id for
        /// late-bound IDispatch calls. The string crosses the boundary as a BSTR each way.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern IPropertySubOptions SubOptions { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(3)]
        public virtual extern MaterialPropertyEnums.eMatlPropSubOption Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }

        [DispId(4)]
        public virtual extern MaterialPropertyEnums.eMatlPropOption Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPropertySubOption AddSubOption([In] MaterialPropertyEnums.eMatlPropSubOption eSubOptType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Clone([In, MarshalAs(UnmanagedType.Interface)] IPropertyOption pOtherVarOpt);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern bool Equals([In, MarshalAs(UnmanagedType.Interface)] IPropertyOption pOtherInterface);
        /// <summary>
        /// The getEnumString/getEnumValue pair maps between eMatlPropOption and text, and the
        /// Locale pair does the same for localized text. Strings travel as BSTR and enums as their
        /// integer value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumString([In] MaterialPropertyEnums.eMatlPropOption eVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern MaterialPropertyEnums.eMatlPropOption getEnumValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumLocaleString([In] MaterialPropertyEnums.eMatlPropOption eVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern MaterialPropertyEnums.eMatlPropOption getEnumLocaleValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);
    }
}
