/*
 * Declares two COM-imported .NET classes whose members have no managed bodies. The runtime routes
 * every call through the COM interfaces each class lists to an unmanaged object created from that
 * class's Guid. The first class combines three interfaces: a table of columns and rows, int
 * collections for visible and selected rows, operations over whole row collections, and generic
 * object members such as name, tags, parent, children, images, comments and figures. The second
 * class implements IDSWorksheetRowDataAuto, the interface that the first class's get_RowData
 * returns, and exposes per-column values, types, validity and edit choices for one row. Strings
 * cross as BSTRs, values as VARIANTs and collections as AnsCoreObjects interface pointers, and no
 * state is kept on the managed side.
 */
using System;
using Ans.ComponentSystem.Interop;

namespace Melmedex
{
    namespace Common { 
        namespace Interop {
            namespace DSObjectsAuto {

                /// <summary>
                /// ComImport makes `new` on this class create the COM object registered under this
                /// Guid as its CLSID. TypeLibType 2 is the FCanCreate flag, and ClassInterface 0 is
                /// ClassInterfaceType.None, so no class interface is generated and callers reach
                /// members only through the three listed interfaces, with a QueryInterface behind
                /// each cast. None of the members use PreserveSig, so a failed HRESULT from any
                /// call surfaces as a COMException rather than a return code.
                /// </summary>
                [System.Runtime.InteropServices.ComImport]
                [System.Runtime.InteropServices.TypeLibType((short)2)]
                [System.Runtime.InteropServices.ClassInterface((short)0)]
                [System.Runtime.InteropServices.Guid("d57021f0-805d-41d0-8aad-0c28b302ef28")]
                public class _DSImportedIndependentPointManagerAutoClass : IDSImportedIndependentPointManagerAuto, IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
                {
                    /// <summary>
                    /// Only a getter is declared, so the count can be read but not assigned from
                    /// .NET, and each read is a fresh COM call with nothing cached. DispId 20000 is
                    /// the dispatch identifier late-bound callers use for it.
                    /// </summary>
                    [System.Runtime.InteropServices.DispId(20000)]
                    public extern virtual int NumberOfColumns
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(20000)]
                        get;
                    }

                    /// <summary>
                    /// C# cannot declare a named property that takes a parameter, so this indexed
                    /// accessor is exposed as an explicit get_ method. iCol goes across without any
                    /// range check here, so the COM object decides the valid range and index base
                    /// and reports a rejected index as a COMException. The title returns as a BSTR
                    /// that is converted to a managed string.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                    public extern virtual string get_ColumnTitle([System.Runtime.InteropServices.In] int iCol);
                    
                    /// <summary>
                    /// Read-only like NumberOfColumns. Each access is a separate COM call, so a
                    /// loop that reads it in its condition asks the COM object on every pass.
                    /// </summary>
                    [System.Runtime.InteropServices.DispId(20001)]
                    public extern virtual int NumberOfRows
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(20001)]
                        get;
                    }

                    /// <summary>
                    /// Returns an IDSWorksheetRowDataAuto interface pointer, the interface that
                    /// _DSImportedLoadClass implements, so the row's values can be read through
                    /// that class's members. DispId 20002 continues the 20000 and 20001 used by the
                    /// two count properties.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [System.Runtime.InteropServices.DispId(20002)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    public extern virtual IDSWorksheetRowDataAuto get_RowData([System.Runtime.InteropServices.In] int iRow);
         
                    /// <summary>
                    /// The strings come back as an IAnsBSTRColl interface pointer, not a managed
                    /// array, so reading its entries means further COM calls on that collection
                    /// object.
                    /// </summary>
                    public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                        get;
                    }


                    /// <summary>
                    /// The option string is marshaled in as a BSTR and only a bool comes back. No
                    /// string is validated on the managed side before the call.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual bool get_PromoteOrCreateOptionInEnvironment([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOption);


                    /// <summary>
                    /// A plain int fetched on each access, with no range check in this wrapper
                    /// against the size of PromoteOrCreateOptions or against negative values.
                    /// </summary>
                    public extern virtual int PrimaryPromoteOrCreateOptionIndex
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        get;
                    }

                    /// <summary>
                    /// Read-only int fetched from the COM object. It is separate from NumberOfRows,
                    /// so the two counts may differ and a loop must use the one that matches the
                    /// index it passes on.
                    /// </summary>
                    public extern virtual int NumberOfVisibleRows
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        get;
                    }

                    /// <summary>
                    /// Turns visibleIndex into the int it returns. Both values pass through
                    /// unchecked, so an out-of-range visibleIndex is handled, or refused with a
                    /// COMException, entirely by the COM object.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual int get_VisibleToGlobalIndex([System.Runtime.InteropServices.In] int visibleIndex);

                    /// <summary>
                    /// Read-write IAnsIntColl passed as an interface pointer in both directions.
                    /// The setter hands the COM object a reference to the caller's collection, so
                    /// later changes a caller makes to that same collection object are visible
                    /// through the reference the COM object holds.
                    /// </summary>
                    public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                        get;
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [param: System.Runtime.InteropServices.In]
                        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                        set;
                    }

                    /// <summary>
                    /// Same read-write shape as VisibleActiveRows, replacing the whole collection
                    /// at once. AddSelectedActiveRow, RemoveSelectedActiveRow and
                    /// UpdateSelectedActiveRows below offer per-row and paired-collection forms of
                    /// the same kind of change.
                    /// </summary>
                    public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                        get;
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [param: System.Runtime.InteropServices.In]
                        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                        set;
                    }

                    /// <summary>
                    /// Takes a collection of row ints plus item and parent ints and returns an
                    /// IAnsIDispColl. Create below has exactly the same signature, so swapping one
                    /// call for the other still compiles and only the COM side tells them apart.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] int item, [System.Runtime.InteropServices.In] int parent);

                    /// <summary>
                    /// Same parameters and return type as Promote.
                    /// _DSImportedLoadClass.get_CanPromoteOrCreate takes the same item and parent
                    /// pair for a single row, so a caller can test rows one at a time before
                    /// passing them here together.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] int item, [System.Runtime.InteropServices.In] int parent);

                    /// <summary>
                    /// Sends a whole row collection and one bool in a single COM call.
                    /// _DSImportedLoadClass.IsChecked offers a per-row get and set of a bool for
                    /// comparison.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual void Check([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] bool val);

                    /// <summary>
                    /// vtVal is marshaled as UnmanagedType.Struct, which for an object parameter
                    /// means a VARIANT. A boxed int becomes VT_I4, a double VT_R8 and a string
                    /// VT_BSTR, and a managed type with no VARIANT mapping fails during marshaling
                    /// before the COM object is reached.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual void SetColumnValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] int column, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);

                    /// <summary>
                    /// A single row as a plain int. The COM object decides whether adding a row
                    /// that is already present is an error, and any failure surfaces as a
                    /// COMException.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual void AddSelectedActiveRow([System.Runtime.InteropServices.In] int row);

                    /// <summary>
                    /// Mirrors AddSelectedActiveRow. The COM object decides what removing an absent
                    /// row does.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual void RemoveSelectedActiveRow([System.Runtime.InteropServices.In] int row);

                    /// <summary>
                    /// Sends two int collections in one call, so a change touching many rows costs
                    /// one COM round trip instead of a sequence of AddSelectedActiveRow and
                    /// RemoveSelectedActiveRow calls.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual void UpdateSelectedActiveRows([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]  Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);

                    /// <summary>
                    /// Read-write bool. Setting it is a single put call on the COM object, and
                    /// nothing on the managed side raises a notification when it changes.
                    /// </summary>
                    public extern virtual bool FilterFromGraphicsSelection
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        get;
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [param: System.Runtime.InteropServices.In]
                        set;
                    }

                    /// <summary>
                    /// Only a setter is declared, so .NET code can assign an IAnsIntColl here but
                    /// cannot read the value back through this property.
                    /// </summary>
                    public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [param: System.Runtime.InteropServices.In]
                        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                         set;
                    }

                    /// <summary>
                    /// Takes no arguments and returns nothing, so its whole effect lies on the COM
                    /// object's side.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual void SignalRefreshed();

                    /// <summary>
                    /// sortType is a bare int with no enum on the managed side, so any value
                    /// compiles and the COM object alone judges it. SortNext below takes only the
                    /// column and leaves the choice of order to the COM object.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual void Sort([System.Runtime.InteropServices.In] int iColumn, [System.Runtime.InteropServices.In] int sortType);

                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual void SortNext([System.Runtime.InteropServices.In] int iColumn);

                    /// <summary>
                    /// A single int passed through unchecked, with no result returned to confirm it
                    /// was accepted.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual void SetRefIdForSubDataDisplay([System.Runtime.InteropServices.In] int iIndex);

                    /// <summary>
                    /// DispIds 1 through 7 in this block are the generic object members, numbered
                    /// apart from the 20000 range of the table members and the 10000 and 30000
                    /// ranges further down. Name is read-write and crosses as a BSTR in both
                    /// directions.
                    /// </summary>
                    [System.Runtime.InteropServices.DispId(1)]
                    public extern virtual string Name
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(1)]
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                        get;
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(1)]
                        [param: System.Runtime.InteropServices.In]
                        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                        set;
                    }

                    
                    /// <summary>
                    /// ID and Class below are read-only ints fetched from the COM object on each
                    /// access.
                    /// </summary>
                    [System.Runtime.InteropServices.DispId(2)]
                    public extern virtual int ID
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(2)]
                        get;
                    }

                    [System.Runtime.InteropServices.DispId(3)]
                    public extern virtual int Class
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(3)]
                        get;
                    }

                    /// <summary>
                    /// Parent and Children come back as raw IDispatch pointers typed object.
                    /// Callers must cast to a known interface, which performs a QueryInterface, or
                    /// use late binding, and a null IDispatch arrives as null.
                    /// </summary>
                    [System.Runtime.InteropServices.DispId(4)]
                    public extern virtual object Parent
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(4)]
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                        get;
                    }

                    [System.Runtime.InteropServices.DispId(5)]
                    public extern virtual object Children
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(5)]
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                        get;
                    }

                    /// <summary>
                    /// The value the COM object returns is taken as eObjectState without any check
                    /// that it names a defined member of that enum, so an unlisted value still
                    /// comes through.
                    /// </summary>
                    [System.Runtime.InteropServices.DispId(7)]
                    public extern virtual Melmedex.Common.Interop.DSObjectTypes.eObjectState State
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(7)]
                        get;
                    }

                    /// <summary>
                    /// get_Tag and set_Tag share DispId 10006, which makes them the get and put
                    /// halves of one indexed tag property. index is a uint, so a negative int
                    /// cannot be passed without an explicit cast.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [System.Runtime.InteropServices.DispId(10006)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                    public extern virtual string get_Tag([System.Runtime.InteropServices.In] uint index);

                    /// <summary>
                    /// Writes newVal as a BSTR at the given unsigned index. The COM object decides
                    /// what happens for an index at or beyond TagCount.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [System.Runtime.InteropServices.DispId(10006)]
                    public extern virtual void set_Tag([System.Runtime.InteropServices.In] uint index, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

                    /// <summary>
                    /// AddTag, RemoveTag and get_IsTagInUse identify a tag by its string, not by
                    /// index. The COM object decides the outcome of a duplicate AddTag or a
                    /// RemoveTag for an absent string and reports any failure as a COMException.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [System.Runtime.InteropServices.DispId(10003)]
                    public extern virtual void AddTag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [System.Runtime.InteropServices.DispId(10004)]
                    public extern virtual void RemoveTag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [System.Runtime.InteropServices.DispId(10005)]
                    public extern virtual bool get_IsTagInUse([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

                    
                    /// <summary>
                    /// Unsigned count that matches the uint index of get_Tag and set_Tag, so a loop
                    /// over tags needs no signed-to-unsigned conversion.
                    /// </summary>
                    [System.Runtime.InteropServices.DispId(10002)]
                    public extern virtual uint TagCount
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(10002)]
                        get;
                    }

                    /// <summary>
                    /// Images, Comments and Figures all return IDispatch pointers typed object, as
                    /// do AddImage, AddComment and AddFigure. All six results need a cast or late
                    /// binding before use.
                    /// </summary>
                    [System.Runtime.InteropServices.DispId(30005)]
                    public extern virtual object Images
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(30005)]
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                        get;
                    }

                    /// <summary>
                    /// Takes no arguments, so nothing about the new object can be set in this call,
                    /// and further setup must go through the returned IDispatch.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [System.Runtime.InteropServices.DispId(30006)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
          
                    public extern virtual object AddImage();

                    /// <summary>
                    /// Same shape as AddImage, with its own DispId 30001 in the 30000 range.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [System.Runtime.InteropServices.DispId(30001)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                    public extern virtual object AddComment();

                    /// <summary>
                    /// Same shape as AddImage and AddComment, using DispId 30002.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [System.Runtime.InteropServices.DispId(30002)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                    public extern virtual object AddFigure();

                    [System.Runtime.InteropServices.DispId(30003)]
                    public extern virtual object Comments
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(30003)]
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                        get;
                    }

                    /// <summary>
                    /// Read-only and typed object like Images and Comments.
                    /// </summary>
                    [System.Runtime.InteropServices.DispId(30004)]
                    public virtual extern object Figures
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(30004)]
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                        get;
                    }

                    /// <summary>
                    /// Read-write bool, with DispId 30007 on the property and on both accessors.
                    /// </summary>
                    [System.Runtime.InteropServices.DispId(30007)]
                    public virtual extern bool Suppressed
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(30007)]
                        get;
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [System.Runtime.InteropServices.DispId(30007)]
                        [param: System.Runtime.InteropServices.In]
                        set;
                    }

                }


                /// <summary>
                /// Created from its own Guid with the same creatable, no-class-interface settings
                /// as the first class. It implements only IDSWorksheetRowDataAuto, and none of its
                /// members carry a DispId.
                /// </summary>
                [System.Runtime.InteropServices.ComImport]
                [System.Runtime.InteropServices.TypeLibType((short)2)]
                [System.Runtime.InteropServices.ClassInterface((short)0)]
                [System.Runtime.InteropServices.Guid("f122740c-cb51-4d42-8ede-0bcc6e9b547f")]
                public class _DSImportedLoadClass : IDSWorksheetRowDataAuto
                {

                    /// <summary>
                    /// Returns the column's value converted to a BSTR, while GetValue below returns
                    /// the same column as a VARIANT. Use GetValue when the typed value matters
                    /// rather than its text.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                    public extern virtual string get_DataAsString([System.Runtime.InteropServices.In] int iColumn);

                    /// <summary>
                    /// Takes the same item and parent ints as the table's Promote and Create,
                    /// applied to this row alone, and returns a bool.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual bool get_CanPromoteOrCreate([System.Runtime.InteropServices.In] int item, [System.Runtime.InteropServices.In] int parent);

                    /// <summary>
                    /// Returns an IDispatch pointer typed object for the given item int. A null
                    /// IDispatch arrives as null, so callers should test the result before casting.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                    public extern virtual object get_Promoted([System.Runtime.InteropServices.In] int item);

                    /// <summary>
                    /// Read-write bool on this single row. GetIsCheckedForEnvironment below reads a
                    /// bool keyed by an unsigned envId instead.
                    /// </summary>
                    public extern virtual bool IsChecked
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        get;
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [param: System.Runtime.InteropServices.In]
                        set;
                    }

                    /// <summary>
                    /// Returns a uint for the column with no enum on the managed side, so callers
                    /// compare it against raw numbers.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual uint get_Type([System.Runtime.InteropServices.In] int iCol);

                    /// <summary>
                    /// Per-column bool. iCol passes through unchecked like every column index in
                    /// this class.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual bool get_IsValid([System.Runtime.InteropServices.In] int iCol);

                    /// <summary>
                    /// Returns the column's strings as an IAnsBSTRColl interface pointer.
                    /// get_EditColumnValue below takes the same column plus an int index and
                    /// returns a VARIANT.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_EditColumnStrings([System.Runtime.InteropServices.In] int iCol);

                    /// <summary>
                    /// Takes the column plus a BSTR option string and returns a uint with no
                    /// managed enum behind it.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual uint get_EditColumnStringType([System.Runtime.InteropServices.In] int iCol, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOption);

                    /// <summary>
                    /// Returns a VARIANT converted to a boxed managed value. For example, VT_I4
                    /// arrives as a boxed int and VT_BSTR as a string.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
                    public extern virtual object get_EditColumnValue([System.Runtime.InteropServices.In] int iCol, [System.Runtime.InteropServices.In] int index);

                    /// <summary>
                    /// The VARIANT marshaler converts the result to a boxed managed value, so
                    /// callers must check or cast its runtime type before use.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
                    public extern virtual object GetValue([System.Runtime.InteropServices.In] int iCol);

                    /// <summary>
                    /// vtVal is converted to a VARIANT: a boxed double arrives as VT_R8 and a
                    /// string as VT_BSTR. The COM object decides whether that type suits the
                    /// column.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual void SetValue([System.Runtime.InteropServices.In] int iCol, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);


                    /// <summary>
                    /// Read-only int. No color type wraps it on the managed side.
                    /// </summary>
                    public extern virtual int Color
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        get;
                    }

                    /// <summary>
                    /// Read-only int fetched from the COM object on each access.
                    /// </summary>
                    public extern virtual int NumberOfSubsets
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        get;
                    }

                    /// <summary>
                    /// Returned as an IAnsIntColl interface pointer, so reading its entries means
                    /// further COM calls on that collection.
                    /// </summary>
                    public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl AffectedProtos
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                        get;
                    }

                    /// <summary>
                    /// envId is unsigned, so a negative int needs an explicit cast before it can be
                    /// passed.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                    public extern virtual bool GetIsCheckedForEnvironment([System.Runtime.InteropServices.In] uint envId);

                    /// <summary>
                    /// Read-only int, declared here without the DispId that the first class puts on
                    /// its own ID.
                    /// </summary>
                    public extern virtual int ID
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        get;
                    }

                    /// <summary>
                    /// A plain read-only int. Nothing in this class ties it to the iRow passed to
                    /// get_RowData.
                    /// </summary>
                    public extern virtual int Row
                    {
                        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                        get;
                    }

                }

            }
        }
    }
}
