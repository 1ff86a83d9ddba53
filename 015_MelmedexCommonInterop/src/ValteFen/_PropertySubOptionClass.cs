/*
 * Wraps the COM coclass for a single sub-option, exposed through IPropertySubOption and IIOption,
 * whose state is a BSTR name and an eMatlPropSubOption type. It mirrors _PropertyOptionClass but
 * has no nested collection and no Clone, and its string helpers convert eMatlPropSubOption rather
 * than eMatlPropOption. All work happens in the native object, and the extern stubs only describe
 * how each argument is marshaled.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// These attributes mean the same here as on the other wrapper classes: COM creation by this
    /// Guid, a creatable type flag, and no generated class interface.
    /// </summary>
    [Guid("b1AA2C02-BED7-4504-A17B-6DDC4D264CAA"), TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _PropertySubOptionClass : IPropertySubOption, IIOption
    {
        [DispId(1)]
        public virtual extern string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern MaterialPropertyEnums.eMatlPropSubOption Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        /// <summary>
        /// This Equals takes an IPropertySubOption and returns bool directly, so it overloads
        /// object.Equals(object) rather than overriding it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern bool Equals([In, MarshalAs(UnmanagedType.Interface)] IPropertySubOption pOtherInterface);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumString([In] MaterialPropertyEnums.eMatlPropSubOption eVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern MaterialPropertyEnums.eMatlPropSubOption getEnumValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumLocaleString([In] MaterialPropertyEnums.eMatlPropSubOption eVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern MaterialPropertyEnums.eMatlPropSubOption getEnumLocaleValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);
    }
}
