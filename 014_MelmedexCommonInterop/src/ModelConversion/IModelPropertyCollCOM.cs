namespace Melmedex.Common.Interop.ModelConversion
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides a collection of <see cref="IModelPropertyCOM"/> objects.
    /// </summary>
    [ComImport]
    [Guid("4a1c4cc3-da27-4adb-ba79-b0757eedd36e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelPropertyCollCOM
    {
        /// <summary>
        /// This is the count of the collection.
        /// </summary>
        int Count
        {
            // This getter occupies the first slot after IUnknown. Member order in this interface
            // fixes the native vtable layout, so reordering, inserting or removing any member
            // makes later calls land on the wrong native method.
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
        IModelPropertyCOM get_ItemByIndex([In] int index);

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
        IModelPropertyCOM get_ItemByName([In, MarshalAs(UnmanagedType.BStr)] string bsName);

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
        void Add([In, MarshalAs(UnmanagedType.Interface)] IModelPropertyCOM pVal);

        /// <summary>
        /// Clears the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }
}
