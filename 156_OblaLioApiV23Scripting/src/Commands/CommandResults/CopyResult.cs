using OblaLio.Collections;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    using System.Collections.Generic;

    // Summary:
    //     Represents a result of a copy command.
    public class CopyResult : CommandResult
    {
        // Summary:
        //     Gets the created DocObjects.
        public IList<IDocObject> CreatedObjects { get; set; }

        // Summary:
        //     copy result.
        //
        // Parameters:
        //   success:
        //     execution status
        //
        //   info:
        //     command info
        public CopyResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Without command info CreatedObjects stays null rather than empty.
            if ( info != null )
            {
                CreatedObjects = GetCreated<IDocObject>().ToList();
            }
        }
    }
}
