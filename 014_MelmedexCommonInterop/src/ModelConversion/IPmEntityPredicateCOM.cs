namespace Melmedex.Common.Interop.ModelConversion
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents an entity predicate object that can filter parts and bodies by id values.
    /// </summary>
    [ComImport]
    [Guid("be33db2f-9008-4717-b6a1-439287674873")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEntityPredicateCOM
    {
        /// <summary>
        /// Verify whether the given part id is accepted or not.
        /// </summary>
        /// <param name="iPartId">
        /// The part id to verify.
        /// </param>
        /// <returns>
        /// True if the part id is accepted, false otherwise.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetHasPart([In] uint iPartId);

        /// <summary>
        /// Verify whether the given body id is accepted or not.
        /// </summary>
        /// <param name="iBodyRefId">
        /// The body id to verify.
        /// </param>
        /// <returns>
        /// True if the body id is accepted, false otherwise.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetHasBody([In] uint iBodyRefId);
    }
}
