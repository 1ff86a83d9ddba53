#pragma warning disable 1591

namespace WelsaFen.ReferenceManager.COM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Because the interface is IUnknown-based, each member is called through a vtable slot fixed
    /// by its position after the three IUnknown slots. Inserting, removing or reordering any member
    /// below shifts every later call onto the wrong native function. No member sets PreserveSig, so
    /// a failing HRESULT is turned into a thrown exception instead of being returned.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("d38ca700-552a-42b8-9ed0-1094e6c3b0e1")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenReferenceManagerCOM
    {
        
        // Method added in order to expose an IMelvirenReferenceManager handle
        // as an IMelvirenReferenceManagerCOM interface pointer
        //
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);
        
        /// <summary>
        /// The id is passed by value, and the returned interface pointer is wrapped as a managed
        /// object, with a null pointer arriving as null. A failing HRESULT throws instead, so a
        /// null result and a failed lookup reach the caller by different paths.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenTopologyReferenceCOM GetTopologyReference([InAttribute()] UInt64 refId);
        
        /// <summary>
        /// The part-specific interface it returns also carries the shared IMimeLixonentReferenceCOM
        /// members, so IsEqual and ComponentType can be called on the result directly.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenPartReferenceCOM GetPartReference([InAttribute()] UInt64 refId);
        
        /// <summary>
        /// Works like GetPartReference but hands back the assembly interface, whose own last slot
        /// is AssemblyId instead of PartId.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenAssemblyReferenceCOM GetAssemblyReference([InAttribute()] UInt64 refId);
        
        /// <summary>
        /// Takes a 64-bit attrId, while the returned attribute reference reports ids as 32-bit uint
        /// through Id and GetAttributeId. An id above uint.MaxValue passed in here therefore cannot
        /// be read back unchanged from those getters.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenAttributeReferenceCOM GetAttributeReference([InAttribute()] UInt64 attrId);
    }
    
    [ComImportAttribute()]
    [GuidAttribute("345873b4-d734-4555-8702-a3d103656a58")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMimeLixonentReferenceCOM
    {
        
        // Method added in order to expose an IMimeLixonentReference handle
        // as an IMimeLixonentReferenceCOM interface pointer
        //
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);
        
        /// <summary>
        /// UnmanagedType.I1 marshals the result as a one-byte boolean; without it the runtime would
        /// use the wider default COM boolean and misread the returned value. Compare references
        /// with this method rather than with == on the wrappers, because == on interface references
        /// only checks managed object identity.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqual([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM reference);

        /// <summary>
        /// The getter takes the slot after IsEqual. The enum travels as a 32-bit integer, and a
        /// native value with no named member still arrives unchanged, so a switch over
        /// ComponentType should keep a default branch.
        /// </summary>
        mimeLixonentType ComponentType
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Slot order here is Add, get_Item, Count, GetHandle, AddConcrete. The other single-item
    /// collections use the same order with their own element types. get_Item is a plain method
    /// rather than an indexer, and its uint index means a negative index cannot be passed at all.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("c9abd2ba-7352-4d76-ba6f-14a22969ce1e")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenTopologyReferenceCOMColl
    {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM piTopoRef);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenTopologyReferenceCOM get_Item([InAttribute()] uint index);
        
        /// <summary>
        /// Count is a getter-only property that takes one slot between get_Item and GetHandle. Each
        /// read is a native call, so a loop like for (uint i = 0; i &lt; coll.Count; i++) repeats
        /// that call on every test unless Count is read once beforehand.
        /// </summary>
        uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);
        
        /// <summary>
        /// The argument is a pointer-sized IntPtr, not an interface, so the marshaller passes the
        /// raw value with no reference counting or conversion. Keeping whatever it points to alive
        /// is up to the caller.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddConcrete(IntPtr DONOTUSE);
    }
    
    /// <summary>
    /// Items are whole topology reference collections, which gives two levels of indexing. get_Item
    /// here yields an IMelvirenTopologyReferenceCOMColl, and that collection's own get_Item yields
    /// single topology references.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("0c684dd0-af66-4e02-bf6c-2e88cf7e934e")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenTopologyReferenceCOMCollOfColl
    {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOMColl topoRefColl);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenTopologyReferenceCOMColl get_Item([InAttribute()] uint index);
        
        uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddConcrete(IntPtr DONOTUSE);
    }
    
    /// <summary>
    /// Unlike the part and assembly references, this interface does not derive from
    /// IMimeLixonentReferenceCOM, so it has no IsEqual or ComponentType. Its slots are GetHandle
    /// followed by the four getters in the order they are declared.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("ed12b407-525c-4eef-b5b6-7cd418a930a7")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenTopologyReferenceCOM
    {
        
        // Method added in order to expose an IMelvirenTopologyReference handle
        // as an IMelvirenTopologyReferenceCOM interface pointer
        //
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);
        
        /// <summary>
        /// The ids are 64-bit here, while IMelvirenModelerReferenceCOM.Id is 32-bit. Narrowing one
        /// into the other can lose the upper bits.
        /// </summary>
        UInt64 ReferenceId
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// PartId and TopoId are separate 64-bit getters, each its own native call, so reading all
        /// four properties of one reference costs four COM calls.
        /// </summary>
        UInt64 PartId
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        UInt64 TopoId
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        melvirenTopologyType TopologyType
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Add takes a key reference and a value reference in one call, and get_Key and get_Value each
    /// take an index, with a single Count. GetHandle is declared first here, whereas the other
    /// collections put it after Count, so this layout differs from theirs slot for slot.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("a0b96762-e489-484d-be18-15f5752dd4a7")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenTopologyReferencePairCOMColl
    {
        
        // Method added in order to expose an IMelvirenTopologyReferencePairColl handle
        // as an IMelvirenTopologyReferencePairCOMColl interface pointer
        //
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM keyRef, [InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM valRef);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenTopologyReferenceCOM get_Key([InAttribute()] uint index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenTopologyReferenceCOM get_Value([InAttribute()] uint index);
        
        uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes two pointer-sized values, both passed through raw with no marshalling or reference
        /// counting.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddConcrete(IntPtr DONOTUSE1, IntPtr DONOTUSE2);
    }
    
    [ComImportAttribute()]
    [GuidAttribute("83724a2c-ad3e-49eb-bcb9-82bf3bed8580")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenPartReferenceCOMColl
    {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMelvirenPartReferenceCOM partRef);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenPartReferenceCOM get_Item([InAttribute()] uint index);
        
        uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddConcrete(IntPtr DONOTUSE);
    }
    
    /// <summary>
    /// COM interop does not carry base interface members into a derived interface's vtable.
    /// GetHandle, IsEqual and ComponentType are therefore redeclared with new to fill the inherited
    /// slots in the same order as IMimeLixonentReferenceCOM, and GetHandle_1 and PartId follow as
    /// this interface's own slots. Dropping a redeclaration would shift PartId onto the wrong
    /// native function.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("af5ed03a-7fcf-40bb-b937-16a30d0b1748")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenPartReferenceCOM : IMimeLixonentReferenceCOM
    {
        
        // Method added in order to expose an IMelvirenPartReference handle
        // as an IMelvirenPartReferenceCOM interface pointer
        //
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void GetHandle(IntPtr DONOTUSE);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsEqual([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM reference);

        new mimeLixonentType ComponentType
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The different name lets this second IntPtr slot coexist with the redeclared GetHandle
        /// above, which has the same signature.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle_1(IntPtr DONOTUSE);
        
        UInt64 PartId
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Has the same slot layout as IMelvirenPartReferenceCOM, with AssemblyId in the last slot.
    /// Casting a base reference to either derived interface issues a QueryInterface on the native
    /// object, so the cast succeeds only if that object supports the requested interface.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("63bbd83f-3ec4-4f94-86a5-579210f0681d")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenAssemblyReferenceCOM : IMimeLixonentReferenceCOM
    {

        // Method added in order to expose an IMelvirenAssemblyReference handle
        // as an IMelvirenAssemblyReferenceCOM interface pointer
        //
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void GetHandle(IntPtr DONOTUSE);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsEqual([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM reference);

        new mimeLixonentType ComponentType
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle_1(IntPtr DONOTUSE);

        UInt64 AssemblyId
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Constructing it with new activates the COM class with this GUID, so that class must be
    /// registered or otherwise activatable, or construction throws. With ClassInterfaceType.None no
    /// class interface is generated, and the extern members reach the native object through
    /// IMimeLixonentReferenceCOMColl, which is declared further down.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("2da79eea-8707-4388-b725-85c490f3e288")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class _MimeLixonentReferenceCOMCollClass : IMimeLixonentReferenceCOMColl
    {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Add([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM componentRef);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMimeLixonentReferenceCOM get_Item([InAttribute()] uint index);

        public virtual extern uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(IntPtr DONOTUSE);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddConcrete(IntPtr DONOTUSE);

    }

    /// <summary>
    /// Base for the attribute and parameter references, with GetHandle and a 32-bit Id as its only
    /// slots. Both derived interfaces redeclare these two members, so the pair stays first in their
    /// vtables.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("e4610f42-9081-4c4b-9f50-78663c20d57f")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenModelerReferenceCOM
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);

        uint Id
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }

    [ComImportAttribute()]
    [GuidAttribute("66cbee76-a51f-43b9-a214-8113c8def876")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenAttributeReferenceCOM : IMelvirenModelerReferenceCOM
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void GetHandle(IntPtr DONOTUSE);

        new uint Id
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// GetHandle_1 and GetAttributeId are this interface's own slots after the two inherited
        /// ones. GetAttributeId is a separate native call from Id, although both return uint.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle_1(IntPtr DONOTUSE);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        uint GetAttributeId();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        melvirenAttributeType GetAttributeType();

        /// <summary>
        /// Returns the referenced component as the base interface. Its ComponentType can be checked
        /// before casting to the part or assembly interface; a cast the native object does not
        /// support throws InvalidCastException.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMimeLixonentReferenceCOM GetComponentReference();
    }

    /// <summary>
    /// Has the same two inherited slots as the attribute reference, then GetHandle_1 and
    /// GetParameterType. IMelvirenReferenceManagerCOM has no getter that returns this type.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("ee8051a5-a947-45eb-8987-f93171403293")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenParameterReferenceCOM : IMelvirenModelerReferenceCOM
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void GetHandle(IntPtr DONOTUSE);

        new uint Id
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle_1(IntPtr DONOTUSE);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        melvirenParameterType GetParameterType();
    }

    /// <summary>
    /// Add accepts the base component interface, so part and assembly references can sit in one
    /// collection. get_Item hands items back as that base type, which callers cast when they need
    /// the derived members.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("c2c12fa9-6c44-47c0-81c9-4e19be0e2e47")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMimeLixonentReferenceCOMColl
    {

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM componentRef);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMimeLixonentReferenceCOM get_Item([InAttribute()] uint index);

        uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddConcrete(IntPtr DONOTUSE);
    }

    /// <summary>
    /// Creatable through new, which activates the COM class with this GUID. Its members forward to
    /// IMelvirenTopologyReferenceCOMColl.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("936e9ff6-0872-493b-badf-6a529db4400e")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class _MelvirenTopologyReferenceCOMCollClass : IMelvirenTopologyReferenceCOMColl
    {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Add([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM piTopoRef);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenTopologyReferenceCOM get_Item([InAttribute()] uint index);

        public virtual extern uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(IntPtr DONOTUSE);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddConcrete(IntPtr DONOTUSE);
    }

    [ComImportAttribute()]
    [GuidAttribute("0917a7e4-f338-4ae2-afcc-a61207d925b6")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenAssemblyReferenceCOMColl
    {

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMelvirenAssemblyReferenceCOM assemblyRef);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenAssemblyReferenceCOM get_Item([InAttribute()] uint index);

        uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetHandle(IntPtr DONOTUSE);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddConcrete(IntPtr DONOTUSE);
    }

    /// <summary>
    /// Creatable entry point. Constructing it activates the native reference manager through the
    /// COM class GUID, and every call goes through IMelvirenReferenceManagerCOM.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("6d05e299-1645-4e3e-b8df-15d345da83fd")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class _MelvirenReferenceManagerCOMClass : IMelvirenReferenceManagerCOM
    {

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(IntPtr DONOTUSE);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenTopologyReferenceCOM GetTopologyReference([InAttribute()] UInt64 refId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenPartReferenceCOM GetPartReference([InAttribute()] UInt64 refId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenAssemblyReferenceCOM GetAssemblyReference([InAttribute()] UInt64 refId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenAttributeReferenceCOM GetAttributeReference([InAttribute()] UInt64 attrId);
    }

    /// <summary>
    /// Creatable assembly reference collection. Its members forward to
    /// IMelvirenAssemblyReferenceCOMColl.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("5a03baaa-3bbb-4ea8-b07b-41339363dbbb")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class _MelvirenAssemblyReferenceCOMCollClass : IMelvirenAssemblyReferenceCOMColl
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Add([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMelvirenAssemblyReferenceCOM assemblyRef);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenAssemblyReferenceCOM get_Item([InAttribute()] uint index);

        public virtual extern uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(IntPtr DONOTUSE);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddConcrete(IntPtr DONOTUSE);
    }

    /// <summary>
    /// Creatable part reference collection. Its members forward to IMelvirenPartReferenceCOMColl.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("eef36d66-0faf-47ff-aebc-713798388db6")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class _MelvirenPartReferenceCOMCollClass : IMelvirenPartReferenceCOMColl
    {

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Add([InAttribute()] [MarshalAs(UnmanagedType.Interface)] IMelvirenPartReferenceCOM partRef);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenPartReferenceCOM get_Item([InAttribute()] uint index);

        public virtual extern uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetHandle(IntPtr DONOTUSE);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddConcrete(IntPtr DONOTUSE);
    }
}

namespace WelsaFen.ReferenceManager
{
    /// <summary>
    /// The numbers must equal the native component type codes, because ComponentType casts the raw
    /// integer straight to this enum. COMP_TYPE_UNKNOWN is 0, so default(mimeLixonentType) reads as
    /// unknown.
    /// </summary>
    public enum mimeLixonentType
    {
        COMP_TYPE_UNKNOWN = 0,
        COMP_TYPE_ASSEMBLY = 1,
        COMP_TYPE_PART = 2,
        COMP_TYPE_ASSEMBLY_MESH = 3,
        COMP_TYPE_PART_MESH = 4,
        COMP_TYPE_MESH_REGION = 5,
        COMP_TYPE_GROUP = 6
    } 

    /// <summary>
    /// The numbers must stay equal to the native values. PARAM_TYPE_UNKNOWN is 0, which is also
    /// what default(melvirenParameterType) gives.
    /// </summary>
    public enum melvirenParameterType
    {
        PARAM_TYPE_UNKNOWN = 0,
        PARAM_TYPE_INT = 1,
        PARAM_TYPE_LENGTH = 2,
        PARAM_TYPE_RADIUS = 3,
        PARAM_TYPE_DIAMETER = 4,
        PARAM_TYPE_ANGLE = 5,
        PARAM_TYPE_DISTANCE = 6,
        PARAM_TYPE_OFFSET = 7,
        /// <summary>
        /// THICKNESS at 8 is the highest named value. These are sequential codes, not bit flags, so
        /// a raw 9 from GetParameterType becomes an unnamed enum value.
        /// </summary>
        PARAM_TYPE_THICKNESS = 8
    }

    /// <summary>
    /// TOPO_TYPE_NONE is 0 and equals default(melvirenTopologyType). The values are sequential
    /// rather than flags, so combining them with | gives a misleading result: for example, VERTEX |
    /// EDGE is 1 | 2 = 3, which reads as FACE.
    /// </summary>
    public enum melvirenTopologyType
    {
        TOPO_TYPE_NONE = 0,
        TOPO_TYPE_VERTEX = 1,
        TOPO_TYPE_EDGE = 2,
        TOPO_TYPE_FACE = 3,
        TOPO_TYPE_BODY = 4,
        TOPO_TYPE_PART = 5,
        TOPO_TYPE_ASSEMBLY = 6
    }

    /// <summary>
    /// Every value is a distinct bit, so OR-ing them keeps each state readable. For example ACTIVE
    /// | SUPPRESSED is 3. No member is 0, so default(melvirenEntityState) matches none of the named
    /// states.
    /// </summary>
    public enum melvirenEntityState
    {
        ENTITY_STATE_ACTIVE = 1,
        ENTITY_STATE_SUPPRESSED = 2,
        /// <summary>
        /// DISABLED is 4, the third bit, so a value of 7 holds all three states. (state &amp;
        /// ENTITY_STATE_DISABLED) != 0 tests this state alone, whatever other bits are set.
        /// </summary>
        ENTITY_STATE_DISABLED = 4
    }
}

#pragma warning restore 1591
