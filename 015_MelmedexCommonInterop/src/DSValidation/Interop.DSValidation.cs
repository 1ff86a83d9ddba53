/*
 * Declares managed views of native COM interfaces for script evaluation and parsing, message
 * logging, and analysis-data helpers that each take an answer-set object. All are IUnknown-based,
 * so calls bind by vtable position in declaration order, and failure HRESULTs arrive as
 * exceptions. Results come back as int return values, out parameters, or BSTRs that the marshaler
 * turns into managed strings. No creatable class is declared for these interfaces.
 */
namespace Melmedex.Common.Interop.DSValidation {
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("B3B3C800-9F3D-4892-840C-16ADE30BA066")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDPFScriptEvaluator {
        
        /// <summary>
        /// Script text and scope both cross as BSTRs. The int is the method's return value, and a
        /// failing HRESULT throws instead of producing it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int evaluateDPFScript([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsScriptText, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsScriptScope);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A05F5CB8-87D1-4EBF-805A-F2AF687488AF")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDPFScriptParser {
        
        /// <summary>
        /// The DispId values play no part in these calls. The interface is IUnknown-based, so
        /// ParseDPFScript, GetNumberOfResults and GetResultDefinition bind to the first, second and
        /// third slots by order. GetResultDefinition returns a uint through an out parameter rather
        /// than an interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void ParseDPFScript([System.Runtime.InteropServices.InAttribute()] uint envId);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int GetNumberOfResults();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void GetResultDefinition([System.Runtime.InteropServices.InAttribute()] int index, out uint pCResultDefRep);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E16E74EC-519C-492A-A5FB-C4F24DA9F0D1")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMessageLogger {
        
        /// <summary>
        /// The message crosses as an IAMKMessage interface pointer. LogMessage returns nothing, so
        /// its only failure signal is an exception raised from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LogMessage([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSAMKSAL.IAMKMessage messageInfo);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("45F5563C-650E-4B47-A97E-A47100519BF2")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnalysisDataHelpers {
        
        /// <summary>
        /// Every member takes the answer set as a raw IUnknown, so any COM object can be passed.
        /// GetResultFileName returns two values through out parameters: a BSTR that the marshaler
        /// converts to a string and frees, and a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetResultFileName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pAnswerSet, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ppResultFilename, out bool pIsDistributedPostForced);
        
        /// <summary>
        /// This and the two members after it return a BSTR as the method result, which the
        /// marshaler converts to a managed string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string SetUpReaderOptions([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pAnswerSet);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GenerateAnalysisDataFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pAnswerSet);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetAnalysisDataSpecFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pAnswerSet);
    }
}
