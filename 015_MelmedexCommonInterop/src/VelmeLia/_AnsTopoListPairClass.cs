/*
 * Gives .NET code a COM-created pair of topology lists, a source side and a target side, each
 * keyed by part and topology ids. Every member is extern with InternalCall, so all state lives in
 * the COM object, and none of the members here carries a DispId. Entries go in as plain ids
 * through AddSource and AddTarget, or as DSRefData persistent references through the Set and
 * AddPersistent methods. They come out as ILongs lists, as counts per side or per part, or as raw
 * persistent arrays. Save, Resume, Resume2, Save3 and Resume3 handle persistence, while Copy and
 * Compare work against another IAnsTopoListPair.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.VelmeLia
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.idlDSLibrary;
    
    
    /// <summary>
    /// The coclass _AnsTopoListPairClass.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("BCD6DEB1-ACC9-400D-AE7F-199A2AED0EA8")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    public class _AnsTopoListPairClass : IAnsTopoListPair
    {
        
        /// <summary>
        /// Compare passes piOther in as an interface pointer and returns an int whose values are
        /// produced by the COM object, not by managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Compare([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsTopoListPair piOther);
        
        /// <summary>
        /// Save takes no stream, unlike Save3. EditorBrowsable Never only hides it from
        /// IntelliSense and does not block calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void Save();
        
        /// <summary>
        /// Both endianness indicators travel as single bytes rather than bool, so callers must pass
        /// byte values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void Resume([System.Runtime.InteropServices.InAttribute()] byte cReadLittleEndian, [System.Runtime.InteropServices.InAttribute()] byte cHostLittleEndian);
        
        /// <summary>
        /// Copy takes the other pair in only, as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Copy([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsTopoListPair piOther);
        
        /// <summary>
        /// Returns the source side's part ids as an ILongs interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.ILongs GetSourceParts();
        
        /// <summary>
        /// Returns the source topology ids as an ILongs without filtering by part, whereas
        /// GetSourceToposOnPart narrows the list to one part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.ILongs GetSourceTopos();
        
        /// <summary>
        /// ulPart is unsigned, like the part id given to AddSource, and selects which part's
        /// topology ids are returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.ILongs GetSourceToposOnPart([System.Runtime.InteropServices.InAttribute()] uint ulPart);
        
        /// <summary>
        /// Returns an unsigned count for the whole source side, while GetNumSourceOnPart counts
        /// only one part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GetNumSource();
        
        /// <summary>
        /// The per-part count takes the same unsigned part id as GetSourceToposOnPart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GetNumSourceOnPart([System.Runtime.InteropServices.InAttribute()] uint ulPart);
        
        /// <summary>
        /// The target getters mirror the source getters one for one, so a change to one side
        /// usually needs the same change to the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.ILongs GetTargetParts();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.ILongs GetTargetTopos();
        
        /// <summary>
        /// ulPart filters the target topology ids exactly as it does for GetSourceToposOnPart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.ILongs GetTargetToposOnPart([System.Runtime.InteropServices.InAttribute()] uint ulPart);
        
        /// <summary>
        /// Returns an unsigned count for the whole target side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GetNumTarget();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GetNumTargetOnPart([System.Runtime.InteropServices.InAttribute()] uint ulPart);
        
        /// <summary>
        /// AddSource takes a part id and a topology id together as unsigned values. The same part
        /// id later selects results in the OnPart queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddSource([System.Runtime.InteropServices.InAttribute()] uint ulPart, [System.Runtime.InteropServices.InAttribute()] uint ulTopo);
        
        /// <summary>
        /// AddTarget mirrors AddSource, writing to the target side instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTarget([System.Runtime.InteropServices.InAttribute()] uint ulPart, [System.Runtime.InteropServices.InAttribute()] uint ulTopo);
        
        /// <summary>
        /// ulNumRefs travels with a reference to a DSRefData in the usual count-plus-first-element
        /// form, so the count must match the entries reachable from pcRefs. For example, a count of
        /// 3 needs three consecutive entries starting at the referenced one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetPersistentSourceTopology([System.Runtime.InteropServices.InAttribute()] uint ulNumRefs, [System.Runtime.InteropServices.InAttribute()] ref Melmedex.Common.Interop.idlDSLibrary.DSRefData pcRefs);
        
        /// <summary>
        /// pulNumRefs returns the count. ppcRefs is an IntPtr passed by value and marked Out, so
        /// native code can only write through the address it holds. The caller therefore passes the
        /// address of a pointer-sized slot and reads the array pointer from that slot after the
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetPersistentSourceTopology(out uint pulNumRefs, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppcRefs);
        
        /// <summary>
        /// Works like SetPersistentSourceTopology for the target side, with the same rule that the
        /// count and the referenced entries must agree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetPersistentTargetTopology([System.Runtime.InteropServices.InAttribute()] uint ulNumRefs, [System.Runtime.InteropServices.InAttribute()] ref Melmedex.Common.Interop.idlDSLibrary.DSRefData pcRefs);
        
        /// <summary>
        /// Works like GetPersistentSourceTopology: the caller passes the address of a pointer-sized
        /// slot in ppcRefs and reads both the count and the pointer after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetPersistentTargetTopology(out uint pulNumRefs, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppcRefs);
        
        /// <summary>
        /// Passes one DSRefData by value, the single-entry counterpart of
        /// SetPersistentSourceTopology.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddPersistentSource([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.idlDSLibrary.DSRefData cRef);
        
        /// <summary>
        /// The single-entry counterpart of SetPersistentTargetTopology, passing one DSRefData by
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddPersistentTarget([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.idlDSLibrary.DSRefData cRef);
        
        /// <summary>
        /// Resume2 takes no arguments, unlike Resume, which takes two endianness bytes, and
        /// Resume3, which takes a stream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void Resume2();
        
        /// <summary>
        /// Save3 takes an IAnsMultiplatformStream interface pointer in only, just as Resume3 does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save3([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Resume3([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
    }
}
