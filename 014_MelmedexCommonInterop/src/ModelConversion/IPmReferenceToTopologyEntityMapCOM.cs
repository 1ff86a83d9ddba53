namespace Melmedex.Common.Interop.ModelConversion
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Used to record mappings between PM references and topology entities.
    /// </summary>
    [ComImport]
    [Guid("aefd29ff-7c8f-45a8-91bf-c91bdc153c12")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmReferenceToTopologyEntityMapCOM
    {
        /// <summary>
        /// Add the mapping.
        /// </summary>
        /// <param name="iPmRefId">
        /// The reference id.
        /// </param>
        /// <param name="iTopologyEntityId">
        ///  The topology entity id.
        /// </param>
        /// <param name="bsPersistentString">
        /// The persistent string.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add(
            [In] uint iPmRefId,
            [In] int iTopologyEntityId,
            [In, MarshalAs(UnmanagedType.BStr)] string bsPersistentString);

        /// <summary>
        /// Clear the map.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// Gets the number of mappings in the map.
        /// </summary>
        int Count
        {
            // Count sits between Clear and FindByRefId in the vtable. Keep it there even though it
            // reads like a property.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Searches the map with a reference id to look
        /// for the corresponding topology entity id.
        /// </summary>
        /// <param name="iPmRefId">
        ///  The reference id.
        /// </param>
        /// <param name="piTopologyEntityId">
        /// Gets the topology entity id.
        /// </param>
        /// <param name="pbsPersistentString">
        /// Gets the persistent string.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FindByRefId(
            [In] uint iPmRefId,
            out int piTopologyEntityId,
            [MarshalAs(UnmanagedType.BStr)] out string pbsPersistentString);

        /// <summary>
        /// Search the map with the persistent string to look
        /// for corresponding reference id.
        /// </summary>
        /// <param name="bsPersistentString">
        /// The persistent string.
        /// </param>
        /// <param name="piPmRefId">
        /// Gets the reference id.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FindByPersistentString([In, MarshalAs(UnmanagedType.BStr)] string bsPersistentString, out uint piPmRefId);
    }
}
