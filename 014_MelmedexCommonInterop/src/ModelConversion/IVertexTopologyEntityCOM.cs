namespace Melmedex.Common.Interop.ModelConversion
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents a vertex topology entity.
    /// </summary>
    [ComImport]
    [Guid("d206a198-6fd9-465a-a6c2-255871fba057")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVertexTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
    {
        /// <summary>
        /// Save to the given <see cref="object"/>.
        /// </summary>
        /// <param name="pObj">
        /// The <see cref="object"/>.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveTo([In, MarshalAs(UnmanagedType.IUnknown)] object pObj);

        /// <summary>
        /// Resumes from the given <see cref="object"/>.
        /// </summary>
        /// <param name="pObj">
        /// The <see cref="object"/>.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeFrom([In, MarshalAs(UnmanagedType.IUnknown)] object pObj);

        /// <summary>
        /// The identifier of the topology entity.
        /// </summary>
        int Id
        {
            // The repeated base members run from SaveTo to SetSharedTopologyData in base order.
            // NodeId must stay after them.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The <see cref="TopologyEntityType"/>.
        /// </summary>
        TopologyEntityType EntityType
        {
            // This stays second among the repeated ITopologyEntityCOM members.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The persistent identifier of the TopologyEntity.
        /// </summary>
        string PersistentId
        {
            // The slot order here must match the base interface's PersistentId getter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Keep this setter directly after the getter so the shared-data slots still line up.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Gets the shared topology data.
        /// </summary>
        /// <param name="piMasterTopologyEntityId">
        /// Id of the master entity.
        /// </param>
        /// <param name="pbOrientedWith">
        /// True if orientation matches with primary entity otherwise reverse.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSharedTopologyData(out int piMasterTopologyEntityId, out bool pbOrientedWith);

        /// <summary>
        /// Sets the shared topology data.
        /// </summary>
        /// <param name="iMasterTopologyEntityId">
        /// Id of the master entity.
        /// </param>
        /// <param name="bOrientedWith">
        /// True if orientation matches with primary entity otherwise reverse.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSharedTopologyData([In] int iMasterTopologyEntityId, [In] bool bOrientedWith);

        /// <summary>
        /// The node id.
        /// </summary>
        int NodeId
        {
            // NodeId is the only member specific to vertices and sits in the last slots. New
            // members go after its setter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The setter follows the getter, so the pair occupies two consecutive vtable slots.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
