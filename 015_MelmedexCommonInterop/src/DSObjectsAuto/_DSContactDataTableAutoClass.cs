/*
 * Exposes a COM object as a managed class. The GUID and ComImport attributes let "new" create the
 * COM class, and every member is an extern declaration with no managed body, so the runtime
 * forwards each call to the underlying COM object. Properties cover the table's identity, parent
 * and children, scoping and display switches. Methods read cells, set column names, handle
 * parameterization, reactions, figures, comments and tags. Counts such as NumEntries and
 * NumContactScoping sit beside indexed getters that turn an int position into a uint, the same
 * type the cell, contact-side and reaction lookups take as their id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The GUID is the CLSID the runtime uses when this class is instantiated. If no COM class is
    /// registered under it, creation fails with a COMException.
    /// </summary>
    [Guid("fb66df2d-daf7-4fd4-a72a-ac94093f3a28")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _DSContactDataTableAutoClass : IDSContactDataTableAuto
    {
        /// <summary>
        /// DispId values are the member identifiers used by IDispatch late binding. A property's
        /// getter and setter carry the same DispId, as Name does with 1, so late-bound callers that
        /// look a member up by its number stop reaching it if the number changes.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            // InternalCall marks the accessor as implemented by the runtime, which converts the
            // returned BSTR into a managed string. A failing HRESULT from the COM side surfaces as
            // an exception, not as a return value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            // The new name is passed in only, converted from a managed string to a BSTR for the
            // call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Parent, Children, Comments, Parameters, Figures and ParameterSet, like AddComment and
        /// AddFigure, return IDispatch pointers wrapped as plain objects, so callers must cast them
        /// or use late binding to reach their members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(11)]
        public virtual extern string UnitString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// DispId 12 is declared between UnitString at 11 and Comments at 10, so the number
        /// identifies the member, not its position in the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [DispId(10)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        public virtual extern object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// State, ScopedType, ScopingMethod and TimeDisplayType use enums from DSObjectTypes,
        /// marshaled as their underlying integer values.
        /// </summary>
        [DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(73)]
        public virtual extern DSObjectTypes.DSScopingType ScopedType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            get;
        }

        /// <summary>
        /// Unlike the IDispatch members, Prototypes is marshaled as a VARIANT
        /// (UnmanagedType.Struct), so the returned object's runtime type is whatever value or array
        /// the VARIANT held.
        /// </summary>
        [DispId(74)]
        public virtual extern object Prototypes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(34)]
        public virtual extern int GeometryNum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
        }

        [DispId(35)]
        public virtual extern bool UseParentScoping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In]
            set;
        }

        [DispId(37)]
        public virtual extern DSObjectTypes.DSGeometryDefineByType ScopingMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: In]
            set;
        }

        /// <summary>
        /// GeometrySelection has only a setter, so it cannot be read through this class. The value
        /// must be marshalable as IDispatch, which means a COM-visible object.
        /// </summary>
        [DispId(40)]
        public virtual extern object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Id is a uint, and Entry is an int with the same name and type that SetColumnName and
        /// GetColumnName use. The cell value comes back converted from a VARIANT, so its managed
        /// type depends on what the COM side stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetEntry([In] uint Id, [In] int Entry);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        public virtual extern void SetColumnName([In] int Entry, [In][MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetColumnName([In] int Entry);

        /// <summary>
        /// NumEntries and NumColumns are signed ints, while entry ids are uint.
        /// </summary>
        [DispId(130)]
        public virtual extern int NumEntries
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            get;
        }

        /// <summary>
        /// Written as an accessor method instead of an indexed property, it converts an int Index
        /// into the uint that GetEntry, get_ContactSide, ParameterizeEntry and IsEntryParameterized
        /// take as Id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(140)]
        public virtual extern uint get_EntryId([In] int Index);

        [DispId(135)]
        public virtual extern int NumColumns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(135)]
            get;
        }

        /// <summary>
        /// The contact side for a uint id comes back as the DSContactSideScoping enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(150)]
        public virtual extern DSObjectTypes.DSContactSideScoping get_ContactSide([In] uint Id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(160)]
        public virtual extern void RefreshScoping();

        /// <summary>
        /// The Show properties are read/write booleans with DispIds 170 to 174. As COM parameters
        /// and results, bool defaults to VARIANT_BOOL marshaling.
        /// </summary>
        [DispId(170)]
        public virtual extern bool ShowForce
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(170)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(170)]
            [param: In]
            set;
        }

        [DispId(171)]
        public virtual extern bool ShowMoment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(171)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(171)]
            [param: In]
            set;
        }

        [DispId(172)]
        public virtual extern bool ShowSummationPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(172)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(172)]
            [param: In]
            set;
        }

        [DispId(173)]
        public virtual extern bool ShowFMMagnitude
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(173)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(173)]
            [param: In]
            set;
        }

        [DispId(174)]
        public virtual extern bool ShowFMComponents
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(174)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(174)]
            [param: In]
            set;
        }

        [DispId(175)]
        public virtual extern bool IsSolved
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(175)]
            get;
        }

        [DispId(176)]
        public virtual extern object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(176)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(177)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        [DispId(178)]
        public virtual extern uint ResultTableType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(178)]
            get;
        }

        /// <summary>
        /// ParameterizeEntry and IsEntryParameterized address a cell with the same uint Id and int
        /// Entry pair that GetEntry takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(179)]
        public virtual extern void ParameterizeEntry([In] uint Id, [In] int Entry, [In] bool Flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(180)]
        public virtual extern bool IsEntryParameterized([In] uint Id, [In] int Entry);

        [DispId(181)]
        public virtual extern uint CoordinateSystemSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(181)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(181)]
            [param: In]
            set;
        }

        /// <summary>
        /// dValue is passed as a VARIANT, so any managed value convertible to a VARIANT can be
        /// supplied. GetDefaultParameterValue returns the same kind of VARIANT for an int index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(182)]
        public virtual extern void UpdateParameter([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object dValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(183)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetDefaultParameterValue([In] int index);

        [DispId(184)]
        public virtual extern bool MomentsAtSummationPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(184)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(184)]
            [param: In]
            set;
        }

        [DispId(189)]
        public virtual extern DSObjectTypes.DSTimeDisplayType TimeDisplayType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(189)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(189)]
            [param: In]
            set;
        }

        [DispId(185)]
        public virtual extern uint SequenceNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(185)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(185)]
            [param: In]
            set;
        }

        [DispId(190)]
        public virtual extern uint ResultChartType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(190)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(190)]
            [param: In]
            set;
        }

        [DispId(8)]
        public virtual extern object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Both results come back through out parameters: pValue as a VARIANT-converted object and
        /// unitType as an int. The COM side sets both, so any value the caller had in them
        /// beforehand is not passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(186)]
        public virtual extern void GetReactionEntry([In] uint ContactId, [In] int Field, [MarshalAs(UnmanagedType.Struct)] out object pValue, out int unitType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(187)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetReactionName([In] uint ContactId, [In] int Field);

        /// <summary>
        /// One uint index becomes a ContactId and field pair. Their types match the ContactId and
        /// Field inputs of GetReactionEntry and GetReactionName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(188)]
        public virtual extern void ConvertLegacyParameterIndex([In] uint iParameterIndex, out uint ContactId, out int pField);

        /// <summary>
        /// NumContactScoping is declared beside get_ContactScopingId, which turns an int Index into
        /// a uint id.
        /// </summary>
        [DispId(191)]
        public virtual extern int NumContactScoping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(191)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(192)]
        public virtual extern uint get_ContactScopingId([In] int Index);

        /// <summary>
        /// A uint Id plus int loadStep and resultType select the data, which returns as a
        /// VARIANT-converted object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(193)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetDataForResultType([In] uint Id, [In] int loadStep, [In] int resultType);

        /// <summary>
        /// The three ByDispid methods take the contact as an int idContact, unlike the uint
        /// ContactId of the reaction methods. A uint id above int.MaxValue must be cast, and an
        /// unchecked cast wraps it: 3000000000 becomes -1294967296.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(194)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid, [In] int idContact, [In] int iEntry);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(195)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid, [In] int idContact, [In] int iEntry);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(196)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid, [In] int idContact, [In] int iEntry);

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 as the get and put halves of one indexed Tag
        /// property, written as separate methods with a uint index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse all pass the tag text in as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is a uint like get_Tag's index, so a loop from zero to TagCount needs no signed
        /// conversion.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
