/*
 * Declares a runtime-callable wrapper for a COM class implementing
 * IDSEngineeringModelWorkflowGroupAuto, where each member is an extern InternalCall stub that the
 * runtime routes to the COM object by dispatch id. The group lists and adds workflows and exposes
 * label-group, geometry-domain and mesh-domain objects. It also holds settings such as model
 * context, mode, workflow file and length unit, plus actions that load or save XML, run
 * operations, transfer geometry and commit. The wrapper adds no checks or ordering of its own, so
 * any rule on when an action may run lives in the COM object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.WBUnitTypes;

    /// <summary>
    /// The Guid is the COM class id used when this type is created with `new`. With no class
    /// interface generated, callers work through IDSEngineeringModelWorkflowGroupAuto.
    /// </summary>
    [ComImport, Guid("9fdd1847-751d-4034-b3e7-d854a8a9f859"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _DSEngineeringModelWorkflowGroupAutoClass : IDSEngineeringModelWorkflowGroupAuto
    {
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        public virtual extern eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(0x2712)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }

        /// <summary>
        /// get_Tag and set_Tag share dispatch id 0x2716, which makes them the getter and setter of
        /// one indexed Tag property on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// bIgnoreSuppressed is forwarded as is. The returned collection is an untyped IDispatch
        /// object that the caller must cast or bind late.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Workflows([In] bool bIgnoreSuppressed);
        /// <summary>
        /// It returns a typed IAnsIntColl interface pointer rather than IDispatch, so callers get
        /// early-bound access.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIntColl GetApplicableWorkflowTypes();
        [DispId(14)]
        public virtual extern int WorkflowStatistics { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }

        /// <summary>
        /// Suppressed is dispatch id 15 here but 12 on the workflow class, because dispatch ids
        /// belong to each interface and the same name does not imply the same id.
        /// </summary>
        [DispId(15)]
        public virtual extern bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }

        [DispId(0x10)]
        public virtual extern string ModelContextString { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x11)]
        public virtual extern EngineeringModelModeType EngineeringModelMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [param: In] set; }

        [DispId(0x12)]
        public virtual extern string WorkflowFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// ModelLengthUnit uses id 0x2a, which is 42, out of step with the neighbouring
        /// declarations. Late-bound callers depend on each id, so moving or renumbering
        /// declarations must keep every DispId unchanged.
        /// </summary>
        [DispId(0x2a)]
        public virtual extern WBUnitSystemType ModelLengthUnit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] [param: In] set; }

        /// <summary>
        /// The ids mix hex and decimal: Clear is 0x13, which is 19, and Reset is 20, so the
        /// sequence runs on without a gap.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void Reset();
        /// <summary>
        /// AddWorkflow, AddLabelGroup, AddGeometryDomain and AddMeshDomain all hand back the new
        /// object as untyped IDispatch, while AddMaestroWorkflow below returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddWorkflow();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern void AddMaestroWorkflow([In] EngineeringModelWorkflowType workflowType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddLabelGroup();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddGeometryDomain();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddMeshDomain();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void TransferGeometry();
        /// <summary>
        /// LoadMaestroXml takes no file name, unlike SaveMaestroXml, so whatever it reads is chosen
        /// by the COM object's own state rather than by this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern void LoadMaestroXml();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern void SaveMaestroXml([In, MarshalAs(UnmanagedType.BStr)] string xmlFileName);
        /// <summary>
        /// RunNextOperation is 0x1d, which is 29, and RunAllOperations is 30, again mixing hex and
        /// decimal in one run of ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        public virtual extern void RunNextOperation();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void RunAllOperations();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        public virtual extern void TransferToMechanical();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        public virtual extern void CommitPrimeMesh();
        /// <summary>
        /// LabelGroup, GeometryDomain and MeshDomain are read-only and have no setters, so code
        /// outside the COM object cannot replace these objects through this wrapper.
        /// </summary>
        [DispId(0x21)]
        public virtual extern object LabelGroup { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x22)]
        public virtual extern object GeometryDomain { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x23)]
        public virtual extern object MeshDomain { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Each Can query returns a bool straight from the COM object. The ids are declared out of
        /// numeric order: CanSaveXmlFile is 40, CanLoadXmlFile is 0x27 (39) and CanCommit is 0x29
        /// (41).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        public virtual extern bool CanTransferCADGeometry();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        public virtual extern bool CanRunNextOperation();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        public virtual extern bool CanExecuteAllOperations();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern bool CanSaveXmlFile();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        public virtual extern bool CanLoadXmlFile();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        public virtual extern bool CanCommit();
        /// <summary>
        /// It takes no arguments and returns nothing, so any effect is visible only through later
        /// reads such as ModelContextString.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        public virtual extern void RetrieveMaestroModelContext();
        /// <summary>
        /// GetWorkflowId, GetOperationId, GetControlId and GetOutcomeId each map a string to a uint
        /// returned unchanged from COM. What an unknown or empty string yields is decided there,
        /// not by the wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
        public virtual extern uint GetWorkflowId([In, MarshalAs(UnmanagedType.BStr)] string workflowString);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        public virtual extern uint GetOperationId([In, MarshalAs(UnmanagedType.BStr)] string operationString);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        public virtual extern uint GetControlId([In, MarshalAs(UnmanagedType.BStr)] string controlString);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        public virtual extern uint GetOutcomeId([In, MarshalAs(UnmanagedType.BStr)] string outcomeString);
    }
}
