using System.Diagnostics;
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Logging hooks with empty bodies; because of the Conditional attribute, calls and their
    /// argument expressions disappear from builds without SELECTDEBUG.
    /// </summary>
    public static class SelectDebug
    {
        /// <summary>
        /// Selection logging hook for a message.  Calls to it are compiled 
        /// only when the SELECTDEBUG compiler directive is defined.
        /// </summary>
        [Conditional("SELECTDEBUG")]
        public static void WriteLine(string message)
        {
        }

        /// <summary>
        /// Selection logging hook for an object.  Calls to it are compiled 
        /// only when the SELECTDEBUG compiler directive is defined.
        /// </summary>
        [Conditional("SELECTDEBUG")]
        public static void WriteLine(object obj)
        {
        }

        /// <summary>
        /// Selection logging hook for a message followed by an object.  Calls 
        /// to it are compiled only when the SELECTDEBUG compiler directive is 
        /// defined.
        /// </summary>
        [Conditional("SELECTDEBUG")]
        public static void WriteLine(string message, object obj)
        {
        }

        /// <summary>
        /// Selection logging hook for a SelectionHitList.  Calls to it are 
        /// compiled only when the SELECTDEBUG compiler directive is defined.
        /// </summary>
        [Conditional("SELECTDEBUG")]
        public static void WriteHitList(SelectionHitList hitList)
        {
            // A null or empty list writes nothing.
            if (hitList != null && hitList.Count != 0)
            {
                for (var i = 0; i < hitList.Count; i++)
                {
                }
            }
        }
    }
}
