using System.Collections.Generic;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the FixBeamSplits command script run: whether the command succeeded, and the
    /// beams it created.
    /// </summary>
    public class BeamSplitsResult : CommandResult
    {
        /// <summary>
        /// Returns the list of beams created by the operation; null when none were passed.
        /// </summary>
        public ICollection<IBeam> CreatedBeam { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BeamSplitsResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="createdBeams">The beams the command created, if any.</param>
        internal BeamSplitsResult(bool success, ICollection<IBeam> createdBeams = null)
            : base(success)
        {
            CreatedBeam = createdBeams;
        } // end Constructor
    } // end BeamSplitsResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace
