/*
 * Declares the managed view of a COM dual interface for a parameter manager. It covers whole
 * parameter texts, queries by index, lookup and assignment by name, and grid-style tables
 * addressed by table, row and column. Every member is marked InternalCall, so the runtime forwards
 * each call to the COM object behind the interface instead of running managed code. Early-bound
 * calls go through vtable slots in declaration order, while late-bound calls go through the DispId
 * values.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match the interface id the COM server registers. Because the interface is
    /// dual, the order of the members below fixes their vtable slots, so inserting, removing or
    /// reordering a member shifts every later slot and misroutes early-bound calls.
    /// </summary>
    [ComImport, Guid("b362857a-f63f-436c-b9fb-e11e6fb19be4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsParameterMgr
    {
        /// <summary>
        /// Only a getter is declared, so this cannot be assigned from managed code, and the value
        /// arrives as an int rather than a bool.
        /// </summary>
        [DispId(1)]
        int TextsExist { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void CreateEmptyTexts();

        /// <summary>
        /// The getter and setter share DispId 3, as COM properties do, and the string crosses the
        /// boundary as a BSTR in both directions.
        /// </summary>
        [DispId(3)]
        string FullTextADP { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
[return: MarshalAs(UnmanagedType.BStr)]
 get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
[param: In, MarshalAs(UnmanagedType.BStr)]
 set; }

        [DispId(4)]
        string FullTextAGP { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
[return: MarshalAs(UnmanagedType.BStr)]
 get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
[param: In, MarshalAs(UnmanagedType.BStr)]
 set; }

        /// <summary>
        /// Unlike the two texts above, this one declares only a getter, so managed code can read it
        /// but not write it.
        /// </summary>
        [DispId(5)]
        string FullTextOUT { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
[return: MarshalAs(UnmanagedType.BStr)]
 get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void ParamSave();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void ParamReload();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void UpdateCAD();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        int IsValidID([In, MarshalAs(UnmanagedType.BStr)] string text);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        int IsDrivenReference([In, MarshalAs(UnmanagedType.BStr)] string reference);

        /// <summary>
        /// DispIds start again at decimal 20 here and then continue in hex, from 0x15 = 21 up to
        /// 0x1c = 28, so the by-index group fills 20 to 28 without gaps and a new id must not reuse
        /// any of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        int ParamCount();

        /// <summary>
        /// Each by-index getter takes the same plain int index, and ParamCount is the only count
        /// here that a caller can check it against.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ParamNameByIndex([In] int i);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ParamKeyByIndex([In] int i);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        double ParamValueByIndex([In] int i);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        ansParamType ParamTypeByIndex([In] int i);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        int ParamMinDefByIndex([In] int i);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        double ParamMinValByIndex([In] int i);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        int ParamMaxDefByIndex([In] int i);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        double ParamMaxValByIndex([In] int i);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        double ParamValue([In, MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// When unit is omitted, DefaultParameterValue makes the interop layer pass -1, so
        /// ParamAssign("x", 2.5) sends unit -1 to the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        void ParamAssign([In, MarshalAs(UnmanagedType.BStr)] string name, [In] double _value, [In, Optional, DefaultParameterValue(-1)] int unit);

        /// <summary>
        /// This returns bool with no MarshalAs, so it uses the default interop marshaling for bool,
        /// while members such as IsValidID return int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        bool IsParamPromoted([In] int index);

        /// <summary>
        /// The table group starts at 50 and runs from 0x33 = 51 to 0x3e = 62, with 60 written in
        /// decimal partway through; table, row and column are all ints passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        int getTableType();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        void setTableType([In] int tableType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        void clearTable([In] int table);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        int getTableRows([In] int table);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
        int getColumnWidth([In] int table, [In] int col);

        /// <summary>
        /// The widths are four separate ints rather than an array, so a caller supplies all four in
        /// one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        void setColumnWidths([In] int table, [In] int w1, [In] int w2, [In] int w3, [In] int w4);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        int getCellColor([In] int table, [In] int row, [In] int col);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        int getCellType([In] int table, [In] int row, [In] int col);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        int getCellComboBoxSize([In] int table, [In] int row, [In] int col);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getCellComboBoxText([In] int table, [In] int row, [In] int col, [In] int index);

        /// <summary>
        /// The new value is passed as text for every cell, whatever getCellType reports, and the
        /// int result comes straight from the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        int updateCellValue([In] int table, [In] int row, [In] int col, [In, MarshalAs(UnmanagedType.BStr)] string _value);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        int processContextSelection([In] int table, [In] int oper, [In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        int checkClipboard([In] int table);

        /// <summary>
        /// This group runs from 70 through 0x47 = 71 to 0x4c = 76 and addresses the parameter table
        /// by row only, with no table argument. setParamTableRow writes the same name, value,
        /// unit-as-int and comment fields that these getters read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        ansParamStateType getParamTableState([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getParamTableName([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getParamTableValue([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getParamTableUnitType([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)]
        int getParamTableUnitAsInt([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getParamTableComment([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4c)]
        void setParamTableRow([In] int row, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string _value, [In] int unitType, [In, MarshalAs(UnmanagedType.BStr)] string comment);

        /// <summary>
        /// This group mirrors the parameter table at 80 through 0x56 = 86, with target and
        /// expression in place of name and value. The setter's first string is named name, while
        /// the matching getter is getAssignTableTarget.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        ansParamStateType getAssignTableState([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getAssignTableTarget([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getAssignTableExpression([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getAssignTableUnitType([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x54)]
        int getAssignTableUnitAsInt([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x55)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getAssignTableComment([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x56)]
        void setAssignTableRow([In] int row, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string expression, [In] int unitType, [In, MarshalAs(UnmanagedType.BStr)] string comment);

        /// <summary>
        /// Omitting check passes 0 to the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
        void checkAssignments([In, Optional, DefaultParameterValue(0)] int check);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x58)]
        int checkDimensionsAssignmentsSuccess();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x59)]
        int anyUndefinedParamUnitTypes();

        /// <summary>
        /// Both the current and the new length and angle units are required, so the caller has to
        /// know which units are currently in effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5a)]
        void convertParameterUnits([In] int currentLengthUnit, [In] int currentAngleUnit, [In] int newLengthUnit, [In] int newAngleUnit);

        /// <summary>
        /// This is the last id, 0x5b = 91, just after convertParameterUnits at 0x5a = 90. It sits
        /// apart from the by-index group at 20 to 28, and placing it at the end leaves every
        /// earlier vtable slot unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)]
        int ParamEditableByIndex([In] int i);
    }
}
