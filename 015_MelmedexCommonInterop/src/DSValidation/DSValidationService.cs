/*
 * Declares three COM-creatable classes whose methods have no managed body. The runtime routes each
 * extern member marked InternalCall to the COM object registered under that class's GUID. Strings
 * cross the boundary as BSTR, object arguments as raw IUnknown pointers, and the version argument
 * of GetDescription as an ANSI string. No fields exist, so every result comes entirely from the
 * COM side.
 */
namespace Melmedex.Common.Interop.DSValidation
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using ApplicationSchemaCreator=Melmedex.Common.Interop.ApplicationSchemaCreator ;
    using Scripting=Melmedex.Common.Interop.Scripting;

    /// <summary>
    /// The GUID names the COM class that is created when this type is instantiated. With
    /// ClassInterfaceType.None no class interface is exposed, so members are reached through
    /// IAnalysisDataHelpers.
    /// </summary>
    [Guid("8faceba9-0df9-49f6-a936-7a2f048b7512")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(((short)(TypeLibTypeFlags.FCanCreate)))]
    public class _AnalysisDataHelpersClass : IAnalysisDataHelpers
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SetUpReaderOptions([In, MarshalAs(UnmanagedType.IUnknown)] object pAnswerSet);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GenerateAnalysisDataFile([In, MarshalAs(UnmanagedType.IUnknown)] object pAnswerSet);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAnalysisDataSpecFile([In, MarshalAs(UnmanagedType.IUnknown)] object pAnswerSet);

        /// <summary>
        /// Two values come back through out parameters: the file name as a BSTR and a flag as a
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetResultFileName([In, MarshalAs(UnmanagedType.IUnknown)] object pAnswerSet, [MarshalAs(UnmanagedType.BStr)] out string ppResultFilename, out bool pIsDistributedPostForced);

    } // - Class _AnalysisDataHelpersClass

    [Guid("f450b736-3e7a-44f7-8ffd-ee6d6cd3b79d")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(((short)(TypeLibTypeFlags.FCanCreate)))]
    public class _DPFScriptParserClass : IDPFScriptParser
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ParseDPFScript([In] uint envId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumberOfResults();

        /// <summary>
        /// The index goes in as an int, and the definition comes back as a uint through the out
        /// parameter rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetResultDefinition([In] int index, out uint pCResultDefRep);

    } // - Class _DPFScriptParserClass

    [Guid("302dc5b2-6503-48e3-b4bf-40598387d889")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(((short)(TypeLibTypeFlags.FCanCreate)))]
    public class _DSValidationServiceClass : Melmedex.Common.Interop.DSService2.IDSService2
    {
        /// <summary>
        /// EditorBrowsableState.Never hides this member from code completion, but it stays
        /// callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void OnInit([In, MarshalAs(UnmanagedType.IUnknown)] object pDSCal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnTerm();

        /// <summary>
        /// LPStr marshals the managed string as a null-terminated ANSI string, not as a BSTR like
        /// the other string members here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDescription([In, MarshalAs(UnmanagedType.LPStr)] string lpszVersion);

    } // - Class _DSValidationServiceClass

} // - Namespace DSValidation
