/*
 * Gives .NET code typed access to a COM document object through a dual interface, so calls can be
 * early-bound via the vtable or late-bound via IDispatch. Each member is an InternalCall stub: the
 * runtime forwards the call to the COM object, and any state lives behind that object rather than
 * in managed code. Strings cross as BSTRs and loosely typed values as VARIANTs. Child objects come
 * back as runtime callable wrappers, either as typed interfaces (such as the Get*Obj lookups keyed
 * by an int id) or as IDispatch objects surfaced as plain object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// The Guid is the interface IID used for QueryInterface. With ComImport and a dual interface,
    /// the runtime maps members to vtable slots in declaration order. Inserting, removing or
    /// reordering any accessor here would shift every later slot and send calls to the wrong COM
    /// function; the DispId values only steer late-bound callers.
    /// </summary>
    [Guid("afa652cb-9bef-4d6f-ad19-45726af64fc2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IFEDocument
    {
        /// <summary>
        /// The getter and setter share DispId 1, which is how COM pairs a property get with its
        /// put; an accessor that is declared keeps its own vtable slot.
        /// </summary>
        [DispId(1)]
        _eCaeEnvironment CaeEnviron
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-only: with no setter there is no put slot, so the next vtable entry is IsModified's
        /// getter.
        /// </summary>
        [DispId(2)]
        int DBRevision
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        [DispId(3)]
        bool IsModified
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }
        /// <summary>
        /// C# cannot declare a non-indexer property that takes an argument, so this COM property
        /// getter with a double parameter is declared as a plain method keeping the get_ prefix;
        /// the BSTR result arrives as a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        string get_FormatDoubleAsString([In] double dValue);

        /// <summary>
        /// Returns a typed wrapper around the COM model object; repeated reads are separate calls
        /// into the COM object.
        /// </summary>
        [DispId(5)]
        IFEModel Model
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// IDispatch marshaling hands back an untyped late-bound object; callers need dynamic,
        /// reflection or a cast to a known COM interface to use it.
        /// </summary>
        [DispId(6)]
        object ParameterSet
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(7)]
        object PreferenceMgr
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// DispId 8 is not used in this interface, so the DispIds jump from 7 to 9 here.
        /// </summary>
        [DispId(9)]
        string ReportText
        {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Set-only: nothing in this interface reads SignificantDigits back.
        /// </summary>
        [DispId(10)]
        int SignificantDigits
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }
        [DispId(11)]
        IFEModalSimulation Simulation
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [DispId(12)]
        object StringTable
        {
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void Clear();

        /// <summary>
        /// The second argument is marshaled as a VARIANT, so any value the interop layer can
        /// convert may be passed. The third argument crosses as a raw IUnknown pointer, with no
        /// specific interface type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void DoImport([In] [MarshalAs(UnmanagedType.BStr)] string bsProgId, [In] [MarshalAs(UnmanagedType.Struct)] object _var, [In] [MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);

        /// <summary>
        /// Takes the same argument shapes as DoImport: a BSTR, a VARIANT and an IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void DoExport([In] [MarshalAs(UnmanagedType.BStr)] string bsProgId, [In] [MarshalAs(UnmanagedType.Struct)] object _var, [In] [MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void ResetPercentage();
        /// <summary>
        /// Set-only unsigned value. A negative int must be converted before assignment, and an
        /// unchecked cast would wrap it to a large value.
        /// </summary>
        [DispId(17)]
        uint Progress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
        }
        /// <summary>
        /// Each Get*Obj method that follows takes an int id and returns a typed interface wrapper;
        /// how an id is resolved is left to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEBarProperties GetBarPropertiesObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEBeamProperties GetBeamPropertiesObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEComponent GetComponentObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEComposite GetCompositeObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEConstraint GetConstraintObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEConstraintEquation GetConstraintEquationObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEContactProperties GetContactPropertiesObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFECoordinateSystem GetCoordinateSystemObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEElementType GetElementTypeObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEForce GetForceObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEMassProperties GetMassPropertiesObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEMaterial GetMaterialObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEPressure GetPressureObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFERodProperties GetRodPropertiesObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFESpringProperties GetSpringPropertiesObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEThickness GetThicknessObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_MelmedexName([In, MarshalAs(UnmanagedType.BStr)] string bsNameIn);
        /// <summary>
        /// Marshaled as a VARIANT in both directions, so the getter may yield any boxed type and
        /// the setter accepts any value convertible to a VARIANT.
        /// </summary>
        [DispId(35)]
        object UnitSystem
        {
            [DispId(35)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(36)]
        IFEGeneralData GeneralData
        {
            [DispId(36)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Unlike GetComponentObj, this lookup takes a second int argument along with the id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEComponent GetComponentObjOfType([In] int lId, [In] int lType);
        /// <summary>
        /// Set-only BSTR property.
        /// </summary>
        [DispId(38)]
        string Status
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEBendProperties GetBendPropertiesObj([In] int lId);
        [DispId(40)]
        int BodyGrouping
        {
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEResult GetResultObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFETable GetTableObj([In] int lId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEPlot GetPlotObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFETimeHistory GetTimeHistoryObj([In] int lId);
        /// <summary>
        /// The setter and getter share DispId 45, forming the put/get pair of one COM property
        /// indexed by an enum. The setter is declared first and so takes the earlier vtable slot;
        /// swapping the two declarations would swap their slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        void set_UnitSystemFor([In] _eUnitSystemFor eUnitSystemFor, [In] int wbUnitSystemType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        int get_UnitSystemFor([In] _eUnitSystemFor eUnitSystemFor);
        /// <summary>
        /// Takes a BSTR path plus two VARIANT arguments, so arrays or other convertible values can
        /// be passed as the second and third arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        void UpdateResources([In] [MarshalAs(UnmanagedType.BStr)] string bsFilePathName, [In] [MarshalAs(UnmanagedType.Struct)] object MatNamesInSource, [In] [MarshalAs(UnmanagedType.Struct)] object MatNames);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        void SaveResources([In] [MarshalAs(UnmanagedType.BStr)] string bsFilePathName);
        /// <summary>
        /// Read-only BSTR.
        /// </summary>
        [DispId(48)]
        string PotentialDeletedObjectsDueToRefresh
        {
            [DispId(48)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(49)]
        string LengthUnit
        {
            [DispId(49)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        void SyncMaterials();
        [DispId(51)]
        string MaterialUnitSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Set-only enum property, with no getter in this interface.
        /// </summary>
        [DispId(52)]
        _eFECIDHandling IDHandling
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param: In]
            set;
        }
        /// <summary>
        /// OnProgress and OnStatus are read-only and both arrive as late-bound IDispatch objects.
        /// </summary>
        [DispId(53)]
        object OnProgress
        {
            [DispId(53)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(54)]
        object OnStatus
        {
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The collection type comes from another namespace in this library, so its IID must match
        /// the COM side as well.
        /// </summary>
        [DispId(55)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl ImportStatusMessages
        {
            [DispId(55)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        void SaveElementAttributes();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEJointProperties GetJointPropertiesObj([In] int lId);
        [DispId(58)]
        bool ProcessCoordinateSystems
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In]
            set;
        }
        [DispId(59)]
        string ExtMdlMatName
        {
            [DispId(59)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Last vtable slot of the interface, so any new member has to be appended after this one
        /// to leave existing slots unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        void AddImportStatusMessage([In] [MarshalAs(UnmanagedType.BStr)] string bsVal);
    }
}
