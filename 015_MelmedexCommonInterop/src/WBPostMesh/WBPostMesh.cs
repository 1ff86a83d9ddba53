#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBPostMesh
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///_WBMeshHelperClass
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D06BCD0F-1F43-431C-BB41-FFE06BBCC0BD")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBMeshHelperClass : Melmedex.Common.Interop.WBPostMesh.IWBMeshHelper
    {
        
        /// <summary>
        /// Object property under dispatch ID 1; both accessors repeat the ID so the get and put
        /// entries share one dispatch identifier, as COM property pairs do.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern object mesh
        {
            // The return is marshaled as IDispatch, so callers receive a runtime callable wrapper
            // around the native object, or null when the native side hands back a null pointer.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            // The value is sent as an IDispatch pointer: a COM object passes through as is, a
            // managed object is wrapped in a COM callable wrapper, and null becomes a null
            // pointer; In marks it as flowing into native code only.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Integer property under dispatch ID 2; int is blittable, so it needs no MarshalAs and
        /// crosses as a 32-bit signed value in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int partID
        {
            // The getter returns whatever the native object currently holds; nothing on the
            // managed side caches or validates it.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // No range check happens in managed code, so zero, negative or out-of-range IDs reach
            // the callee unchanged.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same shape as partID under dispatch ID 3; setMaterialData and setToolLimits take their
        /// own body ID argument, so on the managed side those calls do not read this property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int bodyID
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// String property under dispatch ID 4, marshaled as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern string fileName
        {
            // The returned BSTR is copied into a managed string and then freed by the marshaler; a
            // null BSTR comes back as null rather than an empty string.
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // A BSTR copy of the managed string is allocated for the call and freed afterwards;
            // null is sent as a null BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Three integer codes are passed by value in solver, result, CAD order; the managed side
        /// gives them no meaning, so swapped arguments still compile and reach native code as
        /// given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setUnitSystems([System.Runtime.InteropServices.InAttribute()] int SolverSystem, [System.Runtime.InteropServices.InAttribute()] int resultSystem, [System.Runtime.InteropServices.InAttribute()] int cadSystem);
        
        /// <summary>
        /// ndata is only a count sent beside material; the marshaler sends the address of the one
        /// referenced double and derives no length from ndata. A caller that means to pass ndata
        /// values passes ref to element 0 of an array with that many entries. For example, with
        /// ndata 3 that is ref arr[0] on a three-element array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setMaterialData([System.Runtime.InteropServices.InAttribute()] int bodyID, [System.Runtime.InteropServices.InAttribute()] int ndata, [System.Runtime.InteropServices.InAttribute()] ref double material);
        
        /// <summary>
        /// Only the address of a single uint is sent and no count goes with it, so the managed
        /// signature puts no bound on how much memory from that address the callee may use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setCoordSystem([System.Runtime.InteropServices.InAttribute()] ref uint pCoordSystem);
        
        /// <summary>
        /// EditorBrowsable Never hides this from IntelliSense without making it uncallable. The
        /// enums cross as their underlying integers and IsNode is a plain int, not a bool. setInfo,
        /// num and numComp come back as out values copied to the caller after the call.
        /// nodeOrElemIDs and results are IntPtr values passed by value, so any output arrives
        /// through the memory each one addresses and never replaces the IntPtr the caller holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadResultFromRSTFile([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSCoreResultType coreResType, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSResultType dsResType, [System.Runtime.InteropServices.InAttribute()] int IsNode, out Melmedex.Common.Interop.DSObjectTypes.DSSetInformation setInfo, out int num, out int numComp, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr nodeOrElemIDs, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr results);
        
        /// <summary>
        /// A second object property, under dispatch ID 12 and separate from mesh under ID 1;
        /// nothing in the managed code ties the two together.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern object WBMesh
        {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            // Setter marshaling matches mesh: a COM or wrapped managed object, or null, sent as
            // IDispatch.
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// All five lists are sent as IDSListWrapper interface pointers (UnmanagedType.Interface)
        /// and are marked In, so the wrappers themselves are never replaced. With a void return and
        /// no out parameters, any minimum or maximum values this call produces can only come back
        /// through the list objects passed in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getAverageResultMinMaxByRefs([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSCoreResultType resType, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSResultType dsResType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDSReferenceList_refs, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListLong_bodyidOfRef, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_time, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_minResults, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_maxResults);
        
        /// <summary>
        /// A getter that takes an argument, exposed as a method because C# cannot declare a named
        /// property with a parameter. FileName goes in as a BSTR, and the result is an IDispatch
        /// wrapper or null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object get_Reader([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// toolType is unsigned, so a negative int needs an explicit cast before it can be passed;
        /// toolFactor is a double passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setToolInfo([System.Runtime.InteropServices.InAttribute()] uint toolType, [System.Runtime.InteropServices.InAttribute()] double toolFactor);
        
        /// <summary>
        /// Hidden from IntelliSense like LoadResultFromRSTFile. Only ppResultData is marked Out,
        /// and both pointers are IntPtr passed by value. Native code can therefore read input
        /// through one address and write output only into memory the other addresses. num, numComp,
        /// kan and IsNode are sent as plain ints, and the marshaler sizes no buffer from them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadResultFromSolutionData([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSCoreResultType coreResType, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSResultType dsResType, [System.Runtime.InteropServices.InAttribute()] int kan, [System.Runtime.InteropServices.InAttribute()] int IsNode, [System.Runtime.InteropServices.InAttribute()] int num, [System.Runtime.InteropServices.InAttribute()] int numComp, [System.Runtime.InteropServices.InAttribute()] System.IntPtr ppResultsSolutionData, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppResultData);
        
        /// <summary>
        /// Each name is sent as a BSTR created for the call and freed after it; null for either one
        /// arrives as a null BSTR, not an empty string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetResultByName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrComp);
        
        /// <summary>
        /// Follows the same list-based pattern as getAverageResultMinMaxByRefs, with an extra
        /// DSMultipleNodeType sent as its underlying integer. With a void return and no out
        /// parameters, results come back only through the list objects, such as
        /// pIDSListDouble_results.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getComplexResultByRefs([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSCoreResultType coreResType, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSResultType dsResType, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSMultipleNodeType dsMultNodeType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDSReferenceList_refs, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListLong_bodyidOfRef, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_time, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListDouble_results);
        
        /// <summary>
        /// get_Info and set_Info share dispatch ID 25 because together they form one indexed
        /// property keyed by a WBMeshInfoType; reading calls the get entry with the key and returns
        /// an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_Info([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.WBPostMesh.WBMeshInfoType type);
        
        /// <summary>
        /// Writing calls the put entry of the same ID with the key first and the new value last,
        /// matching the COM rule that a put's new value is its final argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Info([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.WBPostMesh.WBMeshInfoType type, [System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// The list object itself is sent as an IDSListWrapper interface pointer; it is not copied
        /// into an array on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setContactElementSelectSet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pIDSListLong_elementIDRangeList);
        
        /// <summary>
        /// Each call names its body explicitly through Bodyid, together with two doubles, rather
        /// than using the bodyID property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setToolLimits([System.Runtime.InteropServices.InAttribute()] int Bodyid, [System.Runtime.InteropServices.InAttribute()] double toolLimit1, [System.Runtime.InteropServices.InAttribute()] double toolLimit2);
        
        /// <summary>
        /// flag is an int rather than a bool, so any integer value reaches native code; the
        /// signature fixes no unit for phaseAngle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setHarmonicInfo([System.Runtime.InteropServices.InAttribute()] int flag, [System.Runtime.InteropServices.InAttribute()] double phaseAngle);
        
        /// <summary>
        /// A third object property, under dispatch ID 29, with the same IDispatch get and put
        /// marshaling as mesh.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern object resultReader
        {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// The marshaler passes the addresses of the caller's two doubles, and the callee writes
        /// both; as out parameters they need no initialization before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getComplexFrequency(out double realFreq, out double imagFreq);
        
        /// <summary>
        /// Under COM interop the bool crosses as a VARIANT_BOOL by default, so true is sent as -1
        /// and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setIsAmplitude([System.Runtime.InteropServices.InAttribute()] bool bIsAmplitude);
        
        /// <summary>
        /// Unlike most string parameters here, this one has no In attribute; a by-value string
        /// defaults to In anyway, so the BSTR is still only sent.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setDataSourceFilename([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsDataSourceFilename);
        
        /// <summary>
        /// The parameter shares its name with setDataSourceFilename's but sits under its own
        /// dispatch ID 33, so the two calls stay separate entries.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setDefaultResultFilename([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsDataSourceFilename);
        
        /// <summary>
        /// The enum is passed by value as its underlying integer, with no In attribute, which
        /// by-value parameters assume by default.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setStiffnessBehavior(Melmedex.Common.Interop.DSObjectTypes.DSStiffnessBehavior eBodyStiffnessBehavior);
        
        /// <summary>
        /// The string is sent in only, as a BSTR freed after the call; null becomes a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setSubScopingIDSelection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsSubScopingIDSelection);
    }
    
    /// <summary>
    ///_WBMeshLocatorClass
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("08969047-08d0-40cf-8b4d-2146133de33b")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBMeshLocatorClass : Melmedex.Common.Interop.WBPostMesh.IWBMeshLocator
    {
        
        /// <summary>
        /// Set-only, with no getter declared, so managed code cannot read back through this class
        /// the object it assigned; the value is sent as an IDispatch pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern object Mesh
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// The marshaler ties no count to any of these pointers; each ref sends the address of one
        /// element only, so a block of values is passed as ref to element 0 of an array. The counts
        /// nBodies and nHits are sent as separate ints, and both bools cross as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Trace_AddHitDetectInfo([System.Runtime.InteropServices.InAttribute()] int iType, [System.Runtime.InteropServices.InAttribute()] bool vbUseSegment, [System.Runtime.InteropServices.InAttribute()] ref double pRay, [System.Runtime.InteropServices.InAttribute()] int nBodies, [System.Runtime.InteropServices.InAttribute()] ref int pBodies, [System.Runtime.InteropServices.InAttribute()] ref double pBodiesThickness, [System.Runtime.InteropServices.InAttribute()] int nHits, [System.Runtime.InteropServices.InAttribute()] ref Melmedex.Common.Interop.WBPostMesh.RayHDInfo_ pathHDArr);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect is on state held inside the native
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Trace_ClearHitDetectInfo();
        
        /// <summary>
        /// pUnkStream is typed object but marshaled as IUnknown, so any COM object, or a managed
        /// one through a COM callable wrapper, is accepted with no type check here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Trace_DrawHitDetectInfo([System.Runtime.InteropServices.InAttribute()] int iFlags, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pUnkStream);
        
        /// <summary>
        /// Set-only object property under dispatch ID 8, distinct from Mesh under ID 1; neither can
        /// be read back through this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern object MeshDirty
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// A bool property, so under COM interop it crosses as a VARIANT_BOOL in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern bool LogTiming
        {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only, with only a getter declared, so this integer cannot be assigned from managed
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern int LogSize
        {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Two indices go in by value with no managed range check, so out-of-range values reach the
        /// callee unchanged; evType and pTime come back as out values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetLogInfo([System.Runtime.InteropServices.InAttribute()] int idxType, [System.Runtime.InteropServices.InAttribute()] int idxArray, out int evType, out double pTime);
        
        /// <summary>
        /// nBodies is sent as a separate count, and pBodies sends only the address of one int, so a
        /// list is passed as ref to element 0; vbActivate crosses as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ActivateBodies([System.Runtime.InteropServices.InAttribute()] int nBodies, [System.Runtime.InteropServices.InAttribute()] ref int pBodies, [System.Runtime.InteropServices.InAttribute()] bool vbActivate);
        
        /// <summary>
        /// pBodies and pBodiesThickness are two parallel pointers with one count, nBodies; each ref
        /// sends only the address of its element.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetBodiesThicknesses([System.Runtime.InteropServices.InAttribute()] int nBodies, [System.Runtime.InteropServices.InAttribute()] ref int pBodies, [System.Runtime.InteropServices.InAttribute()] ref double pBodiesThickness);
        
        /// <summary>
        /// Hidden from IntelliSense. nHits is an out value, but pathHDArr is an IntPtr passed by
        /// value, so hit records can be written only into memory it addresses; the signature states
        /// no capacity for that buffer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HitDetectRay([System.Runtime.InteropServices.InAttribute()] bool vbUseSegment, [System.Runtime.InteropServices.InAttribute()] ref double pRay, out int nHits, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr pathHDArr);
        
        /// <summary>
        /// Four integer keys go in by value; the struct comes back as out, so the marshaler
        /// provides storage and copies the native result into the caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetElemInfo([System.Runtime.InteropServices.InAttribute()] int bodyID, [System.Runtime.InteropServices.InAttribute()] int elemID, [System.Runtime.InteropServices.InAttribute()] int elemTypeNum, [System.Runtime.InteropServices.InAttribute()] int elemNum, out Melmedex.Common.Interop.WBPostMesh.MeshLocElemInfo_ pElemInfo);
        
        /// <summary>
        /// Hidden from IntelliSense. sizedata and countDistinctBodies are In and Out refs, so the
        /// caller's values are sent and then overwritten with what the callee returns. The two
        /// IntPtr arguments are by value, so output lands only in the memory they address.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InfoAfterHitDetectPath([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int sizedata, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr pEIDArray, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr pBodiesArray, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int countDistinctBodies);
        
        /// <summary>
        /// No In or Out attributes are given, so both refs take the by-ref default of In and Out;
        /// for blittable int and double, the callee reads and writes the caller's storage directly,
        /// with cNodes sent as a plain count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodalCoordinates(int bodyID, int cNodes, ref int nodes, ref double nodalCoordinates);
        
        /// <summary>
        /// cntTopoIds is sent as an int beside pTopoIds and pTopoOrientation, while pseudoShapeData
        /// has no count in the signature; each ref sends the address of one element only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetBodyPseudoShapeData([System.Runtime.InteropServices.InAttribute()] int bodyID, [System.Runtime.InteropServices.InAttribute()] int pseudoShapeFlag, [System.Runtime.InteropServices.InAttribute()] ref double pseudoShapeData, [System.Runtime.InteropServices.InAttribute()] int cntTopoIds, [System.Runtime.InteropServices.InAttribute()] ref int pTopoIds, [System.Runtime.InteropServices.InAttribute()] ref double pTopoOrientation);
        
        /// <summary>
        /// The output array is marshaled as an LPArray with a fixed SizeConst of 2 and marked Out,
        /// so after the call the marshaler copies element contents back into the caller's array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HitDetectRayDirect2Adjust([System.Runtime.InteropServices.InAttribute()] int iOptions, [System.Runtime.InteropServices.InAttribute()] ref double pRay, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=2)] Melmedex.Common.Interop.WBPostMesh.RayHDInfo_[] pathHDArr);
        
        /// <summary>
        /// Hidden from IntelliSense. The four corner integers go in by value, and shotRay and flBox
        /// are each sent as the address of a single element. nHits comes back as out, while
        /// pathHDArr is an IntPtr by value whose target memory receives any hit data.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HitDetectBoxNodes([System.Runtime.InteropServices.InAttribute()] int iOptions, [System.Runtime.InteropServices.InAttribute()] int x1, [System.Runtime.InteropServices.InAttribute()] int y1, [System.Runtime.InteropServices.InAttribute()] int x2, [System.Runtime.InteropServices.InAttribute()] int y2, [System.Runtime.InteropServices.InAttribute()] ref double shotRay, [System.Runtime.InteropServices.InAttribute()] ref float flBox, out int nHits, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr pathHDArr);
        
        /// <summary>
        /// Hidden from IntelliSense. The two bool inputs and the out vbIsSharing cross as
        /// VARIANT_BOOL, and pPoints sends only the address of its first double, with nPoints sent
        /// as a separate count. nHits and nSzPathHDArr are returned as separate out values, and
        /// pathHDArr is an IntPtr by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HitDetectPathPoints([System.Runtime.InteropServices.InAttribute()] bool vbTestSharing, [System.Runtime.InteropServices.InAttribute()] bool vbReportAllSharing, [System.Runtime.InteropServices.InAttribute()] int nPoints, [System.Runtime.InteropServices.InAttribute()] ref double pPoints, out int nHits, out int nSzPathHDArr, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr pathHDArr, out bool vbIsSharing);
        
        /// <summary>
        /// pBodies and pOrder are each sent as the address of one int, with nBodies as the only
        /// count beside them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetBodiesPriorityForHit([System.Runtime.InteropServices.InAttribute()] int nBodies, [System.Runtime.InteropServices.InAttribute()] ref int pBodies, [System.Runtime.InteropServices.InAttribute()] ref int pOrder);
    }

    /// <summary>
    ///_WBPostSynchronizerClass
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("10D2B979-1F83-4566-B267-2FD7487E4B45")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBPostSynchronizerClass : Melmedex.Common.Interop.WBPostMesh.IWBPostSynchronizer
    {

        /// <summary>
        /// The only member in these classes without a DispId. The lock tag is an enum sent as its
        /// underlying integer. The result is marshaled as the IWBPostLock interface itself rather
        /// than IDispatch and wrapped in a runtime callable wrapper. That wrapper's COM reference
        /// is released when the wrapper is released or collected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.WBPostMesh.IWBPostLock acquirePostLock(Melmedex.Common.Interop.WBPostMesh.WBPostSynchronizerAcquireLockTag acquireLockTag);
    }

}
#pragma warning restore 1591
