using System;
using System.Collections.Generic;
using System.Linq;

namespace Melmedex.Common.Interop.FECommandsModel
{
    public static partial class FECommandsModel_Extensions
    {
        /// <summary>
        /// Extension method to convert an ICommandColl into an IEnumerable<ICommand>.
        /// This allows to use LINQ methods over ICommandColl collections.
        /// <param name="coll">The ICommandColl to convert into an <see cref="IEnumerable<ICommand"/>.</param>
        /// </summary>
        /// <returns>The <see cref="IEnumerable<ICommand/> from the specified ICommandColl.</returns>
        public static IEnumerable<ICommand> ToEnumerable(this ICommandColl coll)
        {
            // The native collection is 1-based: indices run 1 through Count. Enumeration is lazy,
            // so the commands are read only as the sequence is consumed, and an empty collection
            // yields nothing.
            for (uint i = 1; i <= coll.Count; ++i)
                yield return coll[i];
        }
    }

    /// <summary>
    /// Extension methods for the `ICommandRepository` interface.
    /// </summary>
    public static partial class FECommandsModel_Extensions
    {
        /// <summary>
        /// Extension method to serialize an ICommandRepository into a byte array.
        /// </summary>
        /// <param name="commandRepository">The ICommandRepository to serialize into a byte array.</param>
        /// <returns>The byte array containing the serialized ICommandRepository.</returns>
        public static byte[] SerializeToByteArray(this ICommandRepository commandRepository)
        {
            // The native side allocates the buffer and reports its size. The buffer stays owned by
            // the repository and must be returned through FreeMemory.
            commandRepository.Serialize(out IntPtr pChunk, out ulong dataSize);
            // `dataSize` is a ulong; a size beyond the managed array limit makes this allocation
            // throw.
            byte[] pData = new byte[dataSize];

            // Copy the data from the unmanaged memory to a managed byte array
            System.Runtime.InteropServices.Marshal.Copy(pChunk, pData, 0, pData.Length);
            
            // Make sure we cleanup the COM memory to avoid memory leaks
            commandRepository.FreeMemory(pChunk);
            // The copy must happen before FreeMemory is called, since `pChunk` is no longer valid
            // afterwards; the returned array holds its own data.
            return pData;
        }
    }
}
