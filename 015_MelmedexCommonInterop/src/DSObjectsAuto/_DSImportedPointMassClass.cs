/*
 * Declares a managed wrapper for a COM class, identified by its own CLSID, that exposes one
 * worksheet row through IDSWorksheetRowDataAuto with the same member set as _DSImportedPliesClass.
 * Each extern member has no managed body, and the runtime forwards it to the wrapped COM object.
 * Column-indexed getters report a cell's text, type, validity and edit options, and GetValue and
 * SetValue exchange cell values as VARIANTs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Constructing this ComImport class creates the COM object registered under this Guid. With
    /// ClassInterfaceType.None, no class interface is generated.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8e4a7dc0-4101-41f6-9480-bec5ca9c4b5c")]
    public class _DSImportedPointMassClass : IDSWorksheetRowDataAuto
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_DataAsString([In] int iColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_CanPromoteOrCreate([In] int item, [In] int parent);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual object get_Promoted([In] int item);
        public virtual extern bool IsChecked { [MethodImpl(MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint get_Type([In] int iCol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_IsValid([In] int iCol);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual IAnsBSTRColl get_EditColumnStrings([In] int iCol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint get_EditColumnStringType([In] int iCol, [In] [MarshalAs(UnmanagedType.BStr)] string bsOption);
        /// <summary>
        /// The Struct return is a VARIANT, so the caller gets a boxed value whose runtime type is
        /// chosen by the COM object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual object get_EditColumnValue([In] int iCol, [In] int index);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual object GetValue([In] int iCol);
        /// <summary>
        /// vtVal is marshaled to a VARIANT, and an error HRESULT from the COM object is raised as
        /// an exception instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetValue([In] int iCol, [In] [MarshalAs(UnmanagedType.Struct)] object vtVal);
        public virtual extern int Color { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int NumberOfSubsets { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern IAnsIntColl AffectedProtos { [MethodImpl(MethodImplOptions.InternalCall)] [return:
            MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetIsCheckedForEnvironment([In] uint envId);
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int Row { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
