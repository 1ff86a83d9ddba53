using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Commands.Script;

using OblaLio.Api.V23.Geometry;

using OblaLio.Scripting;
using OblaLio;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of the create surface command.
    ///</summary>
    public class SurfaceBodyResult : CommandResult
    {
        /// <summary>
        /// Returns the body created by the surface command.
        /// </summary>
        public IDesignBody CreatedBody { get; private set; }

        /// <summary>
        /// Returns the list of bodies created by the surface command.
        /// </summary>
        public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// Both properties stay null when info is null. CreatedBody is the first of CreatedBodies,
        /// or null for an empty result.
        /// </summary>
        public SurfaceBodyResult(bool success) : this(success, null)
        {
        }

        public SurfaceBodyResult(bool success, ICommandInfo info) : base(success, info)
        {
            if (info != null)
            {
                 CreatedBodies = this.GetCreated<IDesignBody>();
                 CreatedBody = System.Linq.Enumerable.FirstOrDefault<IDesignBody>(CreatedBodies);
            }
        }
    }
}
