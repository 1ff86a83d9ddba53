/*
 * Gives .NET code access to a COM mesh-control object through a ComImport class whose members are
 * all extern InternalCall stubs, so every property access and method call is passed by the runtime
 * to the underlying COM object and no logic runs in managed code. The class implements
 * IAnsMeshControlAuto and IAnsMeshControl; members tagged with DispId 1 to 15 can also be reached
 * by dispatch ID. Many settings have two routes, a property such as EnabledFlag and a Get/Set
 * method pair, and data slots are read or written by vector position, either as a VARIANT object
 * or through typed accessors. All state lives in the COM object, and saving goes through Save,
 * Save2 with a stream, or SaveToXML.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.idlDSLibrary;
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// With ComImport and the GUID, the runtime treats this class as a COM coclass: constructing it
    /// with new asks COM to create the object registered under that GUID, and the same type also
    /// wraps pointers to that coclass that come back from native calls. A ComImport class may only
    /// declare extern members, so a managed method body added here will not compile. Behaviour must
    /// instead be added in a wrapper or through extension methods.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("db553f2f-72e0-41ff-9770-c9fae4129fe0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class _AnsMeshControlCOMClass : IAnsMeshControlAuto, IAnsMeshControl
    {
        
        /// <summary>
        /// Dispatch ID 1 is shared by the getter and setter, which is how IDispatch pairs a
        /// property's get and put. The value is the DSMeshControls enum, the same type SetType
        /// takes and GetType returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMeshControls Type
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The SubType property carries the same uint that the SetSubType and GetSubType pair takes
        /// and returns, through a different entry point.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern uint SubType
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The property is typed bool, while SetEnabledFlag and GetEnabledFlag pass an int. A
        /// caller that switches between the two routes must convert between bool and int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern bool EnabledFlag
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Same shape as EnabledFlag: a bool property here, and an int-based SetIgnoredFlag and
        /// GetIgnoredFlag pair further down.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern bool IgnoredFlag
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A read-write uint forwarded to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern uint Part
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A read-write uint forwarded to the COM object. It is separate from the read-only
        /// TopologyType under dispatch ID 10.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern uint Topology
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Dispatch ID 7 is shared with get_Data below, which makes Data an indexed property in the
        /// automation view, with ulVectPos as the index. vData is marshalled as a VARIANT, so any
        /// boxed value the VARIANT marshaller accepts can be passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Data(
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulVectPos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
                    object vData);

        /// <summary>
        /// Reads the VARIANT at ulVectPos and unboxes it into a managed object. The caller has to
        /// cast the result to the type that was stored. The index is uint here but int in GetData,
        /// so a position such as 3000000000 can only be reached through this accessor.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Data(
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulVectPos);
        
        /// <summary>
        /// A bool property, alongside the int-based SetPersistentFlag and GetPersistentFlag pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern bool PersistentFlag
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A read-write DSRefData value under dispatch ID 9. Related lists of DSRefData go through
        /// SetAttachedPersistentTopology, GetAttachedPersistentTopology and AddReference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern Melmedex.Common.Interop.idlDSLibrary.DSRefData PersistentTopology
        {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only: only a getter is declared, so assigning to it in C# will not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern uint TopologyType
        {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A read-only bool. IsActive returns an int through a separate method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern bool Active
        {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A read-only count returned by the COM object. Nothing in this class ties it to the
        /// indexes accepted by get_AttachedPart and get_AttachedTopo, so check range rules against
        /// the native implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern uint NumAttached
        {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// An indexed read with a uint index i under dispatch ID 13. It has no matching setter
        /// here; attached parts are changed through SetAttachedTopology, AddTopology and
        /// RemovePart.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint get_AttachedPart(
                    [System.Runtime.InteropServices.InAttribute()]
                    uint i);
        
        /// <summary>
        /// The counterpart of get_AttachedPart under dispatch ID 14, also read-only and indexed by
        /// a uint i.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint get_AttachedTopo(
                    [System.Runtime.InteropServices.InAttribute()]
                    uint i);
        
        /// <summary>
        /// A read-write uint under dispatch ID 15, the highest dispatch ID in the class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern uint ObjectId
        {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The method form of setting the Type property. It takes the same DSMeshControls enum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetType(
                    [System.Runtime.InteropServices.InAttribute()]
                    Melmedex.Common.Interop.DSObjectTypes.DSMeshControls eType);
        
        /// <summary>
        /// This declaration hides object.GetType. On a variable typed as this class, GetType()
        /// returns the DSMeshControls enum, not a System.Type. To get the runtime type, cast to
        /// object first, or call GetType through an interface or base-typed reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMeshControls GetType();
        
        /// <summary>
        /// The method form of the SubType setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetSubType(
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulType);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GetSubType();
        
        /// <summary>
        /// Geometry type has no property form in this class. It is reached only through this setter
        /// and GetGeometryType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetGeometryType(
                    [System.Runtime.InteropServices.InAttribute()]
                    Melmedex.Common.Interop.DSObjectTypes.GeometryType eType);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.GeometryType GetGeometryType();
        
        /// <summary>
        /// Passes the flag as an int rather than the bool used by the EnabledFlag property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetEnabledFlag(
                    [System.Runtime.InteropServices.InAttribute()]
                    int bFlag);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetEnabledFlag();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetIgnoredFlag(
                    [System.Runtime.InteropServices.InAttribute()]
                    int bFlag);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetIgnoredFlag();
        
        /// <summary>
        /// A ref uint carries no length, so the two counts must be passed by the caller. They are
        /// the only size information the native side receives alongside the three references.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAttachedTopology(
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulNumTopos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    ref uint pulTopos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulNumParts, 
                    [System.Runtime.InteropServices.InAttribute()]
                    ref uint pulParts, 
                    [System.Runtime.InteropServices.InAttribute()]
                    ref uint pulToposPerPart);
        
        /// <summary>
        /// The three IntPtr arguments are passed by value, so the callee cannot replace them. The
        /// caller must pass addresses of storage the native code writes into, and must read the
        /// counts from the two out parameters. EditorBrowsable Never hides the method from
        /// IntelliSense without making it any less callable.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAttachedTopology(
                    out uint pulNumTopos, 
                    [System.Runtime.InteropServices.OutAttribute()]
                    System.IntPtr ppulTopos, 
                    out uint pulNumParts, 
                    [System.Runtime.InteropServices.OutAttribute()]
                    System.IntPtr ppulParts, 
                    [System.Runtime.InteropServices.OutAttribute()]
                    System.IntPtr ppulToposPerPart);
        
        /// <summary>
        /// Takes a single part ID and returns an int result from the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int OnPart(
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulPartId);
        
        /// <summary>
        /// Takes a part ID plus a count and a ref uint for the topology values, the same
        /// count-plus-reference pattern as SetAttachedTopology.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int OnTopology(
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulPartId, 
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulNumTopos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    ref uint pulTopos);
        
        /// <summary>
        /// The int-based counterpart of the PersistentFlag property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetPersistentFlag(
                    [System.Runtime.InteropServices.InAttribute()]
                    int bFlag);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetPersistentFlag();
        
        /// <summary>
        /// The count ulNumRefs travels separately because the ref parameter points at a single
        /// DSRefData and says nothing about how many follow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAttachedPersistentTopology(
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulNumRefs, 
                    [System.Runtime.InteropServices.InAttribute()]
                    ref Melmedex.Common.Interop.idlDSLibrary.DSRefData pcRefs);
        
        /// <summary>
        /// Like GetAttachedTopology, the IntPtr is passed by value: the caller supplies the address
        /// to be written, and ulNumRefs comes back through the out parameter.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAttachedPersistentTopology(
                    out uint pulNumRefs, 
                    [System.Runtime.InteropServices.OutAttribute()]
                    System.IntPtr ppcRefs);
        
        /// <summary>
        /// Returns a uint computed entirely by the COM object. Nothing in managed code contributes
        /// to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GenerateChecksum();
        
        /// <summary>
        /// The string is marshalled as a BSTR for the call. This typed writer takes an int
        /// position, unlike set_Data, which takes a uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDataBSTR(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                    string szData);
        
        /// <summary>
        /// Writes a 64-bit unsigned value without boxing it into a VARIANT, the path SetData takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDataUI8(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    ulong ulData);
        
        /// <summary>
        /// Typed writer for a 32-bit unsigned value at an int position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDataUI4(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulData);
        
        /// <summary>
        /// Typed writer for a 16-bit unsigned value at an int position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDataUI2(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    ushort usData);
        
        /// <summary>
        /// Typed writer for a double at an int position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDataR8(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    double dData);
        
        /// <summary>
        /// The object is marshalled as an IDispatch pointer. A managed object is exposed through a
        /// COM callable wrapper, so it must be visible to COM for the call to succeed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDataDISP(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                    object piData);
        
        /// <summary>
        /// Like SetDataDISP, but marshalled as IUnknown, so the object need not support IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDataUNK(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
                    object piData);
        
        /// <summary>
        /// The int-indexed counterpart of set_Data. Both marshal the value as a VARIANT but differ
        /// in the index type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetData(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
                    object vData);
        
        /// <summary>
        /// The returned BSTR is turned into a managed string by the marshaller, so the caller has
        /// no native string to free.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDataBSTR(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos);
        
        /// <summary>
        /// Typed reader that returns a ulong directly instead of a boxed VARIANT value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong GetDataUI8(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GetDataUI4(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ushort GetDataUI2(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos);
        
        /// <summary>
        /// Typed reader for a double at an int position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetDataR8(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos);
        
        /// <summary>
        /// The result arrives as an IDispatch pointer wrapped in a runtime callable wrapper. The
        /// caller has to cast it to a usable interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetDataDISP(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos);
        
        /// <summary>
        /// Like GetDataDISP, but the interface pointer is marshalled as IUnknown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object GetDataUNK(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos);
        
        /// <summary>
        /// The int-indexed counterpart of get_Data, returning the VARIANT at iVectPos as a boxed
        /// managed object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetData(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos);
        
        /// <summary>
        /// Takes no arguments, so where the data goes is decided by the COM object. Save2 takes an
        /// explicit stream instead.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save();
        
        /// <summary>
        /// Takes two byte arguments and no stream. Resume2 is the overload that reads from an
        /// explicit IAnsMultiplatformStream.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Resume(
                    [System.Runtime.InteropServices.InAttribute()]
                    byte cReadLittleEndian, 
                    [System.Runtime.InteropServices.InAttribute()]
                    byte cHostLittleEndian);
        
        /// <summary>
        /// The default value of 1 for copyAttachedTopology is compiled into each C# call site that
        /// omits it. To pass a different value, supply the argument explicitly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Copy(
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    IAnsMeshControl piControl, 
                    [System.Runtime.InteropServices.InAttribute()]
                    int copyAttachedTopology = 1);
        
        /// <summary>
        /// The file name is marshalled as a BSTR. The file is opened and written by the COM object,
        /// not by .NET file APIs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveToXML(
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                    string bstrFileName);
        
        /// <summary>
        /// Returns an int length reported by the COM object. GetData and the typed readers also use
        /// int positions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetDataLength();
        
        /// <summary>
        /// Returns an int from the COM object. The other control is marshalled as an
        /// IAnsMeshControl interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Compare(
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    IAnsMeshControl piControl);
        
        /// <summary>
        /// Clears data inside the COM object. Nothing managed is released by this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearData();
        
        /// <summary>
        /// Returns an int from the COM object rather than a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int HasUnitSystemDependence();
        
        /// <summary>
        /// The int-returning method form alongside the read-only bool Active property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int IsActive();
        
        /// <summary>
        /// Geometry-enabled state has no property form here. It is reached only through this
        /// int-based setter and GetGeometryEnabledFlag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetGeometryEnabledFlag(
                    [System.Runtime.InteropServices.InAttribute()]
                    int bFlag);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetGeometryEnabledFlag();
        
        /// <summary>
        /// Mesher-enabled state follows the same int-based Set/Get pattern as the geometry flag,
        /// with no property form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMesherEnabledFlag(
                    [System.Runtime.InteropServices.InAttribute()]
                    int bFlag);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetMesherEnabledFlag();
        
        /// <summary>
        /// Passes two uint values to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetPreview(
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulFilter0, 
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulFilter1);
        
        /// <summary>
        /// Both values come back through out parameters, so the caller declares two uint variables
        /// to receive them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetPreview(
                    out uint pulFilter0, 
                    out uint pulFilter1);
        
        /// <summary>
        /// The overridden flag is another int-based setter with no property form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetOverriddenFlag(
                    [System.Runtime.InteropServices.InAttribute()]
                    int bFlag);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetOverriddenFlag();
        
        /// <summary>
        /// Takes one part ID and one topology ID per call, unlike SetAttachedTopology, which passes
        /// several values at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTopology(
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulPartId, 
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulTopoId);
        
        /// <summary>
        /// Adds a single DSRefData, passed by value, unlike SetAttachedPersistentTopology, which
        /// takes a count and a reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddReference(
                    [System.Runtime.InteropServices.InAttribute()]
                    Melmedex.Common.Interop.idlDSLibrary.DSRefData cRefId);
        
        /// <summary>
        /// Takes only a part ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemovePart(
                    [System.Runtime.InteropServices.InAttribute()]
                    uint ulPartId);
        
        /// <summary>
        /// The stream is passed as an IAnsMultiplatformStream interface pointer, so the destination
        /// is supplied by the caller rather than chosen by the COM object as in Save.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save2(
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
        
        /// <summary>
        /// The stream-based counterpart of Save2. It reads through the caller-supplied
        /// IAnsMultiplatformStream instead of the byte arguments taken by Resume.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Resume2(
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
        
        /// <summary>
        /// Typed writer for a signed 32-bit value. Its reader, GetDataI4, is the only typed reader
        /// that uses a ref parameter instead of a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDataI4(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    int iData);
        
        /// <summary>
        /// The result comes back through ref int piData, not a return value. C# requires the
        /// variable to be definitely assigned before the call, so initialise it first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetDataI4(
                    [System.Runtime.InteropServices.InAttribute()]
                    int iVectPos, 
                    [System.Runtime.InteropServices.InAttribute()]
                    ref int piData);
        
        /// <summary>
        /// piNumTopos is a ref uint, so the caller must initialise it before the call, and ppTopos
        /// is an IntPtr passed by value that has to hold an address the native code writes into.
        /// EditorBrowsable Never keeps this pointer-based method out of IntelliSense.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetTopologyOnPart(uint iPartId, ref uint piNumTopos, System.IntPtr ppTopos);
        
        /// <summary>
        /// The non-manifold override flag follows the same int-based Set/Get pattern as the other
        /// flags here, with no property form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetNonManifoldOverrideFlag(
                    [System.Runtime.InteropServices.InAttribute()]
                    int bFlag);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNonManifoldOverrideFlag();
        
        /// <summary>
        /// Returns an int from the COM object. The second argument, pPartMgr, is marshalled as an
        /// IDispatch pointer, so any object passed must be exposable through IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int CompareFunctionalIdentical(
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    IAnsMeshControl piControl, 
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                    object pPartMgr);
    }
}
