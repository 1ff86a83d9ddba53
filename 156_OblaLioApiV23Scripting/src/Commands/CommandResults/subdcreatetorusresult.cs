using System.Linq;
using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The available parameters returned by a create torus command.
    /// </summary>
    public class SubDCreateTorusResult : CommandResult
    {
        [LocalizedParameter("CreatedBody", "ScriptCreatedBody")]
        public IDesignBody CreatedBody { get; private set; }

        [LocalizedParameter("CreatedBodies", "ScriptCreatedBodies")]
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// the result of running the subd create torus command.
        /// </summary>
        /// <param name="success"></param>
        /// <param name="info"></param>
        public SubDCreateTorusResult(bool success, ICommandInfo info) : base(success, info)
        {
            // Without command info there is nothing to enumerate, so both properties stay null
            // rather than empty.
            if (info == null) return;
            try
            {
                // Any exception while gathering created bodies is swallowed, leaving both
                // properties null instead of failing the script.
                CreatedBodies = GetCreated<IDesignBody>();
                // The single-body property is the first created body, or null when the command
                // created none.
                CreatedBody = CreatedBodies.FirstOrDefault();
            }
            catch
            {
            }
        }
    }
}
