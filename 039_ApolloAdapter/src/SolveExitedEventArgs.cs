/*
 * Event data that carries the exception passed in when a solve exits.
 */
using System;

namespace ApolloAdapter
{
    public class SolveExitedEventArgs : EventArgs
    {
        public SolveExitedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }

}
