using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Commands.Script;

using OblaLio.Api.V23.Geometry;

using OblaLio.Scripting;
using OblaLio;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Returns information about the results of a planar body operation.
    /// </summary>
    public class PlanarBodyResult : CommandResult
    {
        /// <summary>
        /// Returns the body created by the planar body command.
        /// </summary>
        public IDesignBody CreatedBody { get; private set; }

        /// <summary>
        /// Returns the list of bodies created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// Returns early when info is null, leaving both properties null.
        /// </summary>
        public PlanarBodyResult(bool success, ICommandInfo info) : base(success, info)
        {
            if (info == null) return;

            CreatedBodies = this.GetCreated<IDesignBody>();

            // FirstOrDefault gives null when no body was created. It throws ArgumentNullException
            // if CreatedBodies itself is null.
            CreatedBody = System.Linq.Enumerable.FirstOrDefault<IDesignBody>(CreatedBodies);
        }
    }
}
