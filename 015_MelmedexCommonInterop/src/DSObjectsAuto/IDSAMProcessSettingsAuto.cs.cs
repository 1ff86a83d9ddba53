/*
 * Declares a dual COM interface over a native settings object, so each member can be reached
 * early-bound through a vtable slot fixed by declaration order, or late-bound through IDispatch by
 * its DispId. Most members are get/set pairs for double, uint, bool or enum parameters, while ID,
 * Class, State and TagCount are read-only. Tags are edited by text or by index, and the ByDispid
 * methods take the same numbering the members carry to return a unit type, unit string or
 * parameter name. No member uses PreserveSig, so a failing HRESULT from the native object becomes
 * an exception and the declared return value is the method's retval.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [ComImport]
    [Guid("cd32a5c4-7990-4f6e-a6f6-8e651e4d6c06")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSAMProcessSettingsAuto
    {
        /// <summary>
        /// With BSTR marshaling, the setter hands the native side a newly allocated BSTR that the
        /// marshaler frees after the call, and the getter builds a managed string from the returned
        /// BSTR and then frees it.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID, Class and State have only getters, so code that assigns them does not compile; only
        /// the native object sets their values.
        /// </summary>
        [DispId(2)]
        int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Parent and Children are typed as object but marshaled as IDispatch, so callers cast to a
        /// known interface or call late-bound; a cast throws InvalidCastException when the COM
        /// object rejects QueryInterface for that interface.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// DispId 6 is skipped before State and 8 through 11 after it; gaps are allowed, and only
        /// the declared numbers reach these members through IDispatch.
        /// </summary>
        [DispId(7)]
        eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 as the get and put halves of one indexed
        /// property, so a late-bound caller sees a single Tag member taking an index. The index is
        /// uint, so an unchecked cast of -1 from int arrives as 4294967295 instead of being
        /// rejected here.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse work on the tag text rather than an index; the
        /// native object handles duplicate or absent tags, and any failure HRESULT it returns is
        /// thrown as an exception.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// TagCount has no setter; the tag list changes only through AddTag, RemoveTag and set_Tag.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// From PreheatTemp on, DispIds 12 through 34 follow the declaration order, and each
        /// property's getter and setter share one DispId; the setter's In attribute only marks the
        /// single value as passed into the call.
        /// </summary>
        [DispId(12)]
        double PreheatTemp
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The Build and Cool groups share one layout: gas temperature, gas convection coefficient,
        /// powder temperature, powder convection coefficient and, for powder only, a knockdown
        /// factor. Cool uses DispIds 18 to 22 against Build's 13 to 17, so
        /// CoolPowderKnockdownFactor at 22 is BuildPowderKnockdownFactor's 17 plus 5.
        /// </summary>
        [DispId(13)]
        double BuildGasTemperature
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(13)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(14)]
        double BuildGasConvectionCoefficient
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(14)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(15)]
        double BuildPowderTemperature
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(15)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(16)]
        double BuildPowderConvectionCoefficient
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(16)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(17)]
        double BuildPowderKnockdownFactor
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(17)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(18)]
        double CoolGasTemperature
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(18)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(19)]
        double CoolGasConvectionCoefficient
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(19)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(20)]
        double CoolPowderTemperature
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(20)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(21)]
        double CoolPowderConvectionCoefficient
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(21)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(22)]
        double CoolPowderKnockdownFactor
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(22)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DepositionThickness, HatchSpacing and ScanSpeed are plain doubles with no unit in their
        /// signatures; the ByDispid methods, given 23, 24 or 25, are this interface's way of asking
        /// for unit and name.
        /// </summary>
        [DispId(23)]
        double DepositionThickness
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(23)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(24)]
        double HatchSpacing
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(24)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(25)]
        double ScanSpeed
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(25)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(26)]
        double DwellTime
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(26)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(27)]
        double DwellTimeMultiple
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(27)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Being uint, the count cannot be given a negative value without an explicit cast, and the
        /// setter passes it as a 32-bit unsigned integer.
        /// </summary>
        [DispId(28)]
        uint NumberOfHeatSources
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(28)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// CooldownDuration uses the enum DSAMProcessSettingsType, the same type as
        /// BuildGasPowderTempType and CoolGasPowderTempType, while CooldownTime is a separate
        /// double with its own DispId.
        /// </summary>
        [DispId(29)]
        DSAMProcessSettingsType CooldownDuration
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(29)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(30)]
        double CooldownTime
        {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(30)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(31)]
        DSAMProcessSettingsType BuildGasPowderTempType
        {
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(31)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(32)]
        DSAMProcessSettingsType CoolGasPowderTempType
        {
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(32)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(33)]
        double RoomTemperature
        {
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(33)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(34)]
        DSAMProcessType ProcessType
        {
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(34)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Takes an int named dispid, the numbering the members here carry (PreheatTemp is 12,
        /// ScanSpeed 25), and returns an int unit type; get_UnitStringByDispid and
        /// get_ParamNameByDispid take the same argument and return text as BSTR.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([In] int dispid);
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// SaveXML and LoadXML pass the url as a BSTR and return nothing, so the caller learns that
        /// a target could not be read or written only from the exception raised by a failing
        /// HRESULT.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveXML([In][MarshalAs(UnmanagedType.BStr)] string url);
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadXML([In][MarshalAs(UnmanagedType.BStr)] string url);
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetDefaults();
        /// <summary>
        /// AddComment, AddFigure and AddImage each return an object marshaled as IDispatch, as do
        /// the Comments, Figures and Images getters at DispIds 44 to 46, so every one of them needs
        /// a cast or late binding.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        [DispId(44)]
        object Comments
        {
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(45)]
        object Figures
        {
            [DispId(45)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(46)]
        object Images
        {
            [DispId(46)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(47)]
        DSAMLayerHeightType LayerHeightType
        {
            [DispId(47)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(47)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(48)]
        double LayerHeightValue
        {
            [DispId(48)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(48)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(49)]
        bool InherentStrain
        {
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(49)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// InherentStrainDefinition has DispId 54 but is declared before StrainScalingFactor at 50;
        /// its vtable slot comes from this position, so sorting members by DispId would shift the
        /// slots of 50 to 53 and send early-bound calls to the wrong native methods.
        /// </summary>
        [DispId(54)]
        DSAMInherentStrainDefinition InherentStrainDefinition
        {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(54)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// StrainScalingFactor and the X, Y and Z factors hold DispIds 50 to 53 in declaration
        /// order.
        /// </summary>
        [DispId(50)]
        double StrainScalingFactor
        {
            [DispId(50)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(50)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(51)]
        double StrainScalingFactorX
        {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(51)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(52)]
        double StrainScalingFactorY
        {
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(52)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(53)]
        double StrainScalingFactorZ
        {
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(53)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// ThermalStrainScalingFactor takes DispId 55, the number after the 54 that
        /// InherentStrainDefinition already holds.
        /// </summary>
        [DispId(55)]
        double ThermalStrainScalingFactor
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(55)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
