namespace Melmedex.Common.Interop.FECommandsModel
{
    public interface ICommandRepository
    {
        /// <summary>
        /// Hands back a buffer in native memory holding the repository and its length in bytes; the buffer
        /// goes back to FreeMemory when done.
        /// </summary>
        void Serialize(out System.IntPtr ppStream, out ulong pLength);

        /// <summary>
        /// Releases a buffer that Serialize handed out.
        /// </summary>
        void FreeMemory(System.IntPtr pMemory);
    }
}
