/*
 * Gives managed code a COM dual interface for reading and writing a native object's settings, its
 * per-index sequence table, its tags and its child collections. No logic runs in managed code,
 * because the runtime routes each call to the native object. Plain settings are properties, while
 * per-index values are get_/set_ method pairs that share one DispId, so late-bound callers see
 * them as one parameterized property. Strings cross as BSTR, child objects come back as untyped
 * IDispatch references, and keyed values travel as VARIANTs. Because the interface is dual,
 * declaration order fixes each member's vtable slot, so members must not be reordered, inserted or
 * removed unless the native interface changes the same way.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport means the type has no managed implementation. An instance comes from casting a
    /// runtime-callable wrapper of the native object, which calls QueryInterface with the Guid
    /// below, so the Guid must match the native IID exactly or the cast throws
    /// InvalidCastException. No member uses PreserveSig, so a failing HRESULT from the native side
    /// is thrown as an exception, and each declared return value maps to the native out-retval
    /// parameter.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("2de5cdaa-40cf-4171-ae3c-5d55c842a2a0")]
    public interface IDSExternalLoadAuto
    {
        /// <summary>
        /// Late-bound IDispatch callers use the DispId on the property and on each accessor.
        /// Early-bound C# calls ignore it and use the vtable slot given by declaration order, which
        /// is why the DispIds need not be sequential (15 follows 16 below).
        /// </summary>
        [DispId(1)]
        string Name {
            // The marshaler converts the returned BSTR to a managed string and releases the native
            // copy. On the setter, a null string is passed as a null BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(2)]
        int ID {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
        }
        [DispId(3)]
        int Class {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get;
        }
        /// <summary>
        /// Parent, Children, Comments, Figures and Images return a bare IDispatch, so callers get
        /// an untyped object that must be cast to a known interface, or used through dynamic,
        /// before any member can be called.
        /// </summary>
        [DispId(4)]
        object Parent {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get;
        }
        [DispId(5)]
        object Children {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get;
        }
        /// <summary>
        /// Enum-typed members marshal as their underlying integer, so a native value with no
        /// matching named member still arrives as a numeric enum value instead of failing.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get;
        }
        [DispId(14)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [param: In] set;
        }
        [DispId(16)]
        int ComponentSelection {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [param: In] set;
        }
        /// <summary>
        /// This property is write-only, so C# code cannot read the selection back through this
        /// interface. It and the A to D variants each take an IDispatch-marshaled object, and each
        /// has its own DispId (15, then 42 to 45).
        /// </summary>
        [DispId(15)]
        object GeometrySelection {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set;
        }
        [DispId(42)]
        object GeometrySelectionA {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(42)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set;
        }
        [DispId(43)]
        object GeometrySelectionB {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(43)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set;
        }
        [DispId(44)]
        object GeometrySelectionC {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(44)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set;
        }
        [DispId(45)]
        object GeometrySelectionD {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(45)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set;
        }
        [DispId(10)]
        object Comments {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] get;
        }
        [DispId(11)]
        object Figures {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] [return: MarshalAs(UnmanagedType.IDispatch)] get;
        }
        [DispId(13)]
        Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadType ExternalLoadType {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [param: In] set;
        }
        [DispId(17)]
        int SourceLoad {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] [param: In] set;
        }
        [DispId(18)]
        int SourceOrientation {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] [param: In] set;
        }
        /// <summary>
        /// In a COM interface, bool marshals as VARIANT_BOOL by default (true is -1, false is 0),
        /// and the marshaler converts in both directions. This holds for every bool member here.
        /// </summary>
        [DispId(12)]
        bool Suppressed {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] [param: In] set;
        }
        /// <summary>
        /// AddComment, AddFigure, AddImage and AddMappingValidation return their result as an
        /// untyped IDispatch reference, which must be cast before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        /// <summary>
        /// If a managed implementation of the progress interface is passed, native code receives it
        /// through a COM-callable wrapper, and its calls back arrive on the managed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        void Import([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        /// <summary>
        /// The entry count is unsigned, while every SequenceInfoColl accessor takes a signed int
        /// index, so a loop comparing the two needs an explicit conversion.
        /// </summary>
        [DispId(19)]
        uint NumSequenceEntries {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] get;
        }
        /// <summary>
        /// C# interfaces cannot declare indexed properties, so each native parameterized property
        /// appears as a get_ method and a set_ method with the same DispId. Late-bound callers
        /// reach both through that one DispId, and the property-get or property-put invoke flag
        /// tells them apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        int get_SequenceInfoCollExternalSourceReferenceByIndex([In] int iIndexVal);
        /// <summary>
        /// The index comes first and the new value last, which matches a COM property-put, where
        /// the new value is the final parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void set_SequenceInfoCollExternalSourceReferenceByIndex([In] int iIndexVal, [In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        double get_SequenceInfoCollSourceTimeByIndex([In] int iIndexVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void set_SequenceInfoCollSourceTimeByIndex([In] int iIndexVal, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        double get_SequenceInfoCollScaleValueByIndex([In] int iIndexVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void set_SequenceInfoCollScaleValueByIndex([In] int iIndexVal, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        double get_SequenceInfoCollOffsetValueByIndex([In] int iIndexVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void set_SequenceInfoCollOffsetValueByIndex([In] int iIndexVal, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        double get_SequenceInfoCollScale2ValueByIndex([In] int iIndexVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        void set_SequenceInfoCollScale2ValueByIndex([In] int iIndexVal, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        double get_SequenceInfoCollOffset2ValueByIndex([In] int iIndexVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        void set_SequenceInfoCollOffset2ValueByIndex([In] int iIndexVal, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        void AddSequenceEntry([In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        void DeleteSequenceEntry([In] int newVal);
        [DispId(24)]
        string ExternalResultFileString {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_SequenceInfoCollExternalSourceRefNameByIndex([In] int iIndexVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void set_SequenceInfoCollExternalSourceRefNameByIndex([In] int iIndexVal, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// The default of true is a C# optional-parameter value. The compiler inserts it at each
        /// call site that omits the argument, so the native side always receives an explicit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        void Clean([In] bool vbNotifyChange = true);
        /// <summary>
        /// The value crosses as a VARIANT, so the returned object is whatever boxed type the native
        /// VARIANT holds for that key. A direct cast to the wrong type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_SequenceInfoFor([In] Melmedex.Common.Interop.DSObjectsAuto._eSequenceInfo key, [In] int iIndexVal);
        /// <summary>
        /// The VARIANT type comes from the boxed object's runtime type: a boxed double becomes
        /// VT_R8 and a boxed int becomes VT_I4, so passing 1 and 1.0 send different VARIANT types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        void set_SequenceInfoFor([In] Melmedex.Common.Interop.DSObjectsAuto._eSequenceInfo key, [In] int iIndexVal, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
        [DispId(68)]
        int ActiveSequence {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(68)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(68)] [param: In] set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        double get_SequenceInfoCollAnalysisTimeByIndex([In] int iIndexVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void set_SequenceInfoCollAnalysisTimeByIndex([In] int iIndexVal, [In] double newVal);
        /// <summary>
        /// get_UnitStringByDispid, get_UnitTypeByDispid and get_ParamNameByDispid take a DispId of
        /// this interface as a plain int. For example, passing 18 refers to SourceOrientation, the
        /// member that carries DispId 18.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);
        /// <summary>
        /// set_ColumnKey has no getter and, like several members below, no DispId attribute. C#
        /// calls still reach it through its vtable slot, so its position in the declaration order
        /// is what matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_ColumnKey([In] int column, [In] int key);
        bool VectorDisplay {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        double get_SequenceInfoCollSourceTimeStepByIndex([In] int iIndexVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void set_SequenceInfoCollSourceTimeStepByIndex([In] int iIndexVal, [In] double newVal);
        /// <summary>
        /// The argument is marshaled as IDispatch, so any COM-visible object, managed or native,
        /// can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        void HandleMigration([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        bool get_SequenceInfoCollActiveByIndex([In] int iIndexVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void set_SequenceInfoCollActiveByIndex([In] int iIndexVal, [In] bool newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        void AttachToAllBodies();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFile();
        [DispId(80)]
        bool ShowBodyWireframe {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(80)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(80)] [param: In] set;
        }
        [DispId(81)]
        object Images {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(81)] [return: MarshalAs(UnmanagedType.IDispatch)] get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// Only the get_ half exists, so this parameterized value can be read through this
        /// interface but not written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        bool get_IsAttachedToReference([In] uint faceRefId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddMappingValidation();
        /// <summary>
        /// get_ActiveAtLoadStep and set_ActiveAtLoadStep form one parameterized property keyed by
        /// an unsigned step number. Unlike the sequence accessors, they carry no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_ActiveAtLoadStep([In] uint stepNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_ActiveAtLoadStep([In] uint stepNumber, [In] bool bActive);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(86)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CreateTabbedFile([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        [DispId(87)]
        Melmedex.Common.Interop.DSObjectTypes.DSShellFaceEnum ShellFaceEnum {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(87)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(87)] [param: In] set;
        }
        [DispId(88)]
        double ShellThicknessFactor {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(88)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(88)] [param: In] set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        int get_UnitTypeByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        [DispId(91)]
        bool OverrideConstraints {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(91)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(91)] [param: In] set;
        }
        /// <summary>
        /// Tags are reached by unsigned index through get_Tag and set_Tag, next to TagCount, and by
        /// value through AddTag, RemoveTag and get_IsTagInUse. This group's DispIds sit in a 10000
        /// range, apart from the other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(10002)]
        uint TagCount {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10002)] get;
        }
        [DispId(92)]
        Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadDisplayDataType DisplayDataType {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(92)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(92)] [param: In] set;
        }
        /// <summary>
        /// This is a method returning bool, not a property, so late-bound callers invoke it with
        /// the method flag instead of reading it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        bool ShowVariableLoadToolbar();
        [DispId(94)]
        int DisplayDataConversionType {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(94)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(94)] [param: In] set;
        }
        [DispId(95)]
        bool DisplayRealImaginaryDataType {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(95)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(95)] [param: In] set;
        }
        /// <summary>
        /// The argument is an interface pointer to a string collection, not a string array, so
        /// callers must build that collection object before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateLegendMinMaxData([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl variables);
        [DispId(96)]
        Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadDisplayComponentType DisplayComponentType {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(96)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(96)] [param: In] set;
        }
        [DispId(99)]
        Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadSubType ExternalLoadSubType {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(99)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(99)] [param: In] set;
        }
        [DispId(100)]
        Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadSteppingType ExternalLoadSteppingType {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(100)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(100)] [param: In] set;
        }
        [DispId(46)]
        Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadScopingType ExternalLoadScopingType {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(46)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(46)] [param: In] set;
        }
        [DispId(102)]
        bool ExternalLoadIncludePartialElement {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] [param: In] set;
        }
        [DispId(69)]
        Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadDefineActiveSequenceBy DefineActiveSequenceBy {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(69)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(69)] [param: In] set;
        }
        [DispId(111)]
        double ActiveSequenceByValue {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(111)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(111)] [param: In] set;
        }
        [DispId(101)]
        int GeometrySelectionFilter {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] [param: In] set;
        }
        [DispId(47)]
        bool IsSubmodelingAnalysis {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(47)] get;
        }
        [DispId(48)]
        int SubmodelingKey {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(48)] get;
        }
        /// <summary>
        /// This sets one key across several indices in one call, taking the indices as an
        /// unsigned-int collection and the values as a VARIANT collection. It has no get_
        /// counterpart, so reading uses get_SequenceInfoFor one index at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        void set_SequenceInfoForIndices([In] Melmedex.Common.Interop.DSObjectsAuto._eSequenceInfo key, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piIndicesColl, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl piNewVals);
        [DispId(104)]
        int DisplayMaterialField {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)] [param: In] set;
        }
        /// <summary>
        /// This size and the item getter and setter below carry no DispIds. A group index plus an
        /// item-selector enum address one VARIANT value, which is read or written as a boxed
        /// object.
        /// </summary>
        int ExternalFileSequenceViaInfoSize {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_ExternalFileSequenceViaInfoItem([In] int viaGrpIdx, [In] Melmedex.Common.Interop.DSObjectsAuto._eViaInfoItem eItem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_ExternalFileSequenceViaInfoItem([In] int viaGrpIdx, [In] Melmedex.Common.Interop.DSObjectsAuto._eViaInfoItem eItem, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SyncAnalysisTimes();
        /// <summary>
        /// HarmLoadStepNumber is read-only, and get_HarmLoadStepRpmAtIndex reads a double by signed
        /// index. Neither has a setter.
        /// </summary>
        int HarmLoadStepNumber {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_HarmLoadStepRpmAtIndex([In] int iIndexVal);
        int LoadApplication {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }
        int MaxLayer {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }
        [DispId(105)]
        bool HasFluidFlow {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(105)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(105)] [param: In] set;
        }
        [DispId(106)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType FluidFlowBodyScopingDefineBy {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(106)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(106)] [param: In] set;
        }
        /// <summary>
        /// This is write-only like GeometrySelection above, with its own DispId of 107.
        /// </summary>
        [DispId(107)]
        object FluidFlowBodyGeometrySelection {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set;
        }
        [DispId(108)]
        int FluidFlowBodyNamedSelection {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)] [param: In] set;
        }
        [DispId(109)]
        bool IsOnGeneralAxisymmetricBody {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)] get;
        }
        uint PrirezaSurfaces {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }
        uint PrirezaVolumes {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }
        [DispId(110)]
        Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadApplicationType ExternalLoadApplicationType {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(110)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(110)] [param: In] set;
        }
        /// <summary>
        /// SupportsConvergence is declared as a method with no DispId, so it is invoked rather than
        /// read as a property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool SupportsConvergence();
        [DispId(112)]
        bool DisplayConnectionLines {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(112)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(112)] [param: In] set;
        }
        [DispId(113)]
        Melmedex.Common.Interop.DSObjectTypes.DSLoadedAreaType ExternalLoadLoadedAreaType {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(113)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(113)] [param: In] set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetViaPlatingMaterial([In, MarshalAs(UnmanagedType.BStr)] string bsVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetViaFillMaterial([In, MarshalAs(UnmanagedType.BStr)] string bsVal);
        /// <summary>
        /// MappingSettings returns an untyped IDispatch and has no DispId. Callers cast it to a
        /// concrete interface before use.
        /// </summary>
        object MappingSettings {
            [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;
        }
        [DispId(114)]
        Melmedex.Common.Interop.DSObjectTypes.LoadAppliedByType ExternalLoadAppliedBy {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(114)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(114)] [param: In] set;
        }
        [DispId(115)]
        int SharedRefBody {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(115)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(115)] [param: In] set;
        }
        [DispId(117)]
        Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadDisplacementType ExternalLoadDisplacementType {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(117)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(117)] [param: In] set;
        }
        [DispId(118)]
        bool ExternalLoadApplyToInitialMesh {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(118)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(118)] [param: In] set;
        }
    }
}
