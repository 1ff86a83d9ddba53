/*
 * Declares a managed proxy for a COM class, created through the class ID in the Guid attribute,
 * whose members the runtime forwards to IIGRegionMesh on the wrapped object. Its members cover
 * these groups: setters for a number and an id, engine and model objects, five reference maps,
 * part id collections and a transform. A pair of methods adds to and clears an
 * original-to-occurrence part id map. DomainToRegionMesh takes a configuration object, a
 * 16-element transform, the same two part id collections, two integer flags and an error
 * out-value. Any state these calls build up is held in the COM server, not in this class.
 */
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgr;

namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// ComImport with this Guid makes `new _IGRegionMeshClass()` create the COM object for that
    /// class ID. TypeLibType flag 2 is TypeLibTypeFlags.FCanCreate, and ClassInterfaceType.None
    /// means callers reach the members only through IIGRegionMesh.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("D128AF88-8C93-4C9A-B453-2D36FB41E4EB")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _IGRegionMeshClass : IIGRegionMesh
    
    {
        /// <summary>
        /// This method has the same name, signature and DispId as SetNumCPUs in
        /// _IGIcemToExternalGeometryAndMeshClass. The same holds for DispIds 2, 3, 6, 7, 11 and 14
        /// through 19 in this class. Code written against one class's setters therefore maps onto
        /// the other's by DispId.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void SetNumCPUs(int newVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void SetActiveAssemblyId(uint newVal);
        
        /// <summary>
        /// The value comes back through the ref parameter. The caller's variable must be assigned
        /// before the call and is overwritten by the server.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void GetActiveAssemblyId(ref uint pVal);
        
        /// <summary>
        /// The engine object is passed as a bare IUnknown pointer, so no interface type is enforced
        /// on the managed side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void SetICBREngine([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object newVal);
        
        /// <summary>
        /// Unlike the IUnknown parameters, this one is typed as IPmPartMgr. The compiler therefore
        /// requires an object of that interface, and the marshaller passes that interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void SetPartManager([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPartMgr newVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void SetActiveProjModel([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object newVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void SetActiveBlocking([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object newVal);
        
        /// <summary>
        /// All five maps are passed as untyped IUnknown pointers in a single call. Their order
        /// matters to the server, so mixing up the arguments will not show up as a compile error.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void SetProjIdToRefIdMaps([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pntRefMap, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object crvRefMap, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object srfRefMap, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object bdyRefMap, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object origCrvRefMap);
        
        /// <summary>
        /// The part ids go over as the caller's IAnsUINTColl interface pointer, so the server works
        /// on that collection object itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void SetActiveParts([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsUINTColl activePartRefIds);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void SetFullToCurrentPartIdx([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsUINTColl mapFullToCurrentPartIdx);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void SetTransform([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piTransform);
        
        /// <summary>
        /// This call and ClearOriginalToOccurrenceRefIdMap below work on one map held by the
        /// server. The two collections are passed as parallel inputs, and error reports a status
        /// beside any COMException. DomainToRegionMesh also takes an original and an occurrence
        /// collection, declared in the same order.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void AddToOriginalToOccurrenceRefIdMap([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsUINTColl orginalPartRefIds, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsUINTColl occurrencePartRefIds, ref int error);
        
        /// <summary>
        /// No arguments and no status value, so a failure here can only surface as a COMException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void ClearOriginalToOccurrenceRefIdMap();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void SetReadBlockAssociations(int newVal);
        
        /// <summary>
        /// domainFile is converted to a BSTR for the call. A failure comes back either in error or
        /// as a COMException, so callers should check both.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void LoadDomain([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string domainFile, ref int error);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void SetDefeatureTolerance(double newVal);
        
        /// <summary>
        /// Signed 8-bit parameter: an int argument needs an explicit cast, and only -128 to 127 can
        /// be passed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void SetProcessNamedSelections(sbyte newVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void SetMaxMeshDimension(int newVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void SetMixedOrderDummyNodeIds([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsUINTColl mixedOrderDummyNodeIds);
        
        /// <summary>
        /// regMeshConfigPtr must support IDispatch. transMat is declared as 16 doubles, so callers
        /// should pass an array of that length. The two part id collections come before the integer
        /// flags here, in the same order as in AddToOriginalToOccurrenceRefIdMap. error returns a
        /// status separately from any HRESULT exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(99)]
        public virtual extern void DomainToRegionMesh([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object regMeshConfigPtr, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] double[] transMat, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsUINTColl orginalPartRefIds, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsUINTColl occurrencePartRefIds, int initialize, int finalize, ref int error);
    }
}
