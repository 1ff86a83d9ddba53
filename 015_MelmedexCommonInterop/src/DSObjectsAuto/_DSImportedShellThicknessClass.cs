/*
 * Declares a COM-imported class that implements IDSWorksheetRowDataAuto, the interface returned by
 * get_RowData in the collection class above. Every member is an extern InternalCall stub forwarded
 * to the COM object, and unlike the collection class, none carry DispIds. Per-column members take
 * an int column index, and values cross the boundary as BSTR strings, VARIANTs or interface
 * pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid is the CLSID that new creates, and ClassInterfaceType.None leaves
    /// IDSWorksheetRowDataAuto as the only COM-visible surface.
    /// </summary>
    [ComImport]
    [Guid("79953DC7-9544-4635-9AC0-0C3D49161A50")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSImportedShellThicknessClass : IDSWorksheetRowDataAuto
    {
		/// <summary>
		/// A column's value is available both as a string here and as a VARIANT through GetValue.
		/// get_Type and get_IsValid give a uint code and a bool for the same column index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_DataAsString([In] int iColumn);

        /// <summary>
        /// Takes the same item and parent pair as Promote and Create on the collection class.
        /// get_Promoted takes only the item and returns an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_CanPromoteOrCreate([In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object get_Promoted([In] int item);

        public extern virtual bool IsChecked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint get_Type([In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_IsValid([In] int iCol);

        /// <summary>
        /// Per-column edit data comes in three forms: a BSTR collection, a uint for a given option
        /// string, and a VARIANT chosen by column and int index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_EditColumnStrings([In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual uint get_EditColumnStringType([In] int iCol, [In][MarshalAs(UnmanagedType.BStr)] string bsOption);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public extern virtual object get_EditColumnValue([In] int iCol, [In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public extern virtual object GetValue([In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetValue([In] int iCol, [In][MarshalAs(UnmanagedType.Struct)] object vtVal);

        public extern virtual int Color
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern virtual int NumberOfSubsets
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl AffectedProtos
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IsChecked reads and writes a single flag, while this method reads the flag for an
        /// explicit uint environment id. No setter takes an environment.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetIsCheckedForEnvironment([In] uint envId);

        public extern virtual int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern virtual int Row
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


	} 
}
