/*
 * Exposes a COM dual interface of settings, most of them held as Get/Put method pairs keyed by an
 * integer step index. A caller gets an object from COM and casts it to this interface, and the
 * runtime then sends each call to the native implementation, so no managed code runs behind these
 * members. No method sets PreserveSig, so a failing HRESULT is thrown as a COM exception and each
 * declared return value is the native out-retval argument. A few values (NumberOfLoadSteps, RhoInf
 * and the residual tolerances) are plain properties that take no step index.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The GUID must equal the native interface IID, or casting a COM object to this interface
    /// fails with InvalidCastException. Because the interface is dual, early-bound calls go through
    /// the vtable, so the order members are declared in here fixes the slot layout and must not be
    /// rearranged. The DispIds serve late-bound IDispatch callers.
    /// </summary>
    [Guid("c0c3a978-5382-4dbd-b9a7-34ac766793f3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IMBDAnalysisSettings
    {
        /// <summary>
        /// Every Get/Put pair takes the same iStep index, and the native side decides which indices
        /// are valid. A bad index reaches the caller only as whatever HRESULT the implementation
        /// returns, turned into an exception. InternalCall marks the body as supplied by the
        /// runtime's COM stub.
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetTimeStep([In] int iStep);
        
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutTimeStep([In] int iStep, [In] double timeStep);
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetAssyTolerance([In] int iStep);
        
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutAssyTolerance([In] int iStep, [In] double tol);
        
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetInitialTimeStep([In] int iStep);
        
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutInitialTimeStep([In] int iStep, [In] double step);
        
        [DispId(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetEndTime([In] int iStep);
        
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutEndTime([In] int iStep, [In] double endTime);
        
        /// <summary>
        /// bool uses the default COM interface marshaling, VARIANT_BOOL, so the native side sees 0
        /// for false and -1 for true.
        /// </summary>
        [DispId(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool GetTimeStepControl([In] int iStep);
        
        [DispId(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutTimeStepControl([In] int iStep, [In] bool vbOn);
        
        [DispId(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetTimeStepFactor([In] int iStep);
        
        [DispId(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutTimeStepFactor([In] int iStep, [In] double factor);
        
        [DispId(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetEnergyTolerance([In] int iStep);
        
        [DispId(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutEnergyTolerance([In] int iStep, [In] double tol);
        
        [DispId(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetMaxTimeStep([In] int iStep);
        
        [DispId(16)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutMaxTimeStep([In] int iStep, [In] double step);
        
        [DispId(17)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetMinTimeStep([In] int iStep);
        
        [DispId(18)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutMinTimeStep([In] int iStep, [In] double step);
        
        /// <summary>
        /// uint keeps the count unsigned across the boundary, so a value above int.MaxValue can be
        /// passed and a negative count cannot be expressed.
        /// </summary>
        [DispId(19)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        uint GetNumberOfOutputTimeSteps([In] int iStep);
        
        [DispId(20)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutNumberOfOutputTimeSteps([In] int iStep, [In] uint iNumOfSteps);
        
        [DispId(21)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool GetPositionCorrection([In] int iStep);
        
        [DispId(22)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutPositionCorrection([In] int iStep, [In] bool vbOn);
        
        [DispId(23)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool GetVelocityCorrection([In] int iStep);
        
        [DispId(24)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutVelocityCorrection([In] int iStep, [In] bool vbOn);
        
        [DispId(25)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetDropoffTolerance([In] int iStep);
        
        [DispId(26)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutDropoffTolerance([In] int iStep, [In] double val);
        
        /// <summary>
        /// Enum values cross as their underlying integer, so the enum members must keep the numbers
        /// the native side expects.
        /// </summary>
        [DispId(27)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        MBDIntegrationMethod GetIntegrationMethod([In] int iStep);
        
        [DispId(28)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutIntegrationMethod([In] int iStep, [In] MBDIntegrationMethod intType);
        
        /// <summary>
        /// Unlike the bool settings, stabilization is an int in both directions, so the marshaler
        /// passes any integer through without checking it.
        /// </summary>
        [DispId(29)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int GetUseStabilization([In] int iStep);
        
        [DispId(30)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutUseStabilization([In] int iStep, [In] int newVal);
        
        [DispId(31)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetAlpha([In] int iStep);
        
        [DispId(32)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutAlpha([In] int iStep, [In] double newVal);
        
        [DispId(33)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double GetBeta([In] int iStep);
        
        [DispId(34)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutBeta([In] int iStep, [In] double newVal);
        
        /// <summary>
        /// This is a property rather than a Get/Put pair, so it takes no step index. Its getter
        /// slot comes before its setter slot in the vtable.
        /// </summary>
        [DispId(35)]
        uint NumberOfLoadSteps { get; [param: In()] set; }
        
        [DispId(36)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool GetCarryOverTimeStep([In] int iStep);
        
        [DispId(37)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutCarryOverTimeStep([In] int iStep, [In] bool vbOn);
        
        [DispId(38)]
        double RhoInf { get; [param: In()] set; }
        
        [DispId(39)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool GetEnergyToleranceActivity([In] int iStep);
        
        [DispId(40)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutEnergyToleranceActivity([In] int iStep, [In] bool vbOn);
        
        /// <summary>
        /// Like RhoInf above, ForceResidualTolerance and ConstraintEquationResidualTolerance are
        /// single values as seen through this interface, because no index is passed.
        /// </summary>
        [DispId(41)]
        double ForceResidualTolerance { get; [param: In()] set; }
        
        [DispId(42)]
        double ConstraintEquationResidualTolerance { get; [param: In()] set; }
        
        [DispId(43)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        MBDCorrectionType GetCorrectionType([In] int iStep);
        
        [DispId(44)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutCorrectionType([In] int iStep, [In] MBDCorrectionType correctionMethod);
        
        [DispId(45)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        MBDAssemblyType GetAssemblyType([In] int iStep);
        
        [DispId(46)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutAssemblyType([In] int iStep, [In] MBDAssemblyType assemblyMethod);
        
        [DispId(47)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        MBDDoStaticAnalysis GetDoStaticAnalysis([In] int iStep);
        
        [DispId(48)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PutDoStaticAnalysis([In] int iStep, [In] MBDDoStaticAnalysis doStaticAnalysis);
        
        /// <summary>
        /// Declared last, so it takes the final vtable slot. Any member inserted before it would
        /// shift its slot away from the native layout.
        /// </summary>
        [DispId(49)]
        double VelocityConstraintEquationResidualTolerance { get; [param: In()] set; }
    }
}
