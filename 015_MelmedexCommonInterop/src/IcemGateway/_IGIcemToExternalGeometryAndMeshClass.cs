/*
 * Declares a managed proxy for a COM class that the runtime creates through the class ID in the
 * Guid attribute. Every member is an extern stub whose calls the runtime forwards to the matching
 * member of IIGIcemToExternalGeometryAndMesh on the wrapped COM object. The Set methods each pass
 * one value and return nothing. ExportAsExternalGeometryAndMesh takes a configuration object, a
 * part manager, a 16-element transform array, two integer flags and an error out-value. The
 * managed side holds no state; any state kept between calls lives in the COM server.
 */
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgr;

namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// ComImport with a Guid makes `new _IGIcemToExternalGeometryAndMeshClass()` create the COM
    /// object for that class ID. TypeLibType flag 2 is TypeLibTypeFlags.FCanCreate, which marks the
    /// class as creatable. ClassInterfaceType.None means no class interface is generated, so the
    /// members are reached only through the interface the class implements.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("01E4A454-A7CD-4732-9E02-F65E35BDCB73")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _IGIcemToExternalGeometryAndMeshClass : IIGIcemToExternalGeometryAndMesh
    
    {
        /// <summary>
        /// InternalCall on an extern method means there is no managed body, and the runtime routes
        /// the call into the COM object. The DispId of 1 matches the one on the interface member,
        /// and late-bound callers use it. Because the method returns void rather than an HRESULT, a
        /// failing HRESULT from the server is raised as a COMException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void SetNumCPUs(int newVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void SetActiveAssemblyId(uint newVal);
        
        /// <summary>
        /// The result comes back through the ref parameter. C# requires the caller's variable to be
        /// assigned before the call, and the caller reads it after the call returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void GetActiveAssemblyId(ref uint pVal);
        
        /// <summary>
        /// The object is marshalled as a bare IUnknown pointer, so no interface type is checked on
        /// the managed side; any COM-visible object compiles here. SetActiveBlocking and
        /// SetTransform below take their argument the same way.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void SetActiveProjModel([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object newVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void SetActiveBlocking([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object newVal);
        
        /// <summary>
        /// The collection is passed as its interface pointer, so the server sees the same
        /// collection object the caller holds, not a snapshot of its contents.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void SetSetActiveMaterialFamilies([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsUINTColl activeMaterialFamilies);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void SetTransform([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piTransform);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void SetReadBlockAssociations(int newVal);
        
        /// <summary>
        /// domainFile is converted to a BSTR for the call. Failure can come back two ways: as a
        /// value written into error, or as a COMException from a failing HRESULT. Callers need to
        /// handle both.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void LoadDomain([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string domainFile, ref int error);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void SetDefeatureTolerance(double newVal);
        
        /// <summary>
        /// The parameter is a signed 8-bit value, so an int argument needs an explicit cast and
        /// values outside -128 to 127 cannot be passed.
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
        /// regMeshConfigPtr is marshalled as IDispatch, so the object passed must support
        /// IDispatch. The marshalling attribute declares transMat as 16 doubles, so callers should
        /// pass an array of that length. initialize and finalize are plain ints, and error returns
        /// a status separately from any HRESULT exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(99)]
        public virtual extern void ExportAsExternalGeometryAndMesh([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object regMeshConfigPtr, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPartMgr newVal, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] double[] transMat, int initialize, int finalize, ref int error);
    }
}
