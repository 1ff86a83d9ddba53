/*
 * Declares the COM wrapper for a body that groups parts, with extern stubs the CLR forwards
 * through IMBDCMSBody to the native object. Part membership is exchanged as uint ids through
 * GetPartIds and SetPartIds. Id, name, solution name, solver files directory and attachment method
 * are plain properties.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This Guid identifies the COM class created when the wrapper is constructed.
    /// </summary>
    [ComImport()]
    [Guid("1abd06d3-99ae-43e9-b863-25093fd7d5fd")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MBDCMSBodyClass : object, IMBDCMSBody
    {
        
        // Methods
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetPartIds(out uint numParts, [Out()] System.IntPtr ids);

        /// <summary>
        /// No SizeParamIndex links ids to nValues, so the count and the array travel separately and
        /// the caller keeps nValues within ids.Length.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPartIds([In()] uint nValues, [In()][MarshalAs(UnmanagedType.LPArray)] uint[] ids);

        // Properties
        [DispId(1)]
        public virtual extern uint Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }

        /// <summary>
        /// SolutionName and SolverFilesDirectory are BSTR strings converted on every get and set.
        /// </summary>
        [DispId(3)]
        public virtual extern string SolutionName { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        public virtual extern string SolverFilesDirectory { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(7)]
        public virtual extern string Name { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The attachment method is a typed enum and crosses as its underlying value.
        /// </summary>
        [DispId(8)]
        public virtual extern MBDCMSAttachementMethod CMSAttachementMethod { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
    }
}
