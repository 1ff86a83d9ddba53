/*
 * Declares two COM classes, one implementing IMBDUI and one implementing IMBDVariation. Their
 * members have no managed bodies: the runtime routes each extern InternalCall member to the
 * matching interface method of the native COM object. Creating either class with new makes the
 * runtime instantiate the COM class whose CLSID is that class's Guid. Each DispId is the dispatch
 * number used for late-bound IDispatch calls, so it has to agree with the native type's numbering.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach these
    /// members through IMBDUI or through the class itself.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("82739250-9723-4d17-9205-2a18a379739c")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _MBDUIClass : IMBDUI
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetIsConfigured();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetIsAssembled();
        
        /// <summary>
        /// The GetCan* queries and the Do* commands are separate calls, and nothing here requires a
        /// Do* call to follow a true GetCan* result.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetCanConfigure();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetCanAssemble();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetCanSetConfiguration();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetCanRevertConfiguration();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool GetCanEditGizmo();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int GetGizmoDOF();
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual double GetGizmoDOFValue();
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void DoConfigure();
        
        /// <summary>
        /// bCheckOnly crosses as a plain 32-bit int rather than a marshalled bool, so the native
        /// method sees the exact integer passed.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void DoAssemble([In()] int bCheckOnly);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void DoSet();
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void DoRevert();
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void DoJointlessConfigure([In()] int jointID);
    }
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("6d675a9d-6ea5-4d31-a909-494a47a0f240")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _MBDVariationClass : IMBDVariation
    {
        /// <summary>
        /// IsTable is typed sbyte, so it crosses as one signed byte and no bool conversion is
        /// applied in either direction.
        /// </summary>
        [DispId(1)]
        public extern virtual sbyte IsTable
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public extern virtual string FuncExp
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(3)]
        public extern virtual double StartTime
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(4)]
        public extern virtual double EndTime
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(5)]
        public extern virtual int NoTimeValues
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// dArray comes back as a bare IntPtr with no marshalling of what it points to; the element
        /// layout and who frees the memory are not stated here, and nValues is the count handed to
        /// the native side.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetIndependentValues([In()] int nValues, out IntPtr dArray);
        
        /// <summary>
        /// The caller must supply a pointer to an already filled buffer, such as a pinned array or
        /// unmanaged allocation holding nValues elements, because only the address is passed.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetIndependentValues([In()] int nValues, [In()] IntPtr dArray);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetDependentValues([In()] int nValues, out IntPtr dArray);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetDependentValues([In()] int nValues, [In()] IntPtr dArray);
        
        /// <summary>
        /// Like IsTable, this flag is a raw sbyte rather than a marshalled bool.
        /// </summary>
        [DispId(10)]
        public extern virtual sbyte CheckUseDegrees
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
