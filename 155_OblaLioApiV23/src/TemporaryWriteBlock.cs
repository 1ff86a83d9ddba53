
namespace OblaLio.Api.V23
{
    /// <summary>
    /// This is can be used to acquire temporary write access to the document when there is an already an active write block.
    /// This should never be called without another write block already present in the stack
    /// </summary>
    internal static class TemporaryWriteBlock
    {
        /// <summary>
        /// This is checked to ensure that AppendTasks are allowed.
        /// </summary>
        private static int nestingLevel;
        /// <summary>
        /// Adds to BlockIsActive, so nested appends count as being inside a write block.
        /// </summary>
        public static bool IsActive => nestingLevel > 0;

        public static T Result<T>(GetValue<T> getResult)
        {
            T result = default(T);
            // If the code fails with a caught exception, the default value of T is returned.
            Execute(() => result = getResult());
            return result;
        }
        public static void Execute(Task task)
        {
            // The counter is decremented in finally, so an exception cannot leave IsActive stuck
            // at true.
            nestingLevel++;
            try
            {
                // The success flag is discarded, and no block is started or aborted here.
                WriteBlockStatic.ExecuteClientCode(task);
            }
            finally
            {
                nestingLevel--;
            }
        }
    }
}
