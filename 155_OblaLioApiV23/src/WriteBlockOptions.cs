/*
 * Process-wide flag read by WriteBlockStatic.EndBlock to skip deleting unused bodies; anyone may
 * read it, but setting it outside the service runtime throws.
 */
using System;

namespace OblaLio.Api.V23
{
    internal static class WriteBlockOptions
    {
        private static bool keepBodies;

        public static bool KeepBodies
        {
            get => keepBodies;
            set
            {
                if (RuntimeHelper.Current != RuntimeEnvironment.Service)
                {
                    throw new InvalidOperationException("WriteBlockOptions.KeepBodies can only be set when running as a service.");
                }
                keepBodies = value;
            }
        }
    }
}
