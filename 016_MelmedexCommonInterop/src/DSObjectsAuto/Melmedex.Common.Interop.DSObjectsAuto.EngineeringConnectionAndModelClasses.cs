/*
 * Declares two COM-imported classes through which managed code creates and drives an engineering
 * connection object and an engineering model object that live in a COM server. No member has a
 * managed body: each extern member marked InternalCall is routed by the runtime to the underlying
 * COM object. Each class carries a GUID, so constructing it with new asks COM to create that
 * coclass, and callers reach it through the interface it lists. Both classes share the same tag
 * members. The model adds methods to load and save XML, transfer CAD geometry, run operations and
 * commit, each paired with a bool query that only the server answers.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with a Guid makes new on this class call COM to create the coclass with that
    /// CLSID. ClassInterfaceType 0 is None, so no extra class interface is generated and every call
    /// goes through IDSEngineeringConnectionAuto. TypeLibTypeFlags 2 is FCanCreate, which marks the
    /// coclass as creatable.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("8584c32a-cde5-485d-83d5-bd4ec7ff507a")]
    [TypeLibTypeAttribute(((short)(2)))]
    [ClassInterfaceAttribute(((short)(0)))]
    public class _DSEngineeringConnectionAutoClass : IDSEngineeringConnectionAuto
    {
        /// <summary>
        /// The getter and setter share DispId 1, and IDispatch tells them apart by the property-get
        /// or property-put flag rather than by number. Strings cross as BSTR in both directions,
        /// and a null string is sent as a null BSTR.
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern string Name
        {
            [DispIdAttribute(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only, because there is no setter, so assigning ID in managed code fails at compile
        /// time rather than at the server.
        /// </summary>
        [DispIdAttribute(2)]
        public virtual extern int ID
        {
            [DispIdAttribute(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The int is passed through exactly as the server reports it, and nothing here maps it to
        /// a type.
        /// </summary>
        [DispIdAttribute(3)]
        public virtual extern int Class
        {
            [DispIdAttribute(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The parent comes back as an IDispatch pointer wrapped in a runtime callable wrapper
        /// typed as object, so callers must cast it or late-bind to use it. A null from the server
        /// arrives as null.
        /// </summary>
        [DispIdAttribute(4)]
        public virtual extern object Parent
        {
            [DispIdAttribute(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The collection is typed only as object, so its members can be reached only by casting to
        /// a known interface or through late binding.
        /// </summary>
        [DispIdAttribute(5)]
        public virtual extern object Children
        {
            [DispIdAttribute(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The enum is marshalled as its underlying integer without validation, so a value the
        /// server returns that matches no eObjectState member still arrives unchanged.
        /// </summary>
        [DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispIdAttribute(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(10)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [DispIdAttribute(10)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(10)]
            [param: In()]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Write-only: there is no getter, so a selection once assigned cannot be read back through
        /// this class. The value is marshalled as IDispatch, so it must expose that interface. A
        /// managed object is handed over through a COM callable wrapper.
        /// </summary>
        [DispIdAttribute(11)]
        public virtual extern object GeometrySelection
        {
            [DispIdAttribute(11)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Returns whatever IDispatch object the server produces. The Comments, Figures and Images
        /// collections beside it are separate members, so callers that need the new item in a
        /// collection read that collection again.
        /// </summary>
        [DispIdAttribute(22)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        [DispIdAttribute(23)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        [DispIdAttribute(24)]
        public virtual extern object Comments
        {
            [DispIdAttribute(24)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(25)]
        public virtual extern object Figures
        {
            [DispIdAttribute(25)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(26)]
        public virtual extern object Images
        {
            [DispIdAttribute(26)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(27)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// This method and set_Tag both use DispId 10006, because together they form one indexed
        /// Tag property on the COM side. C# has no named indexed properties, so they appear here as
        /// explicit methods. The index is uint, so a negative int cast to it becomes a large value
        /// such as 4294967295. A failing HRESULT from the server surfaces as an exception, because
        /// PreserveSig is not set.
        /// </summary>
        [DispIdAttribute(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([In()] uint index);
        
        [DispIdAttribute(10006)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Adding and removing tags go through separate DispIds, 10003 and 10004. Whether
        /// duplicates or missing tags are rejected is decided by the server, and any failure
        /// HRESULT is thrown as an exception.
        /// </summary>
        [DispIdAttribute(10003)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispIdAttribute(10004)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Exposed as a get_ method, which makes it the getter of an indexed property keyed by the
        /// tag string. The bool uses COM interop's default VARIANT_BOOL marshalling.
        /// </summary>
        [DispIdAttribute(10005)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// Because the count is unsigned, TagCount - 1 wraps to 4294967295 when the count is 0. A
        /// loop written as i &lt;= TagCount - 1 therefore never ends on an empty tag list, while i
        /// &lt; TagCount stops immediately.
        /// </summary>
        [DispIdAttribute(10002)]
        public virtual extern uint TagCount
        {
            [DispIdAttribute(10002)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// No arguments and no result. The only signal of failure is an exception raised from a
        /// failing HRESULT.
        /// </summary>
        [DispIdAttribute(28)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateConnection();
        
        /// <summary>
        /// These four scaffold doubles are passed straight to the server with no range checks in
        /// managed code, so any limits on them are applied only by the COM object.
        /// </summary>
        [DispIdAttribute(29)]
        public virtual extern double ScaffoldConstantSize
        {
            [DispIdAttribute(29)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(29)]
            [param: In()]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispIdAttribute(30)]
        public virtual extern double ScaffoldAbsoluteDistanceTol
        {
            [DispIdAttribute(30)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(30)]
            [param: In()]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispIdAttribute(31)]
        public virtual extern double ScaffoldRelativeDistanceTol
        {
            [DispIdAttribute(31)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(31)]
            [param: In()]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispIdAttribute(32)]
        public virtual extern double ScaffoldWingRelativeTol
        {
            [DispIdAttribute(32)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(32)]
            [param: In()]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
    }
    
    /// <summary>
    /// Same import pattern as the connection class, with its own CLSID and IDSEngineeringModelAuto
    /// as the interface callers use. DispIds belong to each interface, so a member with the same
    /// name can carry a different number here; AddComment is 10 here but 22 on the connection.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("156fd0b5-4069-4fb5-9b7d-26c0ebf60f45")]
    [TypeLibTypeAttribute(((short)(2)))]
    [ClassInterfaceAttribute(((short)(0)))]
    public class _DSEngineeringModelAutoClass : IDSEngineeringModelAuto
    {
        [DispIdAttribute(1)]
        public virtual extern string Name
        {
            [DispIdAttribute(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispIdAttribute(2)]
        public virtual extern int ID
        {
            [DispIdAttribute(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(3)]
        public virtual extern int Class
        {
            [DispIdAttribute(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(4)]
        public virtual extern object Parent
        {
            [DispIdAttribute(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(5)]
        public virtual extern object Children
        {
            [DispIdAttribute(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parameters (DispId 6) and ParameterSet (DispId 8) are distinct members with different
        /// dispatch numbers. Both return untyped IDispatch objects.
        /// </summary>
        [DispIdAttribute(6)]
        public virtual extern object Parameters
        {
            [DispIdAttribute(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispIdAttribute(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        [DispIdAttribute(11)]
        public virtual extern object Comments
        {
            [DispIdAttribute(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        [DispIdAttribute(13)]
        public virtual extern object Figures
        {
            [DispIdAttribute(13)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Declared after Figures although its DispId is lower. Callers that bind through IDispatch
        /// find members by DispId, not by their order in this file.
        /// </summary>
        [DispIdAttribute(8)]
        public virtual extern object ParameterSet
        {
            [DispIdAttribute(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(14)]
        public virtual extern object Images
        {
            [DispIdAttribute(14)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        [DispIdAttribute(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([In()] uint index);
        
        [DispIdAttribute(10006)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispIdAttribute(10003)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispIdAttribute(10004)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        [DispIdAttribute(10005)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        [DispIdAttribute(10002)]
        public virtual extern uint TagCount
        {
            [DispIdAttribute(10002)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Each Can method returns a bool computed by the server. Nothing in this class makes a
        /// caller check it before invoking the matching action, so calling the action directly
        /// relies entirely on the server to refuse it.
        /// </summary>
        [DispIdAttribute(30)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanTransferCADGeometry();
        
        [DispIdAttribute(31)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanRunNextOperation();
        
        [DispIdAttribute(32)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanExecuteAllOperations();
        
        /// <summary>
        /// CanSaveXmlFile uses DispId 34 and CanLoadXmlFile uses 33, the reverse of their
        /// declaration order. Their pairing with SaveMaestroXml and LoadMaestroXml exists only
        /// through the names.
        /// </summary>
        [DispIdAttribute(34)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanSaveXmlFile();
        
        [DispIdAttribute(33)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanLoadXmlFile();
        
        [DispIdAttribute(36)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool CanCommit();
        
        /// <summary>
        /// Returns the new workflow group as IDispatch. It is a separate object from the
        /// WorkflowGroups collection read through DispId 50.
        /// </summary>
        [DispIdAttribute(51)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddWorkflowGroup();
        
        /// <summary>
        /// The progress object is marshalled as an interface pointer of type IAnsProgress, so a
        /// managed implementation is exposed to the server through a COM callable wrapper for the
        /// duration of the call.
        /// </summary>
        [DispIdAttribute(40)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void TransferCADGeometry([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piAnsProgress);
        
        /// <summary>
        /// The file name travels to the server as a BSTR, and the server opens the file, so a
        /// missing or unreadable file is reported as an exception from its failure HRESULT.
        /// </summary>
        [DispIdAttribute(41)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void LoadMaestroXml([In()] [MarshalAs(UnmanagedType.BStr)] string xmlFileName);
        
        [DispIdAttribute(42)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SaveMaestroXml([In()] [MarshalAs(UnmanagedType.BStr)] string xmlFileName);
        
        /// <summary>
        /// RunNextOperation and RunAllOperations take no arguments and return nothing. Progress can
        /// be observed only by querying state afterwards, for example through CanRunNextOperation.
        /// </summary>
        [DispIdAttribute(43)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RunNextOperation();
        
        [DispIdAttribute(44)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RunAllOperations();
        
        [DispIdAttribute(45)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void CommitPrimeMesh();
        
        [DispIdAttribute(50)]
        public virtual extern object WorkflowGroups
        {
            [DispIdAttribute(50)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a BSTR converted to a managed string. What counts as the selection is held by
        /// the server, not by this class.
        /// </summary>
        [DispIdAttribute(60)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern string GetInfoStringOfSelected();
        
        /// <summary>
        /// Marshalled as IUnknown rather than IDispatch, so the returned wrapper cannot be
        /// late-bound through IDispatch and must be cast to a COM interface it supports.
        /// </summary>
        [DispIdAttribute(61)]
        public virtual extern object WBPrimeMesh
        {
            [DispIdAttribute(61)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Uses DispId 100, outside the ranges of the other members. Like the rest it acts on
        /// server-side state, here the current selection, and reports failure only through an
        /// exception.
        /// </summary>
        [DispIdAttribute(100)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteOperationOnSelection();
    }
}
