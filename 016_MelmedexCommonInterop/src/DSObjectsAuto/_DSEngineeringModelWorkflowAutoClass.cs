/*
 * Declares a runtime-callable wrapper for a COM class that implements
 * IDSEngineeringModelWorkflowAuto. Every member is an extern InternalCall stub with no body, so
 * the runtime forwards each get, set or call to the underlying COM object by its dispatch id. The
 * workflow exposes identity, parent and children, state, suppression and status, a tag list, and
 * its operations, which can be listed, queried by applicable type and added.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// ComImport with this Guid makes `new` create the COM object through that class id.
    /// ClassInterfaceType.None generates no class interface, so callers reach the members through
    /// IDSEngineeringModelWorkflowAuto.
    /// </summary>
    [ComImport, Guid("b2972298-c774-43f3-ae11-9274b45fe55a"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _DSEngineeringModelWorkflowAutoClass : IDSEngineeringModelWorkflowAuto
    {
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// Parent and Children come back as untyped IDispatch objects, so callers must cast them or
        /// use late binding to reach their members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        public virtual extern eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        /// <summary>
        /// The tag members use dispatch ids 0x2712 to 0x2716, a block apart from the low ids of the
        /// workflow's own members.
        /// </summary>
        [DispId(0x2712)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }

        /// <summary>
        /// get_Tag and set_Tag share dispatch id 0x2716, so COM treats them as the getter and
        /// setter of one indexed Tag property, while C# sees two methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(10)]
        public virtual extern EngineeringModelWorkflowType WorkflowType { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }

        [DispId(11)]
        public virtual extern string WorkflowString { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(12)]
        public virtual extern bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }

        [DispId(13)]
        public virtual extern EngineeringModelObjectStatusType Status { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }

        /// <summary>
        /// bIgnoreSuppressed is passed unchanged to the COM object, and the result is an untyped
        /// IDispatch collection that the caller must cast or bind late.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Operations([In] bool bIgnoreSuppressed);
        /// <summary>
        /// Unlike the other collection results, this returns a typed IAnsIntColl interface pointer,
        /// so its members bind early.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIntColl GetApplicableOperationTypes();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddOperation();
        /// <summary>
        /// Unlike AddOperation, this takes an operation type and returns nothing, so no reference
        /// to any new object comes back from the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void AddMaestroOperation([In] EngineeringModelOperationType operationType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// It is declared as a method despite the get_ prefix, so C# code calls get_IsTagInUse(tag)
        /// rather than reading a property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
    }
}
