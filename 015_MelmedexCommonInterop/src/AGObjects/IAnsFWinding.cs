/*
 * Exposes an unmanaged object's properties and methods to managed code through a dual interface;
 * no member has a C# body, and each call goes to the COM object by vtable slot or, when
 * late-bound, by DispId. Strings cross as BSTRs, yes/no flags as an agmTypes enum, and child
 * objects return as IDispatch references. Besides plain properties, the members form groups that
 * callers combine: cell queries by row and column, per-slot angle queries, change and apply calls
 * taking an int, and dimension and parameter calls keyed by a property-name string.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// The Guid is the interface ID the runtime asks the COM object for. Because the interface is
    /// dual, declaration order fixes vtable slots: inserting, removing or reordering members shifts
    /// every later slot and binds calls to the wrong native methods.
    /// </summary>
    [ComImport()]
    [Guid("2c4c8779-1ce4-4660-9d72-42f2d63be31e")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFWinding
    {

        [DispId(1)]
        string Name
        {
            // Strings are marshalled as BSTR in both directions; a null string crosses as a null
            // BSTR.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In(), MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            set; 
        }

        /// <summary>
        /// This property has only a getter, so assigning to it from C# does not compile.
        /// </summary>
        [DispId(2)]
        string CenterPlane
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            get; 
        }

        [DispId(3)]
        string WindingTable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In(), MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            set; 
        }

        /// <summary>
        /// The slot count crosses as a 32-bit int.
        /// </summary>
        [DispId(4)]
        int NumSlots
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(4)]
            set; 
        }

        [DispId(5)]
        double StackLength
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(5)]
            set; 
        }

        [DispId(6)]
        double SlotAngle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(6)]
            set; 
        }

        [DispId(7)]
        double SkewAngle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(7)]
            set; 
        }

        /// <summary>
        /// global::Melmedex.Common.Interop.agmTypes.melvirenYN is a yes/no enum, not a bool, so its values must be passed as declared in
        /// agmTypes.
        /// </summary>
        [DispId(8)]
        Melmedex.Common.Interop.agmTypes.melvirenYN WindingTableEdit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(8)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(8)]
            set; 
        }

        [DispId(9)]
        Melmedex.Common.Interop.agmTypes.melvirenYN WindingRefresh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(9)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(9)]
            set; 
        }

        [DispId(10)]
        Melmedex.Common.Interop.agmTypes.melvirenYN WindingClashDetect
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(10)]
            set; 
        }

        /// <summary>
        /// This property is read-only and returns a plain int.
        /// </summary>
        [DispId(11)]
        int WindingClashBody
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(11)]
            get; 
        }

        /// <summary>
        /// The DispIds jump from 11 to 25 here and leave further gaps below. They must match the
        /// IDs the COM type itself declares, so they must not be renumbered to close the gaps.
        /// </summary>
        [DispId(25)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(25)]
            get; 
        }

        /// <summary>
        /// This count pairs with Child(index) below, which returns one child at a time.
        /// </summary>
        [DispId(26)]
        int NumChildren
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(26)]
            get; 
        }

        /// <summary>
        /// These predicates return int rather than bool and are not converted. A caller testing one
        /// must compare the int itself. Under default COM interop signature rewriting, the int is
        /// the native out value, and a failing HRESULT is thrown as a COMException instead of being
        /// returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(101)]
        int IsGenerated();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(102)]
        int ModelState();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(103)]
        int FeatureType();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(104)]
        int isDeleteable();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(105)]
        int IsActive();

        /// <summary>
        /// The string is passed by reference, but because it is marked only In, the marshaller does
        /// not copy a changed string back to the caller's variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(106)]
        int isCheckable([In(), MarshalAs(UnmanagedType.BStr)] ref string propname);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(107)]
        int isEditable();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(108)]
        int isSuppressible();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(109)]
        int isSuppressed();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(110)]
        int isApplyCancel([In(), MarshalAs(UnmanagedType.BStr)] ref string propname);

        /// <summary>
        /// getChange and setChange read and write the same int through separate methods rather than
        /// a property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(111)]
        int getChange();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(112)]
        void setChange([In()] int change);

        /// <summary>
        /// ApplyData and RestoreData each take an int selector named prop; this interface defines
        /// no enum or range for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(120)]
        void ApplyData([In()] int prop);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(121)]
        void RestoreData([In()] int prop);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(122)]
        void Preview();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(123)]
        void ProcessSelection([In()] int prop);

        /// <summary>
        /// The mode argument and the int result are raw values; the declaration gives them no
        /// meaning or range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(129)]
        int parseWindingTable([In()] int mode);

        /// <summary>
        /// The row and col arguments of the cell methods below address the table whose row count
        /// this returns. The declarations check no bounds, so the COM object alone decides what an
        /// out-of-range index does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(130)]
        int getTableRows();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(131)]
        string getTablePhaseName([In()] int row);

        /// <summary>
        /// The int and double getters read the same cell coordinates. Which one applies to a cell
        /// is reported by getCellType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(132)]
        int getTableIntValue([In()] int row, [In()] int col);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(133)]
        double getTableDblValue([In()] int row, [In()] int col);

        /// <summary>
        /// The file name crosses as a BSTR with no path handling on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(134)]
        void saveWindingTable([In(), MarshalAs(UnmanagedType.BStr)] string fileName);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(135)]
        int getCellType([In()] int row, [In()] int col);

        /// <summary>
        /// The combo box size and text methods work together: the size gives how many entries
        /// exist, and the text method takes an extra index to fetch one entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(136)]
        int getCellComboBoxSize([In()] int row, [In()] int col);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(137)]
        string getCellComboBoxText([In()] int row, [In()] int col, [In()] int index);

        /// <summary>
        /// updateCell passes the new cell value as text, even for numeric cells. The caller formats
        /// the number, and the int result is returned unconverted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(138)]
        int updateCell([In()] int row, [In()] int col, [In(), MarshalAs(UnmanagedType.BStr)] string _value);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(139)]
        int checkClipboard();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(140)]
        int ContextSelection([In()] int oper, [In()] int row);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(141)]
        void clearWindingTable();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(142)]
        int getCellColor([In()] int row, [In()] int col);

        /// <summary>
        /// Clears the per-slot delta angles that getSlotDeltaAngle and setSlotDeltaAngle address by
        /// slot number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(143)]
        void resetSlotDeltaAngles();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(144)]
        double getSlotDeltaAngle([In()] int slot);

        /// <summary>
        /// The setter takes the angle as a string while the getter returns a double. No conversion
        /// happens in this declaration, so the caller must format the number as text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(145)]
        int setSlotDeltaAngle([In()] int slot, [In(), MarshalAs(UnmanagedType.BStr)] string _value);

        /// <summary>
        /// The two display methods return preformatted strings, not the raw doubles that
        /// getSlotDeltaAngle and getTableDblValue give.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(146)]
        string getSlotAngleDisplay([In()] int slot);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(147)]
        string getTableDblDisplay([In()] int row, [In()] int col);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(148)]
        string GetIcon();

        /// <summary>
        /// The child comes back as an IDispatch typed as object. The caller must cast it to a
        /// specific interface or use late binding to reach its members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(149)]
        object Child([In()] int index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(401)]
        string GetDimensionReference([In(), MarshalAs(UnmanagedType.BStr)] string propname);

        /// <summary>
        /// Eight of the nine arguments are strings, so passing them in the wrong order still
        /// compiles and reaches the COM object misaligned. The positions must match the native
        /// signature exactly, and the final int is named _checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(402)]
        void SetParameter([In(), MarshalAs(UnmanagedType.BStr)] string propName, [In(), MarshalAs(UnmanagedType.BStr)] string dimName, [In(), MarshalAs(UnmanagedType.BStr)] string typeName, [In(), MarshalAs(UnmanagedType.BStr)] string minDef, [In(), MarshalAs(UnmanagedType.BStr)] string minVal, [In(), MarshalAs(UnmanagedType.BStr)] string maxDef, [In(), MarshalAs(UnmanagedType.BStr)] string maxVal, [In(), MarshalAs(UnmanagedType.BStr)] string paramName, [In()] int _checked);

        /// <summary>
        /// Like GetDimensionReference, this takes a property name as a BSTR and returns a BSTR,
        /// here the reference type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(403)]
        string GetDimensionReferenceType([In(), MarshalAs(UnmanagedType.BStr)] string propname);

        /// <summary>
        /// The int result is returned as-is, with no boolean conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(404)]
        int probGeomPresent();
    }
}
