/*
 * Gives .NET code a managed view of a native COM object's dual interface, so it can be called
 * through vtable slots or dispatch IDs. Each member forwards straight to the native object, and
 * nothing here holds state. Members that return other objects hand back COM wrappers typed as
 * object, which callers must cast to a concrete interface or use late-bound.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The runtime uses the Guid as the interface ID when a COM object is cast to this type.
    /// Because the interface is dual, vtable slots follow declaration order, so reordering or
    /// inserting members shifts every later slot. None of the members set PreserveSig, so a failing
    /// HRESULT surfaces as an exception rather than as a return value.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("9fa3ff11-6a7c-2d73-bd8e-bdd3ff49ab7b")]
    public interface IDSEngineeringModelAuto
    {
        /// <summary>
        /// The string crosses as a BStr in both directions, and the getter and setter share DispId
        /// 1 as one dispatch property.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        object Parent { [DispId(4)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [DispId(5)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(6)]
        object Parameters { [DispId(6)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [DispId(11)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(13)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// DispIds need not follow declaration order. Here DispId 8 sits after 13, which matters
        /// for vtable callers but not for dispatch callers, who look members up by number.
        /// </summary>
        [DispId(8)]
        object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(14)]
        object Images { [DispId(14)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 and together form an indexed property. C# cannot
        /// declare named indexed properties, so the two accessors are exposed as methods taking a
        /// uint index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10003)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// This is the getter of a parameterized property, declared as a method for the same reason
        /// as get_Tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(10002)]
        uint TagCount { [DispId(10002)][MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The bool return has no MarshalAs, so it uses the default COM interop marshalling for
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        bool CanTransferCADGeometry();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        bool CanRunNextOperation();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        bool CanExecuteAllOperations();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        bool CanSaveXmlFile();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        bool CanLoadXmlFile();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        bool CanCommit();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        object AddWorkflowGroup();
        /// <summary>
        /// The progress argument is passed as a vtable interface pointer rather than as IDispatch.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransferCADGeometry([MarshalAs(UnmanagedType.Interface), In] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piAnsProgress);
        [DispId(0x29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadMaestroXml([In, MarshalAs(UnmanagedType.BStr)] string xmlFileName);
        [DispId(0x2a)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveMaestroXml([MarshalAs(UnmanagedType.BStr), In] string xmlFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        void RunNextOperation();
        [DispId(0x2c)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RunAllOperations();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        void CommitPrimeMesh();
        [DispId(50)]
        object WorkflowGroups { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x3c)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetInfoStringOfSelected();
        /// <summary>
        /// Because this is marshalled as IUnknown, the wrapper exposes no dispatch members, and
        /// callers must cast it to a concrete COM interface before use.
        /// </summary>
        [DispId(0x3d)]
        object WBPrimeMesh { [DispId(0x3d)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteOperationOnSelection();
    }
}
