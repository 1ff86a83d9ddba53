namespace Melmedex.Common.Interop.ModelConversion
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents a part topology entity.
    /// </summary>
    [ComImport]
    [Guid("34b5f945-f5ad-4eb3-9c1d-d14486133ae1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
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
            // Id, EntityType, PersistentId and the shared-data methods repeat the
            // ITopologyEntityCOM members in the same order. COM interop does not lay out inherited
            // interface members, so these redeclarations are what fill the base slots before the
            // part-specific members.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The <see cref="TopologyEntityType"/>.
        /// </summary>
        TopologyEntityType EntityType
        {
            // This must stay second among the repeated base members, matching the order in
            // ITopologyEntityCOM.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The persistent identifier of the PartTopologyEntity.
        /// <para>
        /// this should be the TransferId of the associated PM Part.
        /// </para>
        /// </summary>
        string PersistentId
        {
            // PersistentId comes before the shared-data methods, as it does in ITopologyEntityCOM.
            // Swapping them breaks calls made through the base interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Keep this setter next to the PersistentId getter so the slot order matches the base
            // interface.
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
        ///  True if orientation matches with primary entity otherwise reverse.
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
        ///  true if orientation matches with primary entity otherwise reverse.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSharedTopologyData([In] int iMasterTopologyEntityId, [In] bool bOrientedWith);

        /// <summary>
        /// The transfer identifier of the PartTopologyEntity.
        /// </summary>
        string TransferId
        {
            // TransferId is the first member specific to parts. Its slots follow all of the
            // repeated base members.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // This setter takes the slot directly after the TransferId getter. Any new member
            // belongs after BodyTopologyEntities.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The body topology entities collection of this part.
        /// </summary>
        ITopologyEntityCollCOM BodyTopologyEntities
        {
            // The collection is returned through its own interface. Being read-only here means it
            // is filled through its own Add method rather than replaced.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
