using OblaLio.Collections;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    using System.Collections.Generic;

    // Summary:
    //     Represents a result of command type PasteCommandDocSelection.
    public class PasteResult : CommandResult
    {
        // Summary:
        //     Gets the pasted DocObjects.
        public IList<IDocObject> CreatedObjects { get; set; }

        // Summary:
        //     paste result.
        //
        // Parameters:
        //   success:
        //     execution status
        //
        //   info:
        //     command info
        public PasteResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Without command info CreatedObjects stays null rather than empty.
            if ( info != null )
            {
                // Materialised into a list so callers can index the pasted objects.
                CreatedObjects = GetCreated<IDocObject>().ToList();
            }
        }
    }
}
