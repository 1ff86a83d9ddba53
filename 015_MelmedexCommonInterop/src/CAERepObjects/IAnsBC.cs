/*
 * Declares a managed binding for a dual COM interface, so .NET code can call an existing COM
 * object either through its vtable or through IDispatch using the listed dispatch ids. Nothing
 * here runs on its own. The runtime marshaler converts each argument and result as the attributes
 * say: strings become BSTRs, object parameters become IUnknown or IDispatch pointers, and fixed
 * double arrays become C arrays. Many settings come as get_/set_ method pairs that share one
 * dispatch id and take an AnsBCLVType selector, standing in for indexed COM properties that C#
 * cannot declare. Member order matters because it fixes the vtable slots the runtime calls.
 */
using System;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.CAERepObjects;
using Melmedex.Common.Interop.ValteFen;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.CAERepObjects
{
    /// <summary>
    /// ComImport means a COM object implements this type, so casting a runtime callable wrapper to
    /// it issues QueryInterface for this GUID. Because the interface is dual, the declaration order
    /// below, after the IDispatch methods, is the vtable layout. Inserting, removing or reordering
    /// a member shifts every later slot and calls the wrong native function. PreserveSig is not
    /// set, so a failing HRESULT from any call surfaces as a managed exception.
    /// </summary>
    [ComImport, Guid("a03c69f9-de32-4826-8c53-34ef9e4ac165"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsBC
    {

        /// <summary>
        /// The stream is passed as a plain IUnknown pointer, so the parameter is typed object and
        /// any COM-visible object can be supplied; Resume below takes the same form.
        /// </summary>
        [DispId(1)]
        void Save([In, MarshalAs(UnmanagedType.IUnknown)] object piStream);

        [DispId(2)]
        void Resume([In, MarshalAs(UnmanagedType.IUnknown)] object piStream);

        /// <summary>
        /// Interface marshaling passes the pointer for this interface taken from the argument, so
        /// the argument must be a COM object or a managed object that exposes IAnsBC.
        /// </summary>
        [DispId(3)]
        void Copy([In, MarshalAs(UnmanagedType.Interface)] IAnsBC pDisp);

        /// <summary>
        /// Property accessors take vtable slots in the order written, getter before setter, so this
        /// order must stay as it is here and in every read-write property below.
        /// </summary>
        [DispId(4)]
        AnsBCType Type
        {
            [DispId(4)]
            get;
            [DispId(4)]
            [param: In]
            set;
        }

        /// <summary>
        /// Load variation objects travel as IDispatch, so callers get an untyped object back and
        /// must cast it or call it late bound.
        /// </summary>
        [DispId(5)]
        void AddLoadVariation([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] AnsBCLVType bcLVType);

        [DispId(6)]
        void RemoveLoadVariation([In] AnsBCLVType bcLVType);

        /// <summary>
        /// get_ and set_ with the same DispId 7 form one indexed property for late-bound callers,
        /// who tell them apart by the invoke flags, while early-bound callers reach two separate
        /// vtable slots.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_LoadVariation([In] AnsBCLVType bcLVType);

        [DispId(7)]
        void set_LoadVariation([In] AnsBCLVType bcLVType, [In, MarshalAs(UnmanagedType.IDispatch)] object pLoadVariationDisp);

        /// <summary>
        /// The value is addressed by the selector, a variation variable type, a data index and a
        /// unit system, all passed by value, so the returned double is the only output.
        /// </summary>
        [DispId(8)]
        double get_Value([In] AnsBCLVType bcLVType, [In] uint variationVariableType, [In] int dataIndex, [In] uint unitSystem);

        [DispId(8)]
        void set_Value([In] AnsBCLVType bcLVType, [In] uint variationVariableType, [In] int dataIndex, [In] uint unitSystem, [In] double dValue);

        [DispId(9)]
        uint get_DataLength([In] AnsBCLVType bcLVType);

        [DispId(9)]
        void set_DataLength([In] AnsBCLVType bcLVType, [In] uint ulVal);

        /// <summary>
        /// rowIndex and unitSystem choose one row and the units it is reported in; the row comes
        /// back as an IDispatch object, and set_VariationData takes the same shape back.
        /// </summary>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_VariationData([In] AnsBCLVType bcLVType, [In] int rowIndex, [In] uint unitSystem);

        [DispId(10)]
        void set_VariationData([In] AnsBCLVType bcLVType, [In] int rowIndex, [In] uint unitSystem, [In, MarshalAs(UnmanagedType.IDispatch)] object iDoubles);

        /// <summary>
        /// NumVariations has only a getter, so it takes a single vtable slot.
        /// </summary>
        [DispId(11)]
        uint NumVariations
        {
            [DispId(11)]
            get;
        }

        [DispId(12)]
        void AddField([In] AnsBCLVType bcLVType, [In] uint variationVariableType, [In] bool vbIsDependent, [In] bool vbCanBeVariation);

        [DispId(13)]
        void RemoveField([In] AnsBCLVType bcLVType, [In] uint variationVariableType);

        [DispId(14)]
        void RemoveDataPoints([In] AnsBCLVType bcLVType, [In] int startIndex, [In] int endIndex);

        [DispId(15)]
        void AddDataPoint([In] AnsBCLVType bcLVType, [In, MarshalAs(UnmanagedType.IDispatch)] object iDoubleDisp, [In] uint unitSystem);

        /// <summary>
        /// The connection list comes back as an interface pointer that the runtime wraps already
        /// typed as IAnsConnectionList, so callers need no cast.
        /// </summary>
        [DispId(16)]
        IAnsConnectionList Connections
        {
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// This and get_LVBCType take a plain int index instead of the AnsBCLVType selector; one
        /// returns a uint, the other the enum.
        /// </summary>
        [DispId(17)]
        uint get_LoadVariationType([In] int vIndex);

        [DispId(18)]
        void InsertDataPoint([In] AnsBCLVType bcLVType, [In] int rowIndexToAddBefore, [In] uint unitSystem, [In, MarshalAs(UnmanagedType.IDispatch)] object iDoubles);

        [DispId(19)]
        AnsBCVariationType VariationType
        {
            [DispId(19)]
            get;
            [DispId(19)]
            [param: In]
            set;
        }

        [DispId(20)]
        AnsBCLVType get_LVBCType([In] int vIndex);

        /// <summary>
        /// The uint lvType and the AnsBCLVType are separate arguments, and the list wrapper crosses
        /// as a COM interface pointer.
        /// </summary>
        [DispId(21)]
        void CreateLoadVariation([In] uint lvType, [In] AnsBCLVType bclvType, [In, MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper variableList);

        /// <summary>
        /// Each vector crosses as a pointer to a C array of doubles, and SizeConst = 3 declares its
        /// length as three, so callers pass three values.
        /// </summary>
        [DispId(22)]
        void SetCoordSystemOrigin([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dOrigin, [In] int unitSystemForOrigin);

        [DispId(23)]
        void OrientCoordSystemUsingDirectionVectors([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dPrimaryDirection, [In] uint primaryDirectionType, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dSecondaryDirection, [In] uint secondaryDirectionType);

        [DispId(24)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetTransformedLoadVariation([In] AnsBCLVType bcLVType, [In] bool isGlobal);

        [DispId(25)]
        DSLoadBehavior Behavior
        {
            [DispId(25)]
            get;
            [DispId(25)]
            [param: In]
            set;
        }

        [DispId(26)]
        DSShellFaceEnum ShellFaceSelection
        {
            [DispId(26)]
            get;
            [DispId(26)]
            [param: In]
            set;
        }

        /// <summary>
        /// A returned C array carries no length of its own, so SizeConst = 3 is what lets the
        /// marshaler build a three-element managed array from it; GetCoordSystemVector and
        /// GetCoordSystemEulerAngles rely on the same rule.
        /// </summary>
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]
        double[] GetCoordSystemOrigin([In] int unitSystemForOrigin);

        [DispId(28)]
        [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]
        double[] GetCoordSystemVector([In] uint vectorToGet);

        /// <summary>
        /// Every bool on this interface is marshaled as VARIANT_BOOL, the default for COM interface
        /// methods, and converted to true or false.
        /// </summary>
        [DispId(29)]
        bool get_ActiveAtLoadStep([In] uint stepNumber);

        [DispId(29)]
        void set_ActiveAtLoadStep([In] uint stepNumber, [In] bool bActive);

        [DispId(30)]
        uint NumLoadSteps
        {
            [DispId(30)]
            get;
            [DispId(30)]
            [param: In]
            set;
        }

        [DispId(31)]
        void InsertLoadStep([In] uint stepNumberToInsertBefore);

        [DispId(32)]
        void RemoveLoadStep([In] uint stepNumberToRemove);

        [DispId(33)]
        bool get_ComponentActiveAtLoadStep([In] AnsBCLVType bcLVType, [In] uint stepNumber);

        [DispId(33)]
        void set_ComponentActiveAtLoadStep([In] AnsBCLVType bcLVType, [In] uint stepNumber, [In] bool bActive);

        [DispId(34)]
        [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]
        double[] GetCoordSystemEulerAngles();

        /// <summary>
        /// SetCoordSystemType passes eSystemType by value, while GetCoordSystemType uses ref, so
        /// the caller supplies a uint variable and reads the type from it after the call.
        /// </summary>
        [DispId(35)]
        void SetCoordSystemType(uint eSystemType);

        [DispId(36)]
        void GetCoordSystemType(ref uint eSystemType);

        [DispId(37)]
        AnsBCDataViewType get_DataViewType([In] AnsBCLVType bcLVType);

        [DispId(37)]
        void set_DataViewType([In] AnsBCLVType bcLVType, [In] AnsBCDataViewType pVal);

        [DispId(38)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DependentUnitString([In] AnsBCLVType bcLVType, [In] uint unitSystem);

        [DispId(39)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_VariationName([In] AnsBCLVType bcLVType);

        /// <summary>
        /// IsUsedBy has no getter, so the string can be sent as a BSTR but never read back through
        /// this interface.
        /// </summary>
        [DispId(40)]
        string IsUsedBy
        {
            [DispId(40)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(41)]
        string Caption
        {
            [DispId(41)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(41)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Both accessors convert between .NET strings and BSTRs, and a null string passes as a
        /// null BSTR.
        /// </summary>
        [DispId(42)]
        string AnsScopingId
        {
            [DispId(42)]
            [return: MarshalAs(UnmanagedType.BStr)]            
            get;
            [DispId(42)]            
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(43)]
        string RemotePointId
        {
            [DispId(43)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(43)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }        

        [DispId(44)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CoordinateSystemId([In] AnsBCCSType csType);

        [DispId(44)]
        void set_CoordinateSystemId([In] AnsBCCSType csType, [In, MarshalAs(UnmanagedType.BStr)] string bsId);

        /// <summary>
        /// The int subset picks which scoping id this get/set pair reads or writes.
        /// </summary>
        [DispId(47)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_AnsScopingIdBySubset([In] int subset);

        [DispId(47)]
        void set_AnsScopingIdBySubset([In] int subset, [In, MarshalAs(UnmanagedType.BStr)] string bsId);

        /// <summary>
        /// SysInt returns a raw native-sized pointer with no conversion, so the marshaler neither
        /// copies nor frees anything it points to.
        /// </summary>
        [DispId(48)]
        IntPtr AllAnsScopingIds
        {
            [DispId(48)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            get;
        }

        [DispId(49)]
        DSInstantBurnEnum InstantBurnSelection
        {
            [DispId(49)]
            get;
            [DispId(49)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 50 has only a put_ method, so it acts as a write-only setting that takes a count,
        /// a double and a kEDDataType together.
        /// </summary>
        [DispId(50)]
        void put_NumLoadStepsWithValue([In] AnsBCLVType bcLVType, [In] uint numberOfPoints, [In] double newValue, [In] kEDDataType eDataType);

        [DispId(51)]
        bool ValueExists([In] AnsBCLVType bcLVType, [In] uint variableType, [In] double _value, [In] uint unitSystem);

        [DispId(52)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetTransformedLoadVariationFrequencyBased([In] AnsBCLVType bcLVType, [In] bool isGlobal);

        [DispId(53)]
        DSLoadRealImaginaryType LoadRealImgSetting
        {
            [DispId(53)]
            get;
            [DispId(53)]
            [param: In]
            set;
        }


        /// <summary>
        /// Unlike GetTransformedLoadVariation, this variant first takes a DefineByType; both return
        /// an IDispatch object chosen by the selector and the isGlobal flag.
        /// </summary>
        [DispId(54)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetTransformedLoadVariationFromComplexHarmonic([In] DefineByType defineBy, [In] AnsBCLVType bcLVType, [In] bool isGlobal);

        [DispId(55)]
        void CreateLoadVariationForMigration([In] uint lvType, [In] AnsBCLVType bclvType, [In, MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper variableList, [In] DefineByType defineBy);

        /// <summary>
        /// This returns one double rather than a variation object, and its unitSystem is an int
        /// where most members here take a uint.
        /// </summary>
        [DispId(56)]
        double GetTransformedLoadVariationValueAtStep([In] AnsBCLVType bcLVType, [In] uint step, [In] int unitSystem, [In] bool vbToGlobal);

        /// <summary>
        /// These two queries take no arguments and return a VARIANT_BOOL converted to bool.
        /// </summary>
        [DispId(57)]
        bool GetAllowLoadDataSendByConstant();

        [DispId(58)]
        bool GetIsCoordinateSystemAlignedToIdentity();

        /// <summary>
        /// The enum-typed Selection properties from here to the end follow the same
        /// getter-then-setter pattern, each under its own dispatch id.
        /// </summary>
        [DispId(59)]
        DSBeamSolutionTypeEnum BeamSolutionTypeSelection
        {
            [DispId(59)]
            get;
            [DispId(59)]
            [param: In]
            set;
        }

        [DispId(60)]
        DSShellBWCWarpCorrectionEnum ShellBWCWarpCorrectionSelection
        {
            [DispId(60)]
            get;
            [DispId(60)]
            [param: In]
            set;
        }

        [DispId(61)]
        DSShellThicknessUpdateEnum ShellThicknessUpdateSelection
        {
            [DispId(61)]
            get;
            [DispId(61)]
            [param: In]
            set;
        }

        [DispId(62)]
        DSShellInertiaUpdateEnum ShellInertiaUpdateSelection
        {
            [DispId(62)]
            get;
            [DispId(62)]
            [param: In]
            set;
        }

        [DispId(63)]
        DSTetIntegrationTypeEnum TetIntegrationTypeSelection
        {
            [DispId(63)]
            get;
            [DispId(63)]
            [param: In]
            set;
        }

        [DispId(64)]
        DSHexIntegrationTypeEnum HexIntegrationTypeSelection
        {
            [DispId(64)]
            get;
            [DispId(64)]
            [param: In]
            set;
        }

        [DispId(65)]
        DSHourglassDampingTypeEnum HourglassDampingTypeSelection
        {
            [DispId(65)]
            get;
            [DispId(65)]
            [param: In]
            set;
        }

        [DispId(66)]
        DSArtificialViscosityForShellsEnum ArtificialViscosityForShellsSelection
        {
            [DispId(66)]
            get;
            [DispId(66)]
            [param: In]
            set;
        }

        /// <summary>
        /// This takes only the selector and a bool flag and returns a single double.
        /// </summary>
        [DispId(67)]
        double GetComponentsContributionValueAtStep([In] AnsBCLVType bcLVType, [In] bool vbIsLoadConstant);

        /// <summary>
        /// Being last, this property holds the final vtable slot, so members appended after it
        /// leave every earlier slot unchanged.
        /// </summary>
        [DispId(68)]
        DSLimitBCDirectionEnum LimitBCDirectionSelection
        {
            [DispId(68)]
            get;
            [DispId(68)]
            [param: In]
            set;
        }


    }
}
