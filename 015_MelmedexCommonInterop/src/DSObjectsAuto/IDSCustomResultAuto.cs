/*
 * Declares the managed view of a dual COM interface, so .NET code holding a COM object can read
 * and set its values, such as minimum and maximum figures, time and step readings, selections and
 * tags, and can call its export and tagging methods. Early-bound calls go through the interface's
 * vtable in the order the members are declared here, while late-bound callers reach the same
 * members by their DispId values. Strings cross the boundary as BSTRs and object-typed members as
 * IDispatch pointers; one list property uses a specific interface instead. No member uses
 * PreserveSig, so a failing HRESULT from the COM side reaches the caller as a thrown exception
 * rather than a return code.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.WBUnitTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid tells the runtime the interface already exists in COM. Casting a
    /// COM object to it runs QueryInterface for this IID, and the cast throws InvalidCastException
    /// if the object does not support it. Because the interface is dual, the declaration order of
    /// the members below must match the COM object's vtable slot for slot. Reordering, inserting or
    /// removing a member shifts every later slot, and calls then land on the wrong COM method.
    /// </summary>
    [ComImport]
    [Guid("B59F40F3-B8C6-4828-A84D-457AD0CF59DA")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSCustomResultAuto
    {
        /// <summary>
        /// The getter and setter share DISPID 1. IDispatch callers tell them apart by the
        /// property-get or property-put invoke flag, while vtable callers use two separate slots in
        /// declaration order.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // The returned BSTR is converted to a managed string by the marshaler, which also
            // frees the native copy.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            // The value travels in one direction only and is passed as a BSTR built for the call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// This is a read-only int. Assigning it from C# does not compile, because no setter is
        /// declared.
        /// </summary>
        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// This is returned as an IDispatch pointer wrapped in a runtime callable wrapper. A caller
        /// can late-bind on it or cast it to a known interface, and that cast performs a
        /// QueryInterface that can fail.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// DISPIDs need not be consecutive or sorted. Late binding only uses their values, and the
        /// vtable only uses declaration order.
        /// </summary>
        [DispId(7)]
        eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// Like AddFigure and AddImage below, this method takes no arguments and hands back its COM
        /// result as an IDispatch-based object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(10)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(11)]
        object AddFigure();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(12)]
        object AddImage();

        /// <summary>
        /// This property is write-only: only a setter is declared, so C# code cannot read
        /// GeometrySelection through this interface. The assigned object is marshaled as an
        /// IDispatch pointer.
        /// </summary>
        [DispId(20)]
        object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(21)]
        string TypeString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(21)]
            get;
        }

        /// <summary>
        /// DISPIDs 49 and 50 are declared before 22. Declaration order must follow the vtable, not
        /// the numbers, so this block must not be sorted by DispId.
        /// </summary>
        [DispId(49)]
        DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(49)]
            set;
        }

        /// <summary>
        /// This is a uint, so the full 32-bit unsigned range passes through unchanged. For example,
        /// 4294967295 arrives as 0xFFFFFFFF rather than as a negative int.
        /// </summary>
        [DispId(50)]
        uint PathSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In]
            set;
        }

        [DispId(22)]
        DSShellFaceEnum ShellFaceEnum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(22)]
            set;
        }

        [DispId(23)]
        string Expression
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This property is read-only. Its spelling is part of the managed member name that callers
        /// use.
        /// </summary>
        [DispId(24)]
        int UnitSytemForExpression
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
        }

        [DispId(28)]
        WBUnitCategoryType OutputUnitType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(28)]
            set;
        }

        [DispId(26)]
        uint CoordinateSystemSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In]
            set;
        }

        /// <summary>
        /// Minimum, and the doubles that follow it down to IterationNumber, are getters only. Their
        /// values come from the COM object on every read; nothing is cached on the managed side.
        /// </summary>
        [DispId(29)]
        double Minimum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
        }

        [DispId(30)]
        double Maximum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
        }

        [DispId(31)]
        double Time
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
        }

        [DispId(32)]
        int LoadStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
        }

        [DispId(33)]
        int Substep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
        }

        [DispId(34)]
        int IterationNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
        }

        /// <summary>
        /// With no MarshalAs, a bool on a COM interface member is marshaled as VARIANT_BOOL. True
        /// travels as -1 and false as 0.
        /// </summary>
        [DispId(35)]
        bool CalculateTimeHistory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(35)]
            set;
        }

        /// <summary>
        /// The enum is marshaled as its underlying integer value. A value not defined in the enum
        /// still passes through as a number.
        /// </summary>
        [DispId(36)]
        DSSetDriverStyle SetDriver
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(36)]
            set;
        }

        [DispId(37)]
        uint SetNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: In]
            set;
        }

        [DispId(27)]
        double DisplayTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: In]
            set;
        }

        [DispId(39)]
        double RequestedFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param: In]
            set;
        }

        [DispId(25)]
        string Identifier
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This method returns nothing. A failure reported by the COM object still surfaces as an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void RenameBasedOnDefinition();

        [DispId(40)]
        string MinimumBodyName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(40)]
            get;
        }

        [DispId(41)]
        string MaximumBodyName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(41)]
            get;
        }

        [DispId(42)]
        double PhaseAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [param: In]
            set;
        }

        /// <summary>
        /// 105 is 0x69, yet it is declared right after DISPID 42. Its slot follows PhaseAngle in
        /// the vtable regardless of the number.
        /// </summary>
        [DispId(105)]
        double PhaseIncrement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            [param: In]
            set;
        }

        /// <summary>
        /// This is declared as a method that takes an argument, so C# callers write
        /// get_UnitTypeByDispid(x) rather than using property syntax. The same applies to the two
        /// string-returning lookups below it, which return BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        int get_UnitTypeByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(44)]
        string get_UnitStringByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(45)]
        string get_ParamNameByDispid([In] int dispid);

        [DispId(46)]
        int Layer
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            [param: In]
            set;
        }

        /// <summary>
        /// 0x2F is 47 in decimal, so this member continues the numbering straight after Layer's 46,
        /// with the numbers switching to hex from here.
        /// </summary>
        [DispId(0x2F)]
        string Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x2F)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x2F)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x30)]
        string Component
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x30)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x33)]
        DSResultGraphType GraphControlsXAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x33)]
            [param: In]
            set;
        }

        [DispId(0x34)]
        int ResultAveraging
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x34)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both the path argument and the result cross as BSTRs. An empty string is passed as such,
        /// and what the COM object does with it is outside this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x35)]
        string CreateTabbedFile([In][MarshalAs(UnmanagedType.BStr)] string filePath);

        [DispId(0x36)]
        double MinimumOfMinimumOverTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x36)]
            get;
        }

        [DispId(0x37)]
        double MaximumOfMinimumOverTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x37)]
            get;
        }

        /// <summary>
        /// 56 is decimal for 0x38, so the four over-time minimum and maximum values use DISPIDs
        /// 0x36 to 0x39 (54 to 57) in sequence. Average then follows at 0x3A.
        /// </summary>
        [DispId(56)]
        double MinimumOfMaximumOverTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
        }

        [DispId(0x39)]
        double MaximumOfMaximumOverTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x39)]
            get;
        }

        [DispId(0x3A)]
        double Average
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3A)]
            get;
        }

        /// <summary>
        /// The argument is named fileText and is marshaled as a BSTR, the same way as the path in
        /// CreateTabbedFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x3B)]
        string ReadTabbedFile([In] [MarshalAs(UnmanagedType.BStr)] string fileText);

        /// <summary>
        /// The decimal numbers in this stretch map to hex as 60 = 0x3C, 62 = 0x3E and 84 = 0x54.
        /// LoadMultiplier's 84 is therefore far above its neighbours, while the cyclic members
        /// resume at 0x3F.
        /// </summary>
        [DispId(60)]
        double Flow
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
        }

        [DispId(62)]
        bool IsSolved
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
        }

        [DispId(84)]
        double LoadMultiplier
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            get;
        }

        [DispId(0x3F)]
        double CyclicMinimumOverPhase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x3F)]
            get;
        }

        [DispId(0x40)]
        double CyclicMaximumOverPhase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x40)]
            get;
        }

        [DispId(0x41)]
        double CyclicPhaseForMinimum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x41)]
            get;
        }

        [DispId(0x42)]
        double CyclicPhaseForMaximum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x42)]
            get;
        }

        /// <summary>
        /// CyclicHarmonicIndex, CyclicMode, ComponentSelection and CyclicPhaseHistory are all uint
        /// read-write properties. Each getter and setter pair shares one DISPID, from 0x43 to 0x47
        /// in turn.
        /// </summary>
        [DispId(0x43)]
        uint CyclicHarmonicIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x43)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x43)]
            [param: In]
            set;
        }

        [DispId(0x44)]
        double CyclicPhaseAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x44)]
            [param: In]
            set;
        }

        [DispId(0x45)]
        uint CyclicMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x45)]
            [param: In]
            set;
        }

        [DispId(0x46)]
        uint ComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x46)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x46)]
            [param: In]
            set;
        }

        [DispId(0x47)]
        uint CyclicPhaseHistory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x47)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x47)]
            [param: In]
            set;
        }

        /// <summary>
        /// ActualFrequency (0x48) and the three values at 0x4B to 0x4D are read-only.
        /// ExternalObject and ResultFileName take 0x49 and 0x4A further down, so declaration order
        /// again differs from numeric order.
        /// </summary>
        [DispId(0x48)]
        double ActualFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x48)]
            get;
        }

        [DispId(0x4b)]
        double ActualStability
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x4b)]
            get;
        }

        [DispId(0x4c)]
        double ActualModalDampingRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x4c)]
            get;
        }

        [DispId(0x4d)]
        double ActualLogarithmicDecrement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x4d)]
            get;
        }

        /// <summary>
        /// The setter hands the object over as an IDispatch pointer. A managed object passed here
        /// is exposed to COM through a COM callable wrapper.
        /// </summary>
        [DispId(0x49)]
        object ExternalObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x49)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x49)]
            set;
        }

        [DispId(0x4a)]
        string ResultFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x4a)]
            get;
        }

        [DispId(0x4e)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x4e)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x4e)]
            [param: In]
            set;
        }
        /// <summary>
        /// get_Tag and set_Tag share DISPID 10006, which makes them the read and write halves of
        /// one indexed property on the COM side. The index is a uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag, get_IsTagInUse and TagCount use DISPIDs 10003, 10004, 10005 and
        /// 10002. They are declared in a different order, with CrackID placed between them, and
        /// that order is part of the vtable layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// CrackID is declared between AddTag and RemoveTag. Moving it next to the other int
        /// properties would shift the tag methods' slots.
        /// </summary>
        [DispId(0x4f)]
        int CrackID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x4f)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x4f)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// 80 is 0x50, which sits between CrackID's 0x4F and IsACTResult's 0x51.
        /// </summary>
        [DispId(80)]
        int ResultAveragingAcross
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            [param: In]
            set;
        }

        [DispId(0x51)]
        bool IsACTResult
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x51)]
            [param: In]
            set;
        }

        /// <summary>
        /// The selection argument is passed as an IDispatch pointer, and the result comes back as a
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x52)]
        string ExportNodalResults([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [DispId(0x53)]
        bool IsExternalObjectBased
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x53)]
            get;
        }

        [DispId(0x55)]
        string ResultLegendStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x55)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x57)]
        DSSubScopingDefineByType SubScopeDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x57)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x57)]
            [param: In]
            set;
        }

        [DispId(0x56)]
        object PlySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x56)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x56)]
            set;
        }

        /// <summary>
        /// This member has no DispId, so for vtable callers only its position in the declaration
        /// ties it to the COM method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_CanAddId([In] int lDSId);

        [DispId(0x58)]
        DSCoreResultType CoreResultType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x58)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(0x58)]
            set;
        }

        [DispId(0x59)]
        ResultRelativityType ResultRelativity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x59)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x59)]
            [param: In]
            set;
        }

        [DispId(0x5a)]
        ResultScopeByType ResultScopeBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x5a)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x5a)]
            [param: In]
            set;
        }

        [DispId(0x5b)]
        double ResultScaleFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x5b)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x5b)]
            [param: In]
            set;
        }

        [DispId(0x5c)]
        double ResultPSDProbability
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x5c)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x5c)]
            [param: In]
            set;
        }

        [DispId(0x5e)]
        string SolverComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x5e)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x5e)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x61)]
        DSSolverComponentTypeEnum SolverComponentTypeSelectionEnum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x61)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x61)]
            [param: In]
            set;
        }

        /// <summary>
        /// This property is marshaled as a specific interface pointer rather than IDispatch, so the
        /// wrapper already exposes IDSListWrapper's members. The type is fully qualified because no
        /// using directive covers the idlDSLibrary namespace.
        /// </summary>
        [DispId(0x5f)]
        idlDSLibrary.IDSListWrapper SolverComponentSelectionList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0x5f)]
            get;
        }

        [DispId(0x60)]
        uint IterationStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60)]
            [param: In]
            set;
        }

        [DispId(0x62)]
        uint RpmSetNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x62)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x62)]
            [param: In]
            set;
        }

        [DispId(0x63)]
        int CyclicSectorDisplayRangeBegin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x63)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x63)]
            [param: In]
            set;
        }

        /// <summary>
        /// 100 is 0x64, continuing after 0x63 and before PlotDataUnitString's 0x65.
        /// </summary>
        [DispId(100)]
        DSSolutionCombinationDriverStyle SolutionCombinationDriver
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [param: In]
            set;
        }

        [DispId(0x65)]
        string PlotDataUnitString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x65)]
            get;
        }

        /// <summary>
        /// The int argument is passed by value. The unit text comes back as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x66)]
        string PlotDataUnitStringFromType([In] int uType);

        [DispId(0x67)]
        string GlobalIDSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x67)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x67)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This is a parameterless method, not a property, so callers must invoke it with
        /// parentheses. Its bool result is marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x68)]
        bool GetShowGeomDefineBySolverComponent();

        [DispId(0x6a)]
        bool ForceInputUnitSysToSolverUnitSys
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6a)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6a)]
            [param: In]
            set;
        }

        /// <summary>
        /// The getter and setter both marshal as IDispatch, like PlySelection above, while PliesId
        /// below is a plain int.
        /// </summary>
        [DispId(0x6b)]
        object PliesSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x6b)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x6b)]
            set;
        }

        [DispId(0x6c)]
        int PliesId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6c)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6c)]
            [param: In]
            set;
        }

        /// <summary>
        /// ACTName is the final slot declared. Any member added to this interface must correspond
        /// to a method the COM object actually implements at that same vtable position.
        /// </summary>
        [DispId(0x6d)]
        string ACTName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x6d)]
            get;
        }
    }
}
