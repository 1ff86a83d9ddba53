using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// the returned results for convert holes command.
    /// </summary>
    public class ConvertStandardHolesResult : CommandResult
    {
        /// <summary>
        /// the created holes.
        /// </summary>
        public ICollection<IHole> CreatedHoles { get; private set; }

        /// <summary>
        /// the result of running the convert holes command.
        /// </summary>
        /// <param name="success"></param>
        /// <param name="info"></param>
        public ConvertStandardHolesResult(bool success, ICommandInfo info) : base(success, info)
        {
            // This call is unguarded, so a null info makes the constructor throw an
            // ArgumentException.
            CreatedHoles = GetCreated<IHole>();
        }
    }
}
