namespace Melmedex.Common.Interop.ModelConversion
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents the interface for an object that can persist its state into a PMDB document and be restored from it.
    /// </summary>
    [ComImport]
    [Guid("95a7bd4b-03be-4bdc-893b-266ee91e8653")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISerializableCOM
    {
        /// <summary>
        /// Save to from the given <see cref="object"/>.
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
    }
}
