namespace Melmedex.Common.Interop.PMExporter
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Collections;
    using exportTypes = Melmedex.Common.Interop.exportTypes;
    using AnsCoreObjects = Melmedex.Common.Interop.AnsCoreObjects;
                
    /// <summary>
    /// Interface IEnumPCurves
    /// </summary>
    /// <example> This sample shows how to call the <see cref="IEnumPCurves.Next(uint, out IPCurve, out uint)"/> method.
    /// <code>
    /// 
    /// // Input parameters
    /// System.UInt32 ulNum = 0;
    /// 
    /// // Output parameters
    /// IPCurve piNext = default;
    /// System.UInt32 pcFetched = 0;
    /// 
    /// // Invoking the method. 
    /// this.Next(ulNum, out piNext, out pcFetched);
    /// 
    /// </code>
    /// </example>
    /// <example> This sample shows how to call the <see cref="IEnumPCurves.Skip(uint)"/> method.
    /// <code>
    /// 
    /// // Input parameters
    /// System.UInt32 ulNum = 0;
    /// 
    /// // Invoking the method. 
    /// this.Skip(ulNum);
    /// 
    /// </code>
    /// </example>
    /// <example> This sample shows how to call the <see cref="IEnumPCurves.Reset"/> method.
    /// <code>
    /// // Invoking the method. 
    /// this.Reset();
    /// 
    /// </code>
    /// </example>
    /// <example> This sample shows how to call the <see cref="IEnumPCurves.Clone(out IEnumPCurves)"/> method.
    /// <code>
    /// 
    /// // Output parameters
    /// IEnumPCurves pEnum = default;
    /// 
    /// // Invoking the method. 
    /// this.Clone(out pEnum);
    /// 
    /// </code>
    /// </example>
    [ComImport]
    [Guid("7f78615c-9c82-4447-9ec6-34e9e0c50783")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumPCurves
    {
        /// <summary>Method ILEnumPCurves::Next</summary>
        /// <example> This example shows how to call the <see cref="IEnumPCurves.Next(uint, out IPCurve, out uint)"/> method.
        /// <code>
        /// 
        /// // Input parameters
        /// System.UInt32 ulNum = 0;
        /// 
        /// // Output parameters
        /// IPCurve piNext = default;
        /// System.UInt32 pcFetched = 0;
        /// 
        /// // Invoking the method. 
        /// this.Next(ulNum, out piNext, out pcFetched);
        /// 
        /// </code>
        /// </example>
        [DispId(1)]
        void Next([In] uint ulNum, [Out] [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.PMExporter.IPCurve piNext, [Out] out uint pcFetched);
                    
        /// <summary>Method ILEnumPCurves::Skip</summary>
        /// <example> This example shows how to call the <see cref="IEnumPCurves.Skip(uint)"/> method.
        /// <code>
        /// 
        /// // Input parameters
        /// System.UInt32 ulNum = 0;
        /// 
        /// // Invoking the method. 
        /// this.Skip(ulNum);
        /// 
        /// </code>
        /// </example>
        [DispId(2)]
        void Skip([In] uint ulNum);
                    
        /// <summary>Method ILEnumPCurves::Reset</summary>
        /// <example> This example shows how to call the <see cref="IEnumPCurves.Reset"/> method.
        /// <code>
        /// // Invoking the method. 
        /// this.Reset();
        /// 
        /// </code>
        /// </example>
        [DispId(3)]
        void Reset();
                    
        /// <summary>Method ILEnumPCurves::Clone</summary>
        /// <example> This example shows how to call the <see cref="IEnumPCurves.Clone(out IEnumPCurves)"/> method.
        /// <code>
        /// 
        /// // Output parameters
        /// IEnumPCurves pEnum = default;
        /// 
        /// // Invoking the method. 
        /// this.Clone(out pEnum);
        /// 
        /// </code>
        /// </example>
        [DispId(4)]
        void Clone([Out] [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.PMExporter.IEnumPCurves pEnum);
    }
                
    /// <summary>
    /// Interface IPCurve
    /// </summary>
    [ComImport]
    [Guid("7aa6f671-e6bd-4583-bd23-0838c5eb5790")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPCurve
    {
    
        /// <summary>
        /// DISPID_PCURVE_TRIMSETNUM -  
        /// </summary>
        [DispId(0x00000001)]
        int TrimSet { [DispId(0x00000001)] get; }
                    
        /// <summary>
        /// DISPID_PCURVE_LOOPINDEX -  
        /// </summary>
        [DispId(0x00000002)]
        int LoopIndex { [DispId(0x00000002)] get; }
                    
        /// <summary>
        /// DISPID_PCURVE_ID -  
        /// </summary>
        [DispId(0x00000003)]
        uint EdgeId { [DispId(0x00000003)] get; }
                    
        /// <summary>
        /// DISPID_PCURVE_SENSE -  
        /// </summary>
        [DispId(0x0000000B)]
        int Sense { [DispId(0x0000000B)] get; }
                    
        /// <summary>
        /// DISPID_PCURVE_DEGREE -  
        /// </summary>
        [DispId(0x0000000C)]
        int Degree { [DispId(0x0000000C)] get; }
                    
        /// <summary>
        /// DISPID_PCURVE_RATIONAL -  
        /// </summary>
        [DispId(0x0000000D)]
        int Rational { [DispId(0x0000000D)] get; }
                    
        /// <summary>
        /// DISPID_PCURVE_DIMENSION -  
        /// </summary>
        [DispId(0x0000000E)]
        int Dimension { [DispId(0x0000000E)] get; }
                    
        /// <summary>
        /// DISPID_PCURVE_CLOSED -  
        /// </summary>
        [DispId(0x0000000F)]
        int Closed { [DispId(0x0000000F)] get; }
                    
        /// <summary>
        /// DISPID_PCURVE_PERIODIC -  
        /// </summary>
        [DispId(0x00000010)]
        int Periodic { [DispId(0x00000010)] get; }
                    
        /// <summary>
        /// DISPID_PCURVE_KNOTS -  
        /// </summary>
        [DispId(0x00000015)]
        AnsCoreObjects.IAnsDoubleColl Knots { [DispId(0x00000015)] [return: MarshalAs(UnmanagedType.Interface)] get; }
                    
        /// <summary>
        /// DISPID_PCURVE_CTRLS -  
        /// </summary>
        [DispId(0x00000016)]
        AnsCoreObjects.IAnsDoubleColl Ctrls { [DispId(0x00000016)] [return: MarshalAs(UnmanagedType.Interface)] get; }
                    
        /// <summary>Method GetCurveData</summary>
        [DispId(31)]
        void GetCurveData([Out] out int iSet, [Out] out int iLoop, [Out] out uint eId, [Out] out int sense, [Out] out int deg, [Out] out int rat, [Out] out int dim, [Out] out int per, [Out] out int cls);
    }
                
    /// <summary>
    /// Interface IPCurveColl
    /// </summary>
    [ComImport]
    [Guid("4c608012-7075-45b0-ba16-26969d5b37ad")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPCurveColl : IEnumerable
    {
        #region Properties
    
        /// <summary>
        /// DISPID_COLL_COUNT -  
        /// </summary>
        [DispId(0x00000001)]
        uint Count { [DispId(0x00000001)] get; }
                    
        /// <summary>Method IPCurveColl::Add</summary>
        [DispId(0x00000002)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.PMExporter.IPCurve piPCurve);

        #endregion

        #region Methodes
    
        /// <summary>
        /// DISPID_VALUE -  
        /// Indexer that let you get item from its position into the collection.
        /// </summary>
        [DispId(0x00000000)]
        IPCurve this[[In] uint lNum] { [DispId(0x00000000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    
        /// <summary>
        /// DISPID_NEWENUM - Get the IEnumerator interface corresponding to actual collection.
        /// </summary>
        /// <returns> IEnumerator</returns>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        #endregion
    }
                
    /// <summary>
    /// Interface IPCurveCustom
    /// </summary>
    [ComImport]
    [Guid("990766e9-ffff-4ffe-a73f-23e04fd1e31d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCurveCustom
    {
        /// <summary>Method ILPCurveCustom::GetCtrlsAsArray</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(0x00000001)]
        void GetCtrlsAsArray([In] [Out] ref int ncSize, [Out] System.IntPtr pCtrls);
                    
        /// <summary>Method ILPCurveCustom::SetCtrls</summary>
        [DispId(0x00000002)]
        void SetCtrls([In] int ncSize, [In] ref double pCtrls);
                    
        /// <summary>Method ILPCurveCustom::GetKnotsAsArray</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(0x00000003)]
        void GetKnotsAsArray([In] [Out] ref int nKnots, [Out] System.IntPtr pUKnots);
                    
        /// <summary>Method ILPCurveCustom::SetKnots</summary>
        [DispId(0x00000004)]
        void SetKnots([In] int nKnots, [In] ref double pUKnots);
                    
        /// <summary>Method ILPCurveCustom::SetCurveData</summary>
        [DispId(0x00000005)]
        void SetCurveData([In] int iSet, [In] int iLoop, [In] uint eId, [In] int sense, [In] int deg, [In] int rat, [In] int dim, [In] int per, [In] int cls);
    }
    
    /// <summary>
    /// Interface ITrimmedSurface
    /// </summary>
    [ComImport]
    [Guid("82889a9f-83c4-4635-9d88-eb6e9dc48ab6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITrimmedSurface
    {
    
        /// <summary>
        /// DISPID_LOOPS -  
        /// </summary>
        [DispId(0x00000001)]
        int NLoops { [DispId(0x00000001)] [param: In] set;[DispId(0x00000001)]get; }
                    
        /// <summary>
        /// DISPID_PERIODIC -  
        /// </summary>
        [DispId(0x00000002)]
        int NSets { [DispId(0x00000002)] [param: In] set;[DispId(0x00000002)]get; }
                    
        /// <summary>
        /// DISPID_SENSE -  
        /// </summary>
        [DispId(0x00000003)]
        int Sense { [DispId(0x00000003)] [param: In] set;[DispId(0x00000003)]get; }
                    
        /// <summary>
        /// DISPID_SURFACE -  
        /// </summary>
        [DispId(0x0000000B)]
        object Surface { [DispId(0x0000000B)] [param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;[DispId(0x0000000B)][return: MarshalAs(UnmanagedType.IDispatch)]get; }
                    
        /// <summary>
        /// DISPID_TRIMCURVES -  
        /// </summary>
        [DispId(0x0000000C)]
        object TrimCurves { [DispId(0x0000000C)] [param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;[DispId(0x0000000C)][return: MarshalAs(UnmanagedType.IDispatch)]get; }
                    
        /// <summary>
        /// DISPID_BCURVES -  
        /// </summary>
        [DispId(0x0000000D)]
        object BCurves { [DispId(0x0000000D)] [param: In][param: MarshalAs(UnmanagedType.IDispatch)] set;[DispId(0x0000000D)][return: MarshalAs(UnmanagedType.IDispatch)]get; }
                    
    }

    /// <summary>CoClass _BCurveClass</summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("10bfa5f2-587d-4588-a2b4-a4a4ba045f65")]
    public class _BCurveClass : IBCurve
    {
        /// <summary>Property PMExporter.IBCurve._BCurveClass.eId</summary>
        [DispId(0x0000000A)]
        public virtual extern uint eId { [DispId(0x0000000A)] get; }
                    
        /// <summary>Property PMExporter.IBCurve._BCurveClass.Sense</summary>
        [DispId(0x0000000B)]
        public virtual extern int Sense { [DispId(0x0000000B)] get; }
                    
        /// <summary>Property PMExporter.IBCurve._BCurveClass.Type</summary>
        [DispId(0x0000000C)]
        public virtual extern Melmedex.Common.Interop.exportTypes.gType Type { [DispId(0x0000000C)] get; }
                    
        /// <summary>Property PMExporter.IBCurve._BCurveClass.IntegerData</summary>
        [DispId(0x00000015)]
        public virtual extern AnsCoreObjects.IAnsUINTColl IntegerData { [DispId(0x00000015)] [return: MarshalAs(UnmanagedType.Interface)] get; }
                    
        /// <summary>Property PMExporter.IBCurve._BCurveClass.DoubleData</summary>
        [DispId(0x00000016)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl DoubleData { [DispId(0x00000016)] [return: MarshalAs(UnmanagedType.Interface)] get; }
                    
    }
    
    /// <summary>CoClass _BCurveCollClass</summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2232d1ed-4a5c-416f-857b-58ea268e4b79")]
    public class _BCurveCollClass : IBCurveColl, IEnumerable
    {
        /// <summary>Indexer that let you get item from its position into the collection.</summary>
        [DispId(0x00000000)]
        public virtual extern IBCurve this[[In] uint lNum] { [DispId(0x00000000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
                    
        /// <summary>Property _BCurveCollClass.Count</summary>
        [DispId(0x00000001)]
        public virtual extern uint Count { [DispId(0x00000001)] get; }
                    
        /// <summary>Covariant mutator of a vector of pointers in PMExporter.IBCurveColl for class _BCurveCollClass</summary>
        /// <example> This sample shows how to call the <see cref="_BCurveCollClass.Add(IBCurve)"/> method.
        /// <code>
        /// 
        /// // Input parameters
        /// Melmedex.Common.Interop.PMExporter.IBCurve piPCurve = default;
        /// 
        /// // Invoking the method. 
        /// this.Add(piPCurve);
        /// 
        /// </code>
        /// </example>
        [DispId(0x00000002)]
        public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.PMExporter.IBCurve piPCurve);
                    
        /// <summary>
        /// DISPID_NEWENUM - Get the IEnumerator interface corresponding to the underlying collection.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
                    
    }

    /// <summary>CoClass _BSurfaceClass</summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("f914f5f3-77e9-4d14-ba0e-20fc4e327bd7")]
    public class _BSurfaceClass : IBSurface, IBSurfaceCustom
    {
        /// <summary>Property PMExporter.IBSurface._BSurfaceClass.Type</summary>
        [DispId(0x0000000C)]
        public virtual extern Melmedex.Common.Interop.exportTypes.gType Type { [DispId(0x0000000C)] [param: In]  set; [DispId(0x0000000C)] get; }
                    
        /// <summary>Property PMExporter.IBSurface._BSurfaceClass.IntegerData</summary>
        [DispId(0x00000015)]
        public virtual extern AnsCoreObjects.IAnsUINTColl IntegerData { [DispId(0x00000015)] [return: MarshalAs(UnmanagedType.Interface)] get; }
                    
        /// <summary>Property PMExporter.IBSurface._BSurfaceClass.DoubleData</summary>
        [DispId(0x00000016)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl DoubleData { [DispId(0x00000016)] [return: MarshalAs(UnmanagedType.Interface)] get; }
                    
        /// <summary>Method _BSurfaceClass.GetSurfaceType</summary>
        public virtual extern void GetSurfaceType([Out] out Melmedex.Common.Interop.exportTypes.gType sType);
                    
        /// <summary>Method _BSurfaceClass.GetIntegerDataAsArray</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetIntegerDataAsArray([In] [Out] ref int nI, [Out] System.IntPtr pIArray);
                    
        /// <summary>Method _BSurfaceClass.SetIntegerData</summary>
        public virtual extern void SetIntegerData([In] int niSize, [In] ref int pIArray);
                    
        /// <summary>Method _BSurfaceClass.GetDoubleDataAsArray</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetDoubleDataAsArray([In] [Out] ref int nD, [Out] System.IntPtr pDoubles);
                    
        /// <summary>Method _BSurfaceClass.SetDoubleData</summary>
        public virtual extern void SetDoubleData([In] int nD, [In] ref double pDoubles);
                    
    }
}
