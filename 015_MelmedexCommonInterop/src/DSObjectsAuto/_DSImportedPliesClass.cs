/*
 * Declares a managed wrapper for one COM class, identified by the CLSID in its Guid attribute,
 * that exposes a single worksheet row through IDSWorksheetRowDataAuto. No member has a managed
 * body: the runtime forwards each extern member to the matching slot of the wrapped COM object, so
 * validation and results come from the COM side. Column-indexed getters read a cell's text, type,
 * validity and edit choices, and GetValue and SetValue move cell values as VARIANTs.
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
    /// ComImport with this Guid makes constructing the class create the COM object through the
    /// runtime, and ClassInterfaceType.None means no class interface is generated for it.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("e116f219-bf63-4695-81e5-5eb09cf2d555")]
    public class _DSImportedPliesClass : IDSWorksheetRowDataAuto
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
        /// Struct on an object return means a VARIANT, so the caller receives a boxed value whose
        /// runtime type depends on what the COM side put in it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual object get_EditColumnValue([In] int iCol, [In] int index);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual object GetValue([In] int iCol);
        /// <summary>
        /// vtVal is converted to a VARIANT before the call, and a failing HRESULT from the COM side
        /// surfaces as an exception rather than a return code.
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
