/*
 * An exception type with the fixed message "Search Aborted".
 */
using System;

namespace OblaLio.Inference
{
    public class SearchAbortedException : Exception
    {
        public SearchAbortedException()
            : base("Search Aborted")
        {
        }
    }
}
