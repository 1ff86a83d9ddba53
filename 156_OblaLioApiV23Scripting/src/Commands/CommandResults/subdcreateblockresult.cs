using System.Linq;
using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The available parameters returned by a create block command.
    /// </summary>
    public class SubDCreateBlockResult : CommandResult
    {
        [LocalizedParameter("CreatedBody", "ScriptCreatedBody")]
        public IDesignBody CreatedBody { get; private set; }

        [LocalizedParameter("CreatedBodies", "ScriptCreatedBodies")]
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// The result of running the subd create block command.
        /// </summary>
        /// <param name="success"></param>
        /// <param name="info"></param>
        public SubDCreateBlockResult(bool success, ICommandInfo info) : base(success, info)
        {
            // Without command info there is nothing to enumerate, so both properties stay null
            // rather than empty.
            if (info == null) return;
            try
            {
                // GetCreated throws when info is null and can fail on wrapping, so the try block
                // leaves both properties null on any failure.
                CreatedBodies = GetCreated<IDesignBody>();
                // The single-body property is the first created body, or null when the command
                // created none.
                CreatedBody = CreatedBodies.FirstOrDefault();
            } catch
            {
            }
        }
    }
}
