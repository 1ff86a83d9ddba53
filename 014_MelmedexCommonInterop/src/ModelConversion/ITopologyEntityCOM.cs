namespace Melmedex.Common.Interop.ModelConversion
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents a serializable topology entity.
    /// </summary>
    [ComImport]
    [Guid("8c6c95d5-d00a-4003-86cd-a1d9a3f10afd")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITopologyEntityCOM : ISerializableCOM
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
            // The SaveTo and ResumeFrom members above repeat ISerializableCOM because inherited
            // members are not placed in the vtable by COM interop. Id takes the slot after them.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The <see cref="TopologyEntityType"/>.
        /// </summary>
        TopologyEntityType EntityType
        {
            // The member order from here to SetSharedTopologyData is repeated by every derived
            // entity interface. Any change must be mirrored in IPartTopologyEntityCOM and
            // IVertexTopologyEntityCOM.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The persistent identifier of the TopologyEntity.
        /// <para>
        /// This should be the TransferId of the associated PM body.
        /// </para>
        /// </summary>
        string PersistentId
        {
            // The BSTR getter comes before the setter, and both precede the shared-data methods.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Keep this setter adjacent to the PersistentId getter so the derived interfaces still
            // line up.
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
    }
}
