/*
 * Wraps a COM coclass so managed code can create it with new and use it through
 * IDSHarmonicToolAuto. Every member is extern. The runtime supplies the bodies and forwards each
 * call to the underlying COM object, marshalling strings as BSTR and returned objects as IDispatch
 * references. The DispId attributes give the dispatch identifiers that late-bound callers use, so
 * these values, not the order of the declarations, tie each member to the COM side. The class
 * holds no managed state; every value read or written lives in the COM object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.InteropServices;

    using IntPtr = System.IntPtr;

    /// <summary>
    /// The Guid is the class identifier used when the object is created. ClassInterfaceType.None
    /// means no class interface is generated, so the members are reached through the implemented
    /// interface.
    /// </summary>
    [ComImport, Guid("C660D03B-A3E4-4210-8571-E9F863BF8859"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _DSHarmonicToolAutoClass : IDSHarmonicToolAuto
    {
        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        public virtual extern int ID { get; }
        [DispId(3)]
        public virtual extern int Class { get; }
        [DispId(4)]
        public virtual extern object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        public virtual extern object Children { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(6)]
        public virtual extern object Parameters { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { get; }
        [DispId(8)]
        public virtual extern object ParameterSet { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The double, int and enum properties below need no MarshalAs because they cross as plain
        /// values. Each setter marks its value [In], so it is only passed into the COM object.
        /// </summary>
        [DispId(0xA)]
        public virtual extern double ForcingFrequencyMin { get; [param: In] set; }
        [DispId(0xB)]
        public virtual extern double ForcingFrequencyMax { get; [param: In] set; }
        [DispId(0xC)]
        public virtual extern int SolutionIntervals { get; [param: In] set; }
        [DispId(0x1D)]
        public virtual extern int SolutionIntervalsWithClustering { get; [param: In] set; }
        [DispId(0x12)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSHarmonicMethod SolutionMethod { get; [param: In] set; }
        /// <summary>
        /// In COM interop a bool without MarshalAs is marshalled as VARIANT_BOOL, which applies to
        /// ClusterResults and StepLoading.
        /// </summary>
        [DispId(0xD)]
        public virtual extern bool ClusterResults { get; [param: In] set; }
        [DispId(0xE)]
        public virtual extern double ConstantDampingValue { get; [param: In] set; }
        [DispId(0xF)]
        public virtual extern bool StepLoading { get; [param: In] set; }
        [DispId(0x19)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSBetaDampingType BetaDampingDefineBy { get; [param: In] set; }
        [DispId(0x1B)]
        public virtual extern double BetaDampingFrequency { get; [param: In] set; }
        [DispId(0x1C)]
        public virtual extern double BetaDampingMeasure { get; [param: In] set; }
        [DispId(0x1A)]
        public virtual extern double BetaDampingBeta { get; [param: In] set; }
        [DispId(0x1E)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSModalFrequencyRangeType UseModalFrequencyRangeType { get; [param: In] set; }
        [DispId(0x1F)]
        public virtual extern double UseModalFrequencyRangeMinValue { get; [param: In] set; }
        [DispId(0x20)]
        public virtual extern double UseModalFrequencyRangeMaxValue { get; [param: In] set; }

        /// <summary>
        /// AddResult, AddResultChart, AddImage, AddFigure and AddComment each return an IDispatch
        /// object. AddResultChart takes the same selection manager and unsigned resType as
        /// AddResult, plus an int responseType.
        /// </summary>
        [DispId(0x11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);
        [DispId(0x18)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResultChart([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType, [In] int responseType);
        [DispId(0x22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// The three ByDispid lookups take a dispatch identifier as a plain int, so a caller can
        /// pass the DispId of a property of this class, for example 0xA for ForcingFrequencyMin.
        /// </summary>
        [DispId(0x23)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);
        [DispId(0x24)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);
        [DispId(0x25)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        [DispId(0x13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [DispId(0x10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716, which makes them the get and put halves of one
        /// indexed Tag property addressed by a uint index.
        /// </summary>
        [DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [DispId(0x2716)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2713)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2714)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// TagCount is unsigned, matching the uint index taken by get_Tag and set_Tag.
        /// </summary>
        [DispId(0x2712)]
        public virtual extern uint TagCount { get; }

        [DispId(0x14)]
        public virtual extern object Comments { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x15)]
        public virtual extern object Figures { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x21)]
        public virtual extern object Images { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x16)]
        public virtual extern object Results { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x17)]
        public virtual extern object ResultCharts { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
