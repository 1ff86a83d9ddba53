using System.Collections.Generic;
namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    public class WorkpieceResult : CommandResult
    {
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        internal WorkpieceResult(bool success,  ICollection<IDesignBody> bodies = null) : base(success)
        {

            // If bodies is null, CreatedBodies stays null rather than becoming an empty
            // collection.
            if (null != bodies)
            {
                this.CreatedBodies = bodies;
            }

        }
    }
}
