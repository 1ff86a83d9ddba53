/*
 * Declares runtime-callable wrapper classes for COM classes of a mesh add-in type library, so
 * managed code can create or receive these objects and call them through the interfaces each class
 * implements. Every class is marked ComImport with a GUID and has no bodies. Each member is extern
 * and InternalCall, so the runtime forwards the call to the underlying COM object. Strings cross
 * as BSTRs, and object references cross as IDispatch, IUnknown or typed interface pointers, as
 * each attribute states. ClassInterface value 0 is ClassInterfaceType.None, so no extra class
 * interface is generated and callers work through the implemented interfaces. No state is kept on
 * the managed side; every getter, setter and method goes to the COM object.
 */
namespace Melmedex.Common.Interop.ParaMeshAddin
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using Melmedex.Common.Interop.ParaMeshDefines;

    /// <summary>
    /// The GUID on a ComImport class is the CLSID used when the class is created with new. Each
    /// member's DispId is the number that late-bound IDispatch callers use to reach it.
    /// </summary>
    [ComImport, ClassInterface((short) 0), TypeLibType(2), Guid("41717C05-8A72-4168-8783-91700B74C31F")]
    public class _AddinObjClass : IParaMeshAddinObj
    {
        /// <summary>
        /// DispIds on this class are written in mixed decimal and hex and declared out of order,
        /// but together they cover 1 through 22 once each. For example, 0x10 is 16, 0x11 is 17,
        /// 0x12 is 18, 0x13 is 19, 20 is here, 0x15 is 21 and 0x16 is 22.
        /// </summary>
        [DispId(20)]
        public virtual extern IWB2ParaMeshAddinHandler WB2Handler { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// PartManager and StringTable come back as late-bound IDispatch references typed as
        /// object. Callers must cast them to a known interface or use dynamic dispatch to call
        /// anything on them.
        /// </summary>
        [DispId(1)]
        public virtual extern object PartManager { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        public virtual extern object StringTable { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern IParaMeshMessages Messages { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The mesh argument is passed in only and marshaled as IDispatch, so the value given must
        /// be usable through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void UpdateAssociativity([In, MarshalAs(UnmanagedType.IDispatch)] object pAssociatedMesh);
        /// <summary>
        /// Both arguments are in-only IDispatch references, passed in the order geometry assembly,
        /// then associated mesh.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void ConvertIDs([In, MarshalAs(UnmanagedType.IDispatch)] object pGeomAssembly, [In, MarshalAs(UnmanagedType.IDispatch)] object pAssociatedMesh);
        /// <summary>
        /// OnProgress is returned as a raw IUnknown rather than IDispatch. The caller receives an
        /// opaque object and must query it for a specific interface before using it.
        /// </summary>
        [DispId(6)]
        public virtual extern object OnProgress { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void UpdateActiveAssembly();
        /// <summary>
        /// ActiveAssembly is the only read-write property on this class; the setter passes the new
        /// value in as IDispatch.
        /// </summary>
        [DispId(7)]
        public virtual extern object ActiveAssembly { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.IDispatch), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(8)]
        public virtual extern int AssemblyCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// get_AssemblyItem is an indexed COM property written as a plain method, because C# cannot
        /// declare a named property with parameters. The range of lIndex valid against
        /// AssemblyCount is enforced, if at all, by the COM object; nothing here checks it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_AssemblyItem([In] int lIndex);
        [DispId(10)]
        public virtual extern bool NewAssembly { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Another parameterized property written as a method. Both handles go in as BSTRs, and the
        /// result returns as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_GenerateButtonMenuPopup([In, MarshalAs(UnmanagedType.BStr)] string bsToolbarHandle, [In, MarshalAs(UnmanagedType.BStr)] string bsButtonHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void DeleteObject([In, MarshalAs(UnmanagedType.BStr)] string bsObjectNameFromTreenode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void DuplicateObject([In, MarshalAs(UnmanagedType.BStr)] string bsObjectNameFromTreenode);
        /// <summary>
        /// The object is identified by two values, a tree-node name and an int position. The
        /// _eParaMeshObjectState result is marshaled as its underlying enum value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern _eParaMeshObjectState get_ParaMeshObjectState([In, MarshalAs(UnmanagedType.BStr)] string bsParaMeshObjectTreeNodeName, [In] int lTreeNodePosition);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void PropertyItemChanged();
        [DispId(0x12)]
        public virtual extern object ParaMeshCore { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void ExecuteContextMenuAction([In, MarshalAs(UnmanagedType.BStr)] string bsActionNameForCurrentObject);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern void ExportParasolidFile([In, MarshalAs(UnmanagedType.BStr)] string bsParasolidFile);
        /// <summary>
        /// The string is returned as a BSTR, so a null BSTR from the COM side arrives as a null
        /// managed string.
        /// </summary>
        [DispId(0x10)]
        public virtual extern string ParaMeshParameterSetID { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0x16 is 22, the highest on this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern void ConnectToFEModeler();
    }

    /// <summary>
    /// A single read-write bool. Reads and writes go straight to the COM object, so a value set
    /// here is the value the COM side reads.
    /// </summary>
    [ComImport, ClassInterface((short) 0), TypeLibType(2), Guid("CDCD755A-B51B-4A9D-94FC-6D311F44D5BB")]
    public class _DeleteEventArgsClass : IDeleteEventArgs
    {
        [DispId(1)]
        public virtual extern bool DeleteWithoutConfirmation { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Three read-write bool flags plus Duplicate, each reaching the COM object on every access.
    /// </summary>
    [ComImport, ClassInterface((short) 0), TypeLibType(2), Guid("980A3D98-8DEA-4DBB-B400-829234BF5ED2")]
    public class _ModelChangedEventArgsClass : IModelChangedEventArgs
    {
        [DispId(1)]
        public virtual extern bool EditRequired { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        public virtual extern bool ModificationIncompatibleWithDPs { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        public virtual extern bool NeedsUpdate { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Duplicate takes another IModelChangedEventArgs as a typed interface pointer rather than
        /// IDispatch, so the caller passes an object implementing that interface, such as another
        /// instance of this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Duplicate([In, MarshalAs(UnmanagedType.Interface)] IModelChangedEventArgs pIParaMeshObject);
    }

    /// <summary>
    /// Every property here is read-only except ConversionProcessed. The two object-valued
    /// properties come back as late-bound IDispatch references.
    /// </summary>
    [ComImport, ClassInterface((short) 0), TypeLibType(2), Guid("599938E5-BB08-4116-8157-8637C240119E")]
    public class _ParaMeshAssemblyClass : IParaMeshAssembly
    {
        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        public virtual extern bool Meshable { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern bool IsNurbs { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)]
        public virtual extern object AssociatedMesh { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        public virtual extern object GeometryAssembly { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(6)]
        public virtual extern bool ConversionProcessed { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// DispIds on this class are 1, 2, 4 and 5, with no member using 3. Late-bound callers reach
    /// each property by these numbers, not by name order.
    /// </summary>
    [ComImport, TypeLibType(2), ClassInterface((short) 0), Guid("529D6E4F-E90C-421E-BF66-0FEA71F15163")]
    public class _ParaMeshLegacyParameterClass : IParaMeshLegacyParameter
    {
        [DispId(1)]
        public virtual extern string Id { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        public virtual extern string ParaMeshName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(4)]
        public virtual extern double ReferenceValue { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        public virtual extern double CurrentValue { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Three members (ParaMeshActive, GraphicsSpecialMode and BodiesDisplayed) are write-only
    /// setters, so their current values cannot be read back through this class.
    /// </summary>
    [ComImport, Guid("76ce6378-4764-4116-889c-26bc03a4458e"), TypeLibType(2), ClassInterface((short) 0)]
    public class _ParaMeshGfxClass : IParaMeshAddinGfx
    {
        /// <summary>
        /// All three arguments are passed in as IDispatch references.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void InitializeFEObjects([In, MarshalAs(UnmanagedType.IDispatch)] object pFEApplet, [In, MarshalAs(UnmanagedType.IDispatch)] object pFEModel, [In, MarshalAs(UnmanagedType.IDispatch)] object pFEGfxObjects);
        [DispId(2)]
        public virtual extern bool ParaMeshActive { [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// pParaMeshObjects is passed by reference as a single IUnknown slot beside the count
        /// lNbParaMeshObjects. The marshaler treats it as one interface pointer, so the count does
        /// not turn it into an array on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void SetObjectToDraw([In] int lNbParaMeshObjects, [MarshalAs(UnmanagedType.IUnknown), In] ref object pParaMeshObjects);
        /// <summary>
        /// A property setter that takes an extra argument, written as a method. Like
        /// SetObjectToDraw, it pairs a count with one by-ref IDispatch slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void set_CurrentAssemblies([In] int nCount, [MarshalAs(UnmanagedType.IDispatch), In] ref object ppPmAssembly);
        [DispId(5)]
        public virtual extern eGraphicsSpecialMode GraphicsSpecialMode { [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        public virtual extern Common.Interop.AnsCoreObjects.IAnsDelegate OnUpdateObject { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// IsDirty is a method rather than a property, so each call asks the COM object again
        /// instead of returning a cached value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern bool IsDirty();
        /// <summary>
        /// SizeConst=3 makes the marshaler copy exactly three doubles from the returned native
        /// array into a new double[3].
        /// </summary>
        [DispId(8)]
        public virtual extern double[] Vector { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] get; }

        /// <summary>
        /// Point uses the same fixed three-element array marshaling as Vector.
        /// </summary>
        [DispId(9)]
        public virtual extern double[] Point { [return: MarshalAs(UnmanagedType.LPArray, SizeConst=3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The direction comes back as an enum value, unlike Vector and Point, which come back as
        /// raw arrays.
        /// </summary>
        [DispId(10)]
        public virtual extern _eVectorDirection DirectionVector { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void Uninitialize();
        [DispId(12)]
        public virtual extern object BodiesDisplayed { [param: MarshalAs(UnmanagedType.IDispatch), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Messages are exposed by count and index. get_MessageItem returns only the text, while
    /// GetMessageItem and TakeOutMessageItem each return the text and a _eMessageType through out
    /// parameters.
    /// </summary>
    [ComImport, Guid("FDD5E38B-C995-4A5D-ACAD-F9E5073D86D2"), TypeLibType(2), ClassInterface((short) 0)]
    public class _ParaMeshMessagesClass : IParaMeshMessages
    {
        /// <summary>
        /// WB is write-only and takes an IDispatch, so it can be set but not read through this
        /// class.
        /// </summary>
        [DispId(1)]
        public virtual extern object WB { [param: MarshalAs(UnmanagedType.IDispatch), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// lResult is an out int filled in by the COM call. This method takes a message ID, while
        /// DisplayMessageWithoutTranslating below takes the message text itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void DisplayMessage([In, MarshalAs(UnmanagedType.BStr)] string bsMessageID, [In] _eMessageType eTypeOfMessage, out int lResult);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void DisplayMessageWithoutTranslating([In, MarshalAs(UnmanagedType.BStr)] string bsMessage, [In] _eMessageType eTypeOfMessage, out int lResult);
        /// <summary>
        /// The item methods below take an lIndex whose valid range against MessageCount is decided
        /// by the COM object; nothing here checks it.
        /// </summary>
        [DispId(4)]
        public virtual extern int MessageCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_MessageItem([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void GetMessageItem([In] int lIndex, [MarshalAs(UnmanagedType.BStr)] out string pMessage, out _eMessageType messageType);
        /// <summary>
        /// Same signature as GetMessageItem but under its own DispId, so the COM side can handle
        /// the two calls differently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void TakeOutMessageItem([In] int lIndex, [MarshalAs(UnmanagedType.BStr)] out string pMessage, out _eMessageType messageType);
        /// <summary>
        /// Instance returns an IParaMeshMessages as a typed interface pointer rather than
        /// IDispatch.
        /// </summary>
        [DispId(8)]
        public virtual extern IParaMeshMessages Instance { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void Delete();
    }

    /// <summary>
    /// Holds two read-write properties, a BSTR name and a double, both stored on the COM object.
    /// </summary>
    [ComImport, Guid("ad7962a1-2899-46cf-80ae-942cffae65cd"), ClassInterface((short) 0), TypeLibType(2)]
    public class _ParameterCreatedEventArgsClass : IParameterCreatedEventArgs
    {
        [DispId(1)]
        public virtual extern string ParameterName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        public virtual extern double ReferenceValue { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Carries the same ParameterName property under the same DispId 1 as
    /// _ParameterCreatedEventArgsClass, without the reference value.
    /// </summary>
    [ComImport, Guid("03fb50ab-851f-4199-a350-5aa3b5ef6362"), TypeLibType(2), ClassInterface((short) 0)]
    public class _ParameterDeletedEventArgsClass : IParameterDeletedEventArgs
    {
        [DispId(1)]
        public virtual extern string ParameterName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
