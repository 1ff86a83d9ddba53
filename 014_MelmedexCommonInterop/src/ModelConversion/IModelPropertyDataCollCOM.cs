namespace Melmedex.Common.Interop.ModelConversion
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides a collection of <see cref="IModelPropertyDataCOM"/> objects.
    /// </summary>
    [ComImport]
    [Guid("22844c38-eac1-41ac-a4b5-289e4a8ba843")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelPropertyDataCollCOM
    {
        /// <summary>
        /// This is the count of the collection.
        /// </summary>
        int Count
        {
            // This getter must stay first. The slot layout matches the sibling property
            // collection, but the two interfaces have different GUIDs and are not interchangeable.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Get item proxy by index.
        /// </summary>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <returns>
        /// The proxy object.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelPropertyDataCOM get_ItemByIndex([In] int index);

        /// <summary>
        /// Get item proxy by name.
        /// </summary>
        /// <param name="bsName">
        /// The name.
        /// </param>
        /// <returns>
        /// The proxy object.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelPropertyDataCOM get_ItemByName([In, MarshalAs(UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// Reserve a specific max count.
        /// </summary>
        /// <param name="maxCount">
        /// The max count.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reserve(int maxCount);

        /// <summary>
        /// Add an existing object proxy.
        /// </summary>
        /// <param name="pVal">
        /// The proxy object.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IModelPropertyDataCOM pVal);

        /// <summary>
        /// Clears the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }
}
