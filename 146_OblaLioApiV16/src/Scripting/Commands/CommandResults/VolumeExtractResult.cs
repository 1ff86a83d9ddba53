using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of a volume extract command. CreatedVolumes is null when no bodies are given.
    /// </summary>
    public class VolumeExtractResult : CommandResult
    {
        /// <summary>
        /// List of created volumes
        /// </summary>
        public ICollection<IDesignBody> CreatedVolumes { get; private set; }

        internal VolumeExtractResult(bool success, ICollection<IDesignBody>? subject = null)
            : base(success)
        {
            if (subject != null)
            {
                // The collection is stored as passed.
                CreatedVolumes = subject;
            }
        } // end Constructor
    } // end class
} // end namespace
