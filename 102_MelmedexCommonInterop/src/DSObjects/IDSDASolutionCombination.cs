/*
 * Wraps a native COM object that holds a combination of load cases, reached through IUnknown under
 * the interface GUID, so casting a runtime callable wrapper to it triggers QueryInterface. Most
 * calls take an index into the load cases and return or set one property of that case.
 * getNumLoadCases and getNumActiveLoadCases give two separate counts. The runtime calls imported
 * members through the native vtable in declaration order, so members must not be reordered,
 * inserted or removed. A failing HRESULT from any call surfaces as an exception rather than a
 * return code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.DSObjects {


    [Guid("acdd2ca2-6a01-4c02-87ce-5b4eb461145c")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSDASolutionCombination {
        
        /// <summary>
        /// Values returned here come back through the native method's retval out parameter, while
        /// the runtime consumes the HRESULT itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getNumLoadCases();
        
        /// <summary>
        /// In COM interop a bool marshals as VARIANT_BOOL by default, the two-byte form where true
        /// is -1, not as a four-byte BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool getLoadCaseInUse([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getEnvironmentId([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getSequenceStep([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double getCoefficient([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getNumActiveLoadCases();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setEnvironmentId([In()] int index, [In()] int newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSequenceStep([In()] int index, [In()] int newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double getTimeFreqStart([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double getTimeFreqEnd([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double getPhase([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getMode([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getEnvType([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double getStep([In()] int index);
        
        /// <summary>
        /// The BSTR returned by the native side is converted to a managed string and freed by the
        /// marshaller. LoadcaseIndex, type and index together select which text is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getUserDefinedLoadCaseInfo([In()] int LoadcaseIndex, [In()] DSObjectTypes.DSDAUserDefinedLoadCaseInfoType type, [In()] int index);
        
        /// <summary>
        /// Setter counterpart that takes the same three selectors, with the new text passed by
        /// value as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setUserDefinedLoadCaseInfo([In()] int LoadcaseIndex, [In()] DSObjectTypes.DSDAUserDefinedLoadCaseInfoType type, [In()] int index, [In()] [MarshalAs(UnmanagedType.BStr)] string pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getScriptLocation();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getEvaluateLocation();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool getSolveScriptModified([In()] bool SaveTimeStamp);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool getEvalScriptModified([In()] bool SaveTimeStamp);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getSolveScriptTimeStamp();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getEvalScriptTimeStamp();
        
        /// <summary>
        /// Unlike setUserDefinedLoadCaseInfo, this takes the time stamp string by reference, so C#
        /// requires an assigned variable at the call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSolveScriptTimeStamp([In()] [MarshalAs(UnmanagedType.BStr)] ref string SolveScriptTimeStamp);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setEvalScriptTimeStamp([In()] [MarshalAs(UnmanagedType.BStr)] ref string EvalScriptTimeStamp);
        
        /// <summary>
        /// Takes no arguments, so any XML it reads is located by the native object itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateFromXML();
        
        /// <summary>
        /// This is the only index in this interface declared as uint. Casting a negative int, for
        /// example -1 in unchecked code, yields 4294967295 rather than an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool getUserCombTypes([In()] uint LoadcaseIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool getDisplayDAData();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool getSingleSet([In()] int index);
    }
}
