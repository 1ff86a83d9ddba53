/*
 * Declares the managed, early-bound view of a dual COM interface for an object with a name, tags,
 * child collections and a list of scoped contact IDs. Collection properties such as Parameters,
 * Comments, Figures and Results return untyped IDispatch objects that the caller must cast again.
 * Scoping is read by index through NumScopingContacts and GetScopingContact, and edited through
 * the contact-ID methods. No member uses PreserveSig, so a failing HRESULT from the server
 * surfaces as an exception, not as a return value.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport with this Guid binds the interface to the server's IID. The Guid must match the
    /// registered interface exactly, or QueryInterface fails and casting the COM object to this
    /// type throws InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("d7979239-341d-4518-bc0e-0c1ccfcf3caa")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IDSContactToolAuto {
        
        /// <summary>
        /// Name is marshalled as a BSTR in both directions. A managed null string crosses as a null
        /// BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ID and Class declare only a getter, so each takes one vtable slot. Adding a setter here
        /// would shift every slot below it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        int ID {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        int Class {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            get;
        }
        
        /// <summary>
        /// Parent, Children and the other object-typed members are marshalled as IDispatch. The
        /// caller receives a runtime-callable wrapper to cast to a concrete interface or use
        /// late-bound, and a null pointer comes back as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        object Parent {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        object Children {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// AddComment, AddFigure and AddImage take no arguments and return an IDispatch object.
        /// Their DispIds are interleaved with the collection properties, so declaration order, not
        /// numeric order, fixes their slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();
        
        /// <summary>
        /// piSelectMgr travels as an IDispatch pointer and resType as an unsigned 32-bit value. A
        /// negative int cast to uint reaches the server as a large positive number; for example, -1
        /// becomes 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddResult([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr, [System.Runtime.InteropServices.InAttribute()] uint resType);
        
        /// <summary>
        /// Takes the same first two arguments as AddResult plus a signed responseType. Arguments
        /// are positional for both vtable and IDispatch calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(17)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddResultChart([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr, [System.Runtime.InteropServices.InAttribute()] uint resType, [System.Runtime.InteropServices.InAttribute()] int responseType);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        object Parameters {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The eObjectState value crosses the COM boundary as its underlying integer. A value the
        /// enum does not define still arrives, only without a named member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
        object Comments {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
        object Figures {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
        object Results {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(16)))]
        object ResultCharts {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(16)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// ScopingMethod is a read-write enum that is passed as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(20)))]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ScopingMethod {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(20)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(20)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// GeometrySelection has only a setter, so its current value cannot be read back through
        /// this interface. A managed object passed here is handed over as its IDispatch pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(30)))]
        object GeometrySelection {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(30)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// ContactSideScoping takes no argument, unlike get_ScopedContactSide and
        /// set_ScopedContactSide below, which take a ContactId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(35)))]
        Melmedex.Common.Interop.DSObjectTypes.DSContactSideScoping ContactSideScoping {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(35)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(35)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(18)))]
        object ResultTables {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(18)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(19)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddResultTable([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr, [System.Runtime.InteropServices.InAttribute()] uint resTableType);
        
        /// <summary>
        /// NumScopingContacts bounds the Index passed to GetScopingContact. That method returns a
        /// uint, the same type as the ContactId parameters below, so the result can be passed
        /// straight back to them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(240)))]
        int NumScopingContacts {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(240)))]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(245)))]
        uint GetScopingContact([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// C# cannot declare a COM property that takes an argument, so the parametrised
        /// ScopedContactActive appears as a get_/set_ pair sharing DispId 250. The pair fills two
        /// consecutive slots, getter first, and must stay adjacent in this order. By default, bool
        /// is marshalled as VARIANT_BOOL for COM interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(250)))]
        bool get_ScopedContactActive([System.Runtime.InteropServices.InAttribute()] uint ContactId);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(250)))]
        void set_ScopedContactActive([System.Runtime.InteropServices.InAttribute()] uint ContactId, [System.Runtime.InteropServices.InAttribute()] bool newVal);
        
        /// <summary>
        /// This is a second parametrised property, with DispId 270, declared between 250 and 255.
        /// Its place in the vtable follows this position, not its number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(270)))]
        Melmedex.Common.Interop.DSObjectTypes.DSContactSideScoping get_ScopedContactSide([System.Runtime.InteropServices.InAttribute()] uint ContactId);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(270)))]
        void set_ScopedContactSide([System.Runtime.InteropServices.InAttribute()] uint ContactId, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSContactSideScoping newVal);
        
        /// <summary>
        /// AddScopedContact and RemoveScopedContact take one contact ID and return nothing. A
        /// rejection by the server arrives only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(255)))]
        void AddScopedContact([System.Runtime.InteropServices.InAttribute()] uint ContactId);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(256)))]
        void RemoveScopedContact([System.Runtime.InteropServices.InAttribute()] uint ContactId);
        
        /// <summary>
        /// OperateOnSelection and OperateOnContactList take the same DSToolScopingOperation
        /// argument. One receives its contacts as an IDispatch selection object, the other as a
        /// BSTR string whose format is not defined by this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(302)))]
        void OperateOnSelection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSelection, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSToolScopingOperation Operation);
        
        /// <summary>
        /// ApplyDefaultScoping and VerifyToolScoping take no arguments. Their outcome is seen only
        /// through exceptions or by reading the scoping members again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(303)))]
        void ApplyDefaultScoping();
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(304)))]
        void VerifyToolScoping();
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(305)))]
        void OperateOnContactList([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string contactList, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSToolScopingOperation Operation);
        
        /// <summary>
        /// ParameterSet has DispId 8 but sits after DispId 305 in declaration order. Its slot comes
        /// from this position, so it must not be moved up beside Parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
        object ParameterSet {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(306)))]
        object Images {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(306)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(307)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// get_Tag and set_Tag form another parametrised property, sharing DispId 10006 and indexed
        /// by a uint. Like the other pairs, they must stay adjacent with the getter first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10006)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10006)))]
        void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag and RemoveTag identify a tag by its string value, while get_Tag and set_Tag use a
        /// numeric index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10003)))]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10004)))]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10005)))]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is declared last and holds the final vtable slot. Members added anywhere but
        /// after it would shift existing slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10002)))]
        uint TagCount {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(10002)))]
            get;
        }
    }
}
