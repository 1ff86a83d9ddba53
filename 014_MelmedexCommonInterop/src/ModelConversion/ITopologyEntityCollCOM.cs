namespace Melmedex.Common.Interop.ModelConversion
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents a collection of ITopologyEntityCOM objects.
    /// </summary>
    [ComImport]
    [Guid("bf49087b-3084-44ad-b681-322bc1f65b1f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITopologyEntityCollCOM : ISerializableCOM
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
        /// The count of topology entities.
        /// </summary>
        int Count
        {
            // Count follows the repeated ISerializableCOM members. Valid indexes for get_Item are
            // 0 through Count minus 1.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The TopologyEntityType of the collection.
        /// </summary>
        TopologyEntityType EntityType
        {
            // This getter reports the single entity type the collection holds.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Get item by index.
        /// </summary>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <returns>
        /// The item.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITopologyEntityCOM get_Item([In] int index);

        /// <summary>
        /// Reserve a specific number of items.
        /// </summary>
        /// <param name="maxCount">
        /// The max count.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reserve(int maxCount);

        /// <summary>
        /// Add an item.
        /// </summary>
        /// <param name="pTopologyEntity">
        /// The item.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface)] ITopologyEntityCOM pTopologyEntity);

        /// <summary>
        /// Clear the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }
}
