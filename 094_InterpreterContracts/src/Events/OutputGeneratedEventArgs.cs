/*
 * Event arguments carrying a batch of interpreter output text and any error text, both fixed when
 * the arguments are built.
 */
namespace InterpreterContracts.Events
{
    using System;

    public class OutputGeneratedEventArgs : EventArgs
    {
        public OutputGeneratedEventArgs(string output, string error)
        {
            Output = output;
            Error = error;
        }

        public string Error { get; }
        public string Output { get; }
    }
}
